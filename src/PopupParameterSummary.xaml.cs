/*
 * The parameter summary behind the info button of the device choice: k-factor, surface,
 * temperatures and powers of the session (StringHelper.getDeviceInfoText); tapping the header bar
 * closes it.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using AlvaLor.Helper;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupParameterSummary : PopupPage
    {
        public PopupParameterSummary()
        {
            InitializeComponent();
            _label.Text = StringHelper.getDeviceInfoText();
        }

        void onButtonOKClicked(object sender, EventArgs e)
        {
            Navigation.PopPopupAsync();
        }
    }
}
