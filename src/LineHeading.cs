/*
 * Draws a heading as a one-unit-high white line above a bold white label, stacked vertically three
 * units apart. LabelText reads and writes that label's text.
 */
using Xamarin.Forms;

namespace AlvaLor
{
    public class LineHeading : ContentView
    {
        #region Properties

        public string LabelText
        {
            get { return this.label.Text; }
            set { this.label.Text = value; }
        }

        #endregion

        #region Constructors 

        public LineHeading()
        {
            InitializeComponent();
        }


        #endregion 

        #region private In/Output

        private void InitializeComponent()
        {
            var line = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = Color.White
            };
            this.label = new Label
            {
                BackgroundColor = Color.Transparent,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                Style = (Style)Application.Current.Resources["labelLineHeading"],
            };
            StackLayout stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = {line, this.label},
                Spacing = 3,
                BackgroundColor = Color.Transparent,
            };

            this.Content = stackLayout;                      
        }

        #endregion

        #region Member 

        private Label label;

        #endregion
    }
}
