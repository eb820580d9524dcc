/*
 * Shows a one-cell field that stacks a rounded white background, a text label and a down-arrow
 * image, and opens a popup page when the background is tapped. Callers assign Popup first, and the
 * tap then pushes that page through Rg.Plugins.Popup navigation. The remaining properties give
 * direct access to the controls inside whichever popup is assigned. They check its exact runtime
 * type against three popup classes and return null when the control they ask for does not exist on
 * that popup.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

namespace AlvaLor
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SortableDropdown : Grid
	{


        private PopupPage _Popup;
        /// <summary>
        /// The getter returns null when no popup is set or its type is none of the three classes.
        /// Because types are compared exactly, a subclass of one of them also yields null. The
        /// setter does nothing for other popup types.
        /// </summary>
        public ListView ListView
        {
            get
            {
                if(_Popup != null)
                {

                    if (this.Popup.GetType() == typeof(PopupSortableDropdown))
                    {
                        return ((PopupSortableDropdown) this.Popup).ListView;
                    }
                    else if (this.Popup.GetType() == typeof(PopupImageAndTextDropdown))
                    {
                        return ((PopupImageAndTextDropdown)this.Popup).ListView;
                    }
                    else if (this.Popup.GetType() == typeof(PopupCoolingDevice))
                    {
                        return ((PopupCoolingDevice)this.Popup).ListView;
                    }
                }
                return null;
            }
            set
            {
                if (this.Popup.GetType() == typeof(PopupSortableDropdown))
                {
                    ((PopupSortableDropdown)this.Popup).ListView = value;
                }
                else if (this.Popup.GetType() == typeof(PopupImageAndTextDropdown))
                {
                    ((PopupImageAndTextDropdown)this.Popup).ListView = value;
                }
                else if (this.Popup.GetType() == typeof(PopupCoolingDevice))
                {
                    ((PopupCoolingDevice)this.Popup).ListView = value;
                }
            }
        }

        /// <summary>
        /// The width, height and depth sort buttons exist only on PopupSortableDropdown, so these
        /// getters return null for the other popups.
        /// </summary>
        public Button BtnSortWidth
        {
            get
            {
                if (this.Popup.GetType() == typeof(PopupSortableDropdown))
                {
                    return ((PopupSortableDropdown)this.Popup).BtnSortWidth;
                }
                return null;
            }
        }

        /// <summary>
        /// The wall and roof buttons exist only on PopupCoolingDevice.
        /// </summary>
        public Button ButtonWall
        {
            get
            {
                if (this.Popup.GetType() == typeof(PopupCoolingDevice))
                {
                    return ((PopupCoolingDevice)this.Popup).ButtonWall;
                }
                return null;
            }
        }

        public Button ButtonRoof
        {
            get
            {
                if (this.Popup.GetType() == typeof(PopupCoolingDevice))
                {
                    return ((PopupCoolingDevice)this.Popup).ButtonRoof;
                }
                return null;
            }
        }

        /// <summary>
        /// Gives callers the label that shows the current selection inside the field.
        /// </summary>
        public Label LblText
        {
            get
            {
                return _lbl_Text;
            }
        }

        public Button BtnSortHeight
        {
            get
            {
                if (this.Popup.GetType() == typeof(PopupSortableDropdown))
                {
                    return ((PopupSortableDropdown)this.Popup).BtnSortHeight;
                }
                return null;
            }
        }

        public Button BtnSortDepth
        {
            get
            {
                if (this.Popup.GetType() == typeof(PopupSortableDropdown))
                {
                    return ((PopupSortableDropdown)this.Popup).BtnSortDepth;
                }
                return null;
            }
        }

        /// <summary>
        /// Shares the _Popup backing field, so a page assigned here is both what the tap opens and
        /// what the forwarding properties read.
        /// </summary>
        public PopupPage Popup { get => _Popup; set => _Popup = value; }

        public SortableDropdown()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Pushes the assigned popup with animation enabled, using the Navigation of the page that
        /// hosts this view.
        /// </summary>
        private async void OnDropdownTapped(object sender, EventArgs args)
        {
            await Navigation.PushPopupAsync(this.Popup, true);
        }
    }
}
