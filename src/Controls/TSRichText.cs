using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

namespace CYSAREX.ControlLib.Controls
{
    /// <summary>
    /// A text run that runs Command on a left click; CommandTarget is stored but not used when
    /// executing.
    /// </summary>
    public class TSRichText : Run, ICommandSource
    {
        #region Dependency Property
        /// <summary>Occurs when [decoration text changed event].</summary>
        public event EventHandler DecorationTextChangedEvent;

        /// <summary>The decoration text property</summary>
        public static readonly DependencyProperty DecorationTextProperty
            = DependencyProperty.Register(
                "DecorationText",
                typeof(string),
                typeof(TSRichText),
                new FrameworkPropertyMetadata(
                    string.Empty,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnDecorationTextChanged,
                    CoerceText));

        /// <summary>Gets or sets the decoration text.</summary>
        public string DecorationText
        {
            get
            {
                return (string)GetValue(DecorationTextProperty);
            }
            set
            {
                SetValue(DecorationTextProperty, value);
            }
        }

        /// <summary>Gets or sets the start index.</summary>
        public int StartIndex
        {
            // Plain properties, not dependency properties, so they cannot be bound.
            get;
            set;
        }

        /// <summary>Gets or sets the length.</summary>
        public int Length
        {
            get;
            set;
        }

        /// <summary>The command property</summary>
        public static readonly DependencyProperty CommandProperty
            = DependencyProperty.Register(
                "Command",
                typeof(ICommand),
                typeof(TSRichText),
                new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>The command parameter property</summary>
        public static readonly DependencyProperty CommandParameterProperty
            = DependencyProperty.Register(
                "CommandParameter",
                typeof(object),
                typeof(TSRichText),
                new FrameworkPropertyMetadata((object)null));

        /// <summary>The command target property</summary>
        public static readonly DependencyProperty CommandTargetProperty
            = DependencyProperty.Register(
                "CommandTarget",
                typeof(IInputElement),
                typeof(TSRichText),
                new FrameworkPropertyMetadata((object)null));


        /// <summary>The command property</summary>
        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        /// <summary>The command parameter</summary>
        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        /// <summary>The command target</summary>
        public IInputElement CommandTarget
        {
            get
            {
                return (IInputElement)GetValue(CommandTargetProperty);
            }
            set
            {
                SetValue(CommandTargetProperty, value);
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the RichText class.
        /// </summary>
        public TSRichText()
        {
            // Removing the handler before adding it keeps it from being attached twice.
            this.Loaded -= new RoutedEventHandler(RichText_Loaded);
            this.Loaded += new RoutedEventHandler(RichText_Loaded);
        }

        /// <summary>
        /// Handles the Loaded event of the RichText control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void RichText_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, so the handler is removed first to avoid running
            // Command twice per click.
            this.MouseLeftButtonDown -= new MouseButtonEventHandler(RichText_MouseLeftButtonDown);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RichText_MouseLeftButtonDown);

            // DecorationText is copied into Text once on load, and only when Text has no binding;
            // later DecorationText changes do not update Text.
            Binding bind = BindingOperations.GetBinding(this, TextProperty);
            if (bind == null)
            {
                this.Text = this.DecorationText;
            }
        }

        /// <summary>
        /// Rich_Text the mouse left button down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        void RichText_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Command != null)
            {
                // CanExecute is not checked before Execute.
                Command.Execute(CommandParameter);
            }
        }

        /// <summary>
        /// Coerces the text.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="obj">The obj.</param>
        /// <returns>Returns empty string if value is null.</returns>
        private static object CoerceText(DependencyObject d, object obj)
        {
            // Null is coerced to an empty string, so DecorationText never reads as null.
            return obj ?? string.Empty;
        }

        /// <summary>
        /// Called when decoration text is changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnDecorationTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TSRichText richText = d as TSRichText;
            if (richText != null)
            {
                // The sender is the run whose property changed, and no old or new value is passed.
                richText.DecorationTextChangedEvent?.Invoke(d, new EventArgs());
            }
        }
    }
}
