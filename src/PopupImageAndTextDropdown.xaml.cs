/*
 * Code-behind for the popup: the constructor builds the XAML-declared tree, LabelTitle and
 * ListView expose the named heading and list so a caller can change the text and fill choices, and
 * the cancel handler closes the popup.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using AlvaLor.Interfaces;

namespace AlvaLor
{
	public partial class PopupImageAndTextDropdown : PopupPage, IContentPageExtension, IDisposable
	{
		public PopupImageAndTextDropdown ()
		{
			// This assigns _labelTitle and _listView, so LabelTitle and ListView return null until
			// it has run.
			InitializeComponent ();
		}

        public NavigationPage NavPage
        {
            // Reading NavPage always throws NotSupportedException.
            get { throw new NotSupportedException(); }
        }

        public Label LabelTitle
        {
            get { return _labelTitle; }
        }
        public ListView ListView
        {
            get { return _listView; }
            set { _listView = value; }
        }

        #region event handling

        void onButtonCancelClicked(object sender, EventArgs e)
        {
            // Passing true plays the scale animation declared in the XAML while closing; the
            // returned task is not awaited.
            Navigation.PopPopupAsync(true);
        }

        void onButtonOKClicked(object sender, EventArgs e)
        {
            Navigation.PopPopupAsync(true);
        }
        #endregion

        #region IDispose implementation
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
                disposedValue = true;
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        public void setAnimation()
        {
        }
    }
}
