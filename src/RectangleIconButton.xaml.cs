/*
 * Overlays a label and right-arrow image on a RectangleButton in one grid cell, forwarding text
 * and colours to the label and background and style to the button. These are plain properties, not
 * bindable ones, so XAML bindings cannot target them.
 */
namespace AlvaLor
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RectangleIconButton : Grid
    {
        public string Text
        {
            get => _label.Text; 
            set => _label.Text = value;
        }

        public Color ButtonBackgroundColor
        {
            get => _button.BackgroundColor;
            set => _button.BackgroundColor = value;
        }

        public Color ButtonTextColor
        {
            get => _label.TextColor;
            set => _label.TextColor = value;
        }

        public Style ButtonStyle
        {
            get => _button.Style;
            set
            {
                _button.Style = value;
                // The button's own text is empty, so the label shows the style's text colour
                // instead; setting ButtonTextColor afterwards overrides this.
                _label.TextColor = _button.TextColor;
            } 
        }

        /// <summary>
        /// Exposes the inner button so callers can attach Clicked handlers.
        /// </summary>
        public Button Button => _button;
        
        public RectangleIconButton()
        {
            InitializeComponent();
        }
    }
}
