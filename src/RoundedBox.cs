/*
 * Adds a bindable CornerRadius to BoxView; this class only stores the value and draws nothing
 * itself.
 */
namespace AlvaLor
{
    using Xamarin.Forms;

    public class RoundedBox : BoxView
    {
        /// <summary>
        /// Defaults to zero, meaning square corners unless set.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(RoundedBox), default(double), BindingMode.OneWay);

        public double CornerRadius
        {
            get => (double) GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
