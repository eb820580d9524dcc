/*
 * An info image that shows whatever PopupPage the caller assigns to Popup when it is tapped.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace AlvaLor
{
    public partial class InfoButton : Image
    {
        PopupPage popup;
        public PopupPage Popup
        {
            get { return popup; }
            set { popup = value; }
        }

        public InfoButton()
        {
            InitializeComponent();
        }

        async void OnTapped(object sender, EventArgs args)
        {
            // Popup is read only when the tap arrives, so it can be assigned or swapped at any
            // time before a tap.
            await Navigation.PushPopupAsync(Popup);
        }
    }
}
