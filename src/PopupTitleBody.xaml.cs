/*
 * Modal message popup: callers set BodyText, which writes straight to the body label, then push
 * the page, and the OK button pops it off the popup stack.
 */
namespace AlvaLor
{
    using System;

    using Rg.Plugins.Popup.Extensions;

    using Xamarin.Forms;

    public partial class PopupTitleBody : Rg.Plugins.Popup.Pages.PopupPage
    {
        public PopupTitleBody()
        {
            this.InitializeComponent();
        }

        public string BodyText
        {
            get { return _lbl_Body.Text; }
            set { _lbl_Body.Text = value; }
        }

        public Label lbl_Body { get => _lbl_Body; set => _lbl_Body = value; }

        private void onButtonOkClicked(object sender, EventArgs e)
        {
            Navigation.PopPopupAsync();
        }
    }
}
