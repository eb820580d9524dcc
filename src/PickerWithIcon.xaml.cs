/*
 * Code-behind that loads the compiled XAML stacking a white rounded box, the Input control and a
 * pencil image.
 */
namespace AlvaLor
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerWithIcon : Grid
    {
        public PickerWithIcon()
        {
            InitializeComponent();   
        }
    }
}
