/*
 * Four Xamarin.Forms control subclasses that mostly serve as distinct types; only the picker adds
 * a bindable FontSize.
 */
using Xamarin.Forms;
namespace CustomRenderer
{
    public class LabelLineSpacing : Label
    {
        /// <summary>
        /// A plain auto-property, so bindings cannot target it and setting it raises no
        /// property-changed notification.
        /// </summary>
        public double LineSpacing { get; set; }
    }

    public class MinimalisticEntry : Entry
    {
    }

    public class RectangleButton : Button
    {
    }

    public class MinimalisticPicker : Picker
    {
        /// <summary>
        /// Defaults to 0.0 and binds one-way, from source to control.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(double), typeof(Picker), default(double), BindingMode.OneWay);
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
    }
}
