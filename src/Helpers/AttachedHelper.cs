/*
 * Defines attached dependency properties that let XAML styles and templates attach extra values to
 * any element: corner radii, brushes, icons, text, thicknesses, numbers, a visibility and a
 * placement mode. Each property pairs a static readonly field returned by RegisterAttached with a
 * static Get and Set method that forwards to GetValue and SetValue. XAML needs that Get/Set naming
 * pattern to resolve attribute syntax. Every registration shares the same metadata: a change
 * requests a new render, and a value set on an element is inherited by its descendants unless they
 * set their own. No change callbacks or validation are registered, so the class only stores
 * values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYSAREX.ControlLib.Helpers
{
    /// <summary>
    /// Holds only static members. It is the owner type of every registration, so XAML refers to
    /// these as AttachedHelper.Name. That keeps them apart from built-in properties with the same
    /// name, such as Padding, Visibility or Opacity.
    /// </summary>
    public class AttachedHelper
    {
        /// <summary>
        /// The default is a CornerRadius with all four corners 0, so anything bound to it on an
        /// unset element gets square corners. Because of Inherits, setting 4 on a panel gives 4 to
        /// every descendant that reads this property, until a descendant sets its own local value.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(new CornerRadius(),
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The attribute lets designers offer the property on FrameworkElement-derived types. It
        /// does not limit which DependencyObject the getter accepts at run time.
        /// </summary>
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            // The cast cannot fail for a stored value, because SetValue rejects any value whose
            // type is not CornerRadius. A null obj throws NullReferenceException here.
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        /// <summary>
        /// A local value set here wins over an inherited one for this element. Its descendants then
        /// inherit this new value instead of the ancestor's.
        /// </summary>
        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>
        /// A second corner-radius slot, separate from CornerRadius, with the same zero default and
        /// inheritance. Setting one never changes the other.
        /// </summary>
        public static readonly DependencyProperty CornerRadius2Property =
            DependencyProperty.RegisterAttached("CornerRadius2", typeof(CornerRadius), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(new CornerRadius(),
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius2(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerRadius2Property);
        }

        public static void SetCornerRadius2(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadius2Property, value);
        }

        /// <summary>
        /// Brush slot with a null default. A template that binds a fill or background to it paints
        /// nothing there until a value is set on the element or an ancestor.
        /// </summary>
        public static readonly DependencyProperty OverBrushProperty =
            DependencyProperty.RegisterAttached("OverBrush", typeof(Brush), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetOverBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(OverBrushProperty);
        }

        public static void SetOverBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(OverBrushProperty, value);
        }

        /// <summary>
        /// Same null default and inheritance as OverBrush. A brush set on a container reaches every
        /// descendant that reads PressBrush.
        /// </summary>
        public static readonly DependencyProperty PressBrushProperty =
            DependencyProperty.RegisterAttached("PressBrush", typeof(Brush), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetPressBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(PressBrushProperty);
        }

        public static void SetPressBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(PressBrushProperty, value);
        }

        /// <summary>
        /// Null by default. Because the metadata carries no callback, setting it has no effect
        /// unless a template or binding reads it.
        /// </summary>
        public static readonly DependencyProperty DisableBrushProperty =
            DependencyProperty.RegisterAttached("DisableBrush", typeof(Brush), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetDisableBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(DisableBrushProperty);
        }

        public static void SetDisableBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(DisableBrushProperty, value);
        }

        /// <summary>
        /// Independent of OverBrush: inheritance and local values are tracked per property, so the
        /// two can hold different brushes on the same element.
        /// </summary>
        public static readonly DependencyProperty ForeOverBrushProperty =
            DependencyProperty.RegisterAttached("ForeOverBrush", typeof(Brush), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForeOverBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(ForeOverBrushProperty);
        }

        public static void SetForeOverBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(ForeOverBrushProperty, value);
        }

        /// <summary>
        /// Null by default and inherited like the other brush slots.
        /// </summary>
        public static readonly DependencyProperty ForePressBrushProperty =
            DependencyProperty.RegisterAttached("ForePressBrush", typeof(Brush), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForePressBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(ForePressBrushProperty);
        }

        public static void SetForePressBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(ForePressBrushProperty, value);
        }

        /// <summary>
        /// Null by default and inherited like the other brush slots.
        /// </summary>
        public static readonly DependencyProperty ForeDisableBrushProperty =
            DependencyProperty.RegisterAttached("ForeDisableBrush", typeof(Brush), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForeDisableBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(ForeDisableBrushProperty);
        }

        public static void SetForeDisableBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(ForeDisableBrushProperty, value);
        }

        /// <summary>
        /// Typed as object, so the registration accepts any value, such as a string, a geometry or
        /// an image source. Only what a template does with the value decides whether it shows.
        /// </summary>
        public static readonly DependencyProperty DisableIconProperty =
            DependencyProperty.RegisterAttached("DisableIcon", typeof(object), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetDisableIcon(DependencyObject obj)
        {
            // No cast is needed because the property type is object. The result is null when
            // nothing is set locally or inherited.
            return obj.GetValue(DisableIconProperty);
        }

        public static void SetDisableIcon(DependencyObject obj, object value)
        {
            obj.SetValue(DisableIconProperty, value);
        }

        /// <summary>
        /// Object slot with a null default, independent of the other icon properties.
        /// </summary>
        public static readonly DependencyProperty ThirdIconProperty =
            DependencyProperty.RegisterAttached("ThirdIcon", typeof(object), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetThirdIcon(DependencyObject obj)
        {
            return obj.GetValue(ThirdIconProperty);
        }

        public static void SetThirdIcon(DependencyObject obj, object value)
        {
            obj.SetValue(ThirdIconProperty, value);
        }

        /// <summary>
        /// Object slot with a null default. PressIcon2 below is a separate slot, so setting one
        /// leaves the other null.
        /// </summary>
        public static readonly DependencyProperty PressIconProperty =
            DependencyProperty.RegisterAttached("PressIcon", typeof(object), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetPressIcon(DependencyObject obj)
        {
            return obj.GetValue(PressIconProperty);
        }

        public static void SetPressIcon(DependencyObject obj, object value)
        {
            obj.SetValue(PressIconProperty, value);
        }

        /// <summary>
        /// Defaults to Horizontal, so reading it on an element where nobody set it yields
        /// Horizontal rather than an unset state.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached("Orientation", typeof(Orientation), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(Orientation.Horizontal,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Orientation GetOrientation(DependencyObject obj)
        {
            return (Orientation)obj.GetValue(OrientationProperty);
        }

        public static void SetOrientation(DependencyObject obj, Orientation value)
        {
            obj.SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// String slot defaulting to null, not an empty string. With Inherits, text set on a
        /// container is read back by every descendant that binds to it.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.RegisterAttached("Text", typeof(string), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetText(DependencyObject obj)
        {
            return (string)obj.GetValue(TextProperty);
        }

        public static void SetText(DependencyObject obj, string value)
        {
            obj.SetValue(TextProperty, value);
        }

        /// <summary>
        /// Separate from Text; both default to null and inherit independently.
        /// </summary>
        public static readonly DependencyProperty TextWatermarkProperty =
            DependencyProperty.RegisterAttached("TextWatermark", typeof(string), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetTextWatermark(DependencyObject obj)
        {
            return (string)obj.GetValue(TextWatermarkProperty);
        }

        public static void SetTextWatermark(DependencyObject obj, string value)
        {
            obj.SetValue(TextWatermarkProperty, value);
        }

        /// <summary>
        /// A Thickness of 0 on all sides by default. The metadata asks only for a new render on
        /// change, not for a new measure or arrange. Any layout change comes from the template
        /// property the value is bound to.
        /// </summary>
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.RegisterAttached("Padding", typeof(Thickness), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(new Thickness(),
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Thickness GetPadding(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(PaddingProperty);
        }

        public static void SetPadding(DependencyObject obj, Thickness value)
        {
            obj.SetValue(PaddingProperty, value);
        }

        /// <summary>
        /// Same zero-Thickness default and render-only metadata as Padding, kept as a separate
        /// value.
        /// </summary>
        public static readonly DependencyProperty ThicknessProperty =
            DependencyProperty.RegisterAttached("Thickness", typeof(Thickness), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(new Thickness(),
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Thickness GetThickness(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(ThicknessProperty);
        }

        public static void SetThickness(DependencyObject obj, Thickness value)
        {
            obj.SetValue(ThicknessProperty, value);
        }

        /// <summary>
        /// The default is a boxed int 0. Registration checks that the default matches the declared
        /// type, which is why the double properties below use 0.0: a plain 0 would be an int and
        /// make the registration throw.
        /// </summary>
        public static readonly DependencyProperty IntValueProperty =
            DependencyProperty.RegisterAttached("IntValue", typeof(int), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(0,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static int GetIntValue(DependencyObject obj)
        {
            return (int)obj.GetValue(IntValueProperty);
        }

        public static void SetIntValue(DependencyObject obj, int value)
        {
            obj.SetValue(IntValueProperty, value);
        }
        /// <summary>
        /// Default 0.0, a double literal so that it matches typeof(double).
        /// </summary>
        public static readonly DependencyProperty DoubleValueProperty =
            DependencyProperty.RegisterAttached("DoubleValue", typeof(double), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetDoubleValue(DependencyObject obj)
        {
            return (double)obj.GetValue(DoubleValueProperty);
        }

        public static void SetDoubleValue(DependencyObject obj, double value)
        {
            obj.SetValue(DoubleValueProperty, value);
        }


        /// <summary>
        /// Default 0.0. If a template binds a stroke width to it and nothing sets it, the stroke is
        /// drawn with zero width.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.RegisterAttached("StrokeThickness", typeof(double), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetStrokeThickness(DependencyObject obj)
        {
            return (double)obj.GetValue(StrokeThicknessProperty);
        }

        public static void SetStrokeThickness(DependencyObject obj, double value)
        {
            obj.SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>
        /// Default false. The value is boxed once at registration and shared as the default for
        /// every element.
        /// </summary>
        public static readonly DependencyProperty BoolValueProperty =
            DependencyProperty.RegisterAttached("BoolValue", typeof(bool), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(false,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static bool GetBoolValue(DependencyObject obj)
        {
            return (bool)obj.GetValue(BoolValueProperty);
        }

        public static void SetBoolValue(DependencyObject obj, bool value)
        {
            obj.SetValue(BoolValueProperty, value);
        }

        /// <summary>
        /// Independent of UIElement.Visibility: setting it hides nothing by itself. An element
        /// changes only when a template binds its own Visibility to this value. The default is
        /// Visible.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.RegisterAttached("Visibility", typeof(Visibility), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(Visibility.Visible,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Visibility GetVisibility(DependencyObject obj)
        {
            return (Visibility)obj.GetValue(VisibilityProperty);
        }

        public static void SetVisibility(DependencyObject obj, Visibility value)
        {
            obj.SetValue(VisibilityProperty, value);
        }

        /// <summary>
        /// Default 0.0. Bound straight into a Width, an unset value gives a zero-width icon.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.RegisterAttached("IconWidth", typeof(double), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetIconWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(IconWidthProperty);
        }

        public static void SetIconWidth(DependencyObject obj, double value)
        {
            obj.SetValue(IconWidthProperty, value);
        }

        /// <summary>
        /// Default 0.0, set and inherited separately from IconWidth, so setting only one leaves the
        /// other at zero.
        /// </summary>
        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.RegisterAttached("IconHeight", typeof(double), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetIconHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(IconHeightProperty);
        }

        public static void SetIconHeight(DependencyObject obj, double value)
        {
            obj.SetValue(IconHeightProperty, value);
        }

        /// <summary>
        /// Object slot with a null default, accepting any value because its type is object.
        /// </summary>
        public static readonly DependencyProperty Icon2Property =
            DependencyProperty.RegisterAttached("Icon2", typeof(object), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetIcon2(DependencyObject obj)
        {
            return obj.GetValue(Icon2Property);
        }

        public static void SetIcon2(DependencyObject obj, object value)
        {
            obj.SetValue(Icon2Property, value);
        }

        /// <summary>
        /// Object slot with a null default, independent of PressIcon.
        /// </summary>
        public static readonly DependencyProperty PressIcon2Property =
            DependencyProperty.RegisterAttached("PressIcon2", typeof(object), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetPressIcon2(DependencyObject obj)
        {
            return obj.GetValue(PressIcon2Property);
        }

        public static void SetPressIcon2(DependencyObject obj, object value)
        {
            obj.SetValue(PressIcon2Property, value);
        }

        /// <summary>
        /// Brush slot with a null default, inherited like the other brushes.
        /// </summary>
        public static readonly DependencyProperty IconBrushProperty =
            DependencyProperty.RegisterAttached("IconBrush", typeof(Brush), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetIconBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(IconBrushProperty);
        }

        public static void SetIconBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(IconBrushProperty, value);
        }

        /// <summary>
        /// Defaults to PlacementMode.Absolute. Under that mode, a popup bound to this value is
        /// placed relative to the screen's top-left corner and ignores its PlacementTarget.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty =
            DependencyProperty.RegisterAttached("Placement", typeof(System.Windows.Controls.Primitives.PlacementMode), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(System.Windows.Controls.Primitives.PlacementMode.Absolute,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static System.Windows.Controls.Primitives.PlacementMode GetPlacement(DependencyObject obj)
        {
            // The full namespace is written out because only System.Windows.Controls is imported,
            // not its Primitives namespace.
            return (System.Windows.Controls.Primitives.PlacementMode)obj.GetValue(PlacementProperty);
        }

        public static void SetPlacement(DependencyObject obj, System.Windows.Controls.Primitives.PlacementMode value)
        {
            obj.SetValue(PlacementProperty, value);
        }

        /// <summary>
        /// Default 0.0, unlike UIElement.Opacity's 1.0. A template that binds an element's Opacity
        /// to this, with no value set anywhere up the tree, renders that element fully transparent.
        /// </summary>
        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.RegisterAttached("Opacity", typeof(double), typeof(AttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetOpacity(DependencyObject obj)
        {
            return (double)obj.GetValue(OpacityProperty);
        }

        public static void SetOpacity(DependencyObject obj, double value)
        {
            obj.SetValue(OpacityProperty, value);
        }
    }
}
