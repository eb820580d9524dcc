/*
 * A popup page for choosing an article, with its controls built from the XAML markup. Outside code
 * reaches the title label, the list and the three sort toggles through the properties, and fills
 * or wires them itself. The cancel handler closes the page through the popup navigation stack,
 * which plays the scale-out animation.
 */
using System;
using CustomRenderer;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupSortableDropdown : Rg.Plugins.Popup.Pages.PopupPage, AlvaLor.Interfaces.IContentPageExtension, IDisposable
    {
        private bool disposedValue = false;

        public PopupSortableDropdown()
        {
            // This must run before any property is read, because the backing fields are assigned
            // from the XAML names.
            InitializeComponent();

        }

        public Xamarin.Forms.NavigationPage NavPage
        {
            get
            {
                // Reading this property always throws on this page.
                throw new NotSupportedException();
            }
        }

        public Label LabelTitle
        {
            get
            {
                return _labelTitle;
            }
        }
        public ListView ListView
        {
            get
            {
                return _listView;
            }
            // Setting this changes only which ListView the property returns; the layout keeps the
            // one created from XAML.
            set
            {
                _listView = value;
            }
        }

        /// <summary>
        /// In XAML, the width toggle starts with the active style and the other two start inactive.
        /// </summary>
        public Button BtnSortWidth
        {
            get
            {
                return _buttonSortByWidth;
            }
        }

        public Button BtnSortHeight
        {
            get
            {
                return _buttonSortByHeight;
            }
        }

        public Button BtnSortDepth
        {
            get
            {
                return _buttonSortByDepth;
            }
        }

        private void onButtonCancelClicked(Object sender, EventArgs e)
        {
            // The call is not awaited, so the handler returns before the 100 ms close animation
            // ends.
            this.Navigation.PopPopupAsync();
        }

        private void onButtonOKClicked(Object sender, EventArgs e)
        {
            this.Navigation.PopPopupAsync();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public void setAnimation()
        {
        }
    }
}
