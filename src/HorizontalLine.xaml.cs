/*
 * Horizontal divider box whose look comes from the shared horzLineStyle resource.
 */
namespace AlvaLor
{
    using Xamarin.Forms;

    public partial class HorizontalLine : BoxView
    {
        public HorizontalLine()
        {
            this.InitializeComponent();
        }
    }
}
