using Xamarin.Forms;

namespace AlvaLor
{
	public class RoundedBox : BoxView
	{
		public static readonly BindableProperty CornerRadiusProperty =
			  BindableProperty.Create(propertyName: "CornerRadius",
									  returnType: typeof(double),
									  declaringType: typeof(RoundedBox),
									  defaultValue: 0.0);

		// Users of RoundedBox can set desired radius
		public double CornerRadius
		{
			set { SetValue(CornerRadiusProperty, value); }
			get { return (double)GetValue(CornerRadiusProperty); }
		}
	}
}
