/*
 * Code-behind for a footer layout: one tap on its label builds a popup page from two resource
 * strings and pushes it as a popup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

namespace AlvaLor
{
    public partial class Footer : StackLayout
    {
        public Footer()
        {
            // Builds the XAML label and attaches its tap recognizer to OnLabelTapped.
            InitializeComponent();
        }

        async void OnLabelTapped(object sender, EventArgs args)
        {
            PopupTextOnly popupImprint = new PopupTextOnly(AppResources.IMPRESSUM_TEXT, AppResources.PROGRESSBAR_BUTTON_IMPRESSUM);
            await Navigation.PushPopupAsync(popupImprint);
        }
    }
}
