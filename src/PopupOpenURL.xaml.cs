/*
 * Popup page that stores a web address and, when confirmed, opens it through the device and
 * closes; cancelling just closes.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PopupOpenURL : PopupPage
	{
		private System.Uri _url;

		public string Url
		{
			get { return _url.ToString(); }
			set
			{
				string url = value;
				if (!url.StartsWith("http://") && !url.StartsWith("https://"))
				{
					url = "http://" + url;
				}
				System.Uri uri;
				// An address that fails to parse leaves the stored one unchanged.
				if (System.Uri.TryCreate(url, UriKind.Absolute, out uri)) 
				{
					_url = uri;
				}
			}
		}

		public PopupOpenURL(string url)
		{
			this.Url = url;
			InitializeComponent();
		}

		void onButtonOpenURLClicked(object sender, EventArgs e) {
			Device.OpenUri(_url);
			this.Navigation.PopPopupAsync();
		}

		void onButtonCancelClicked(object sender, EventArgs e) {
			this.Navigation.PopPopupAsync();
		}
	}
}
