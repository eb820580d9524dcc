/*
 * One popup is built per control and pushed on every tap, and the ListView property reads and
 * writes that popup's list.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace AlvaLor
{
    public partial class ImageAndTextDropdown : Grid
    {
        private PopupImageAndTextDropdown Popup;
        public ListView ListView
        {
            get { return Popup.ListView; }
            set { Popup.ListView = value; }
        }

        public ImageAndTextDropdown()
        {
            // The popup is created before InitializeComponent and never replaced, so ListView
            // always points at the popup that taps show.
            Popup = new PopupImageAndTextDropdown();
            InitializeComponent();
        }

        async void OnDropdownTapped(object sender, EventArgs args)
        {
            await this.Navigation.PushPopupAsync(Popup);
        }
    }
}
