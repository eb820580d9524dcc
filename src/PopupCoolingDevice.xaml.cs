/*
 * Code-behind for a popup whose XAML-named controls (list, wall and roof toggles, title) are
 * exposed as properties so calling code can fill and wire them; the cancel button closes the
 * popup.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using AlvaLor.Interfaces;

namespace AlvaLor
{	
	/////////////////////////////////////////////////////////////////////////////////							
	/// <summary>
	/// Cooling device selection popup
	/// </summary>
    public partial class PopupCoolingDevice : PopupPage, IContentPageExtension, IDisposable
    {
		bool disposedValue = false; 

		public PopupCoolingDevice()
		{
			InitializeComponent();
		}

		public NavigationPage NavPage {
			get{ return null; }
		}

		public ListView ListView
		{
			get { return _listView; }
			set { _listView = value; }
		}
		public Button ButtonWall
		{
			get { return _buttonWall;}
		}
		public Button ButtonRoof
		{
			get { return _buttonRoof; }
		}
		public Label LabelTitle
		{
			get { return _labelTitle; }
		}

		void onButtonCancelClicked(object sender, EventArgs e)
		{
			// The returned task is not awaited, so the handler returns before the closing
			// animation finishes.
			Navigation.PopPopupAsync(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				// Later Dispose calls find the flag already set and do nothing more.
				disposedValue = true;
			}
		}
	
		#region IDisposable Support
		public void Dispose()
		{
		   this.Dispose(true);
		}
		#endregion	

		public void setAnimation()
		{
		}
    }	
}
