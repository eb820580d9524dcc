/*
 * Modal message popup: each constructor builds the markup, then fills the message and optional
 * heading; tapping the header bar closes it.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupTextOnly : PopupPage
    {
        public Label LabelTitle{
            get{
                return _labelTitle;
            }
        }

        public string Text
        {
            get
            {
                return _label.Text;
            }
            set
            {
                _label.Text = value;
            }
        }

        public PopupTextOnly(string text)
        {
            InitializeComponent();
			// Must follow InitializeComponent, which creates _label; before that call this setter
			// would dereference null.
			Text = text;
        }
		public PopupTextOnly(string text, string title){
			InitializeComponent();
			Text = text;
			_labelTitle.Text = title;
		}
		void onButtonOKClicked(object sender, EventArgs e){
			// Wired to the header bar's tap in the markup; it pops this page off the popup stack.
			Navigation.PopPopupAsync();
		}
    }
}
