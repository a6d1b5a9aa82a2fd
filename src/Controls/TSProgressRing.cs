/*
 * A control whose IsActive flag picks one of two visual states in the Activity group, Active or
 * Inactive, and leaves the look to its template. A change to IsActive moves to the new state with
 * animation. Applying a template jumps straight to the current state, so a control that is already
 * active when its template arrives starts out looking active.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.ControlLib.Controls
{
    /// <summary>
    /// The state names here must match the ones in the control template; GoToState does nothing
    /// visible for a name the template lacks.
    /// </summary>
    [TemplateVisualState(GroupName = VisualStateGroupActivity, Name = VisualStateInactive)]
    [TemplateVisualState(GroupName = VisualStateGroupActivity, Name = VisualStateActive)]
    public class TSProgressRing : Control
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive",
            typeof(bool),
            typeof(TSProgressRing),
            new PropertyMetadata(false, OnIsActiveChanged));

        private const string VisualStateGroupActivity = "VisualStateGroup_Activity";
        private const string VisualStateInactive = "VisualState_Inactive";
        private const string VisualStateActive = "VisualState_Active";


        public TSProgressRing()
        {
            this.DefaultStyleKey = typeof(TSProgressRing);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // No animation here, because the template has only just been applied and there is no
            // earlier state to move from.
            GotoCurrentState(false);
        }

        public bool IsActive
        {

            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private void GotoCurrentState(bool animate)
        {
            // Let the visual state manager handle what animation to go to.
            string stateName = IsActive ? VisualStateActive : VisualStateInactive;
            VisualStateManager.GoToState(this, stateName, animate);
        }

        /// <summary>
        /// The cast holds because the property is registered for TSProgressRing alone.
        /// </summary>
        private static void OnIsActiveChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((TSProgressRing)o).GotoCurrentState(true);
        }
    }
}
