/*
 * Lets the user pick a casing group from a dropdown labelled in the app language, and opens either
 * the article choice page or the special page. The constructor fills the picker from the view
 * model's group list, then selects the index saved in the shared session, or Count when none is
 * saved. The manual-input handler writes the "SO" group and its index into the session before
 * pushing its page.
 */
using CustomRenderer;

using System;
using System.Linq;
using AlvaLor.Database.Models;
using AlvaLor.Logic.SessionModel;

using AlvaLor.ViewModel.Page3CasingViewModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AlvaLor.Interfaces;

namespace AlvaLor
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class Page3Casing : ContentPage, IContentPageExtension, IDisposable
	{
		#region Property field declaration

		private NavigationPage _NavPage = null;

		public NavigationPage NavPage
		{
			get
			{
				return (this._NavPage);
			}
		}

		#endregion

		public Page3Casing (NavigationPage navPage)
		{
			this.setAnimation();
			InitializeComponent ();
			this.pageHeader.NavPage = navPage;
			this._NavPage = navPage;
			this.BindingContext = new CasingViewModel(_buttonNext);

			if (this.BindingContext != null)
			{
				this._dropdownSystem.PickerControl.Items.Clear();
				// Entries are added in list order, so a picker index matches the same position in
				// l_Gehaeuse. Any LANG_ISO other than de, en, fr or es adds no entry.
				foreach (gehaeuse_gr item in (this.BindingContext as CasingViewModel).l_Gehaeuse)
				{
					switch (AppResources.LANG_ISO)
					{
						case "de":
							this._dropdownSystem.PickerControl.Items.Add(item.Gruppe + " " + item.deutsch);
							break;
						case "en":
							this._dropdownSystem.PickerControl.Items.Add(item.Gruppe + " " + item.english);
							break;
						case "fr":
							this._dropdownSystem.PickerControl.Items.Add(item.Gruppe + " " + item.francais);
							break;
						case "es":
							this._dropdownSystem.PickerControl.Items.Add(item.Gruppe + " " + item.espanol);
							break;
					}
				}

				this._dropdownSystem.PickerControl.SetBinding(Picker.SelectedIndexProperty, "Index");

				// -1 in the session means no group has been chosen yet.
				if (SessionModel.Instance.CasingModel.Index != -1)
				{
					this._dropdownSystem.PickerControl.SelectedIndex = SessionModel.Instance.CasingModel.Index;
				}
				else
				{
					// With 5 groups this sets index 5, one past the last entry.
					this._dropdownSystem.PickerControl.SelectedIndex = (this.BindingContext as CasingViewModel).l_Gehaeuse.Count;
				}
			}
		}

        private async void buttonNextClicked(System.Object sender, System.EventArgs e)
        {
            // don't show the navigation bar
            var page = new Page3_2_ChooseArticle (NavPage);
            NavigationPage.SetHasNavigationBar(page, false);

				await NavPage.PushAsync (page);
		}
		
        private async void buttonManualInputClicked(System.Object sender, System.EventArgs e)
        {
            // FindIndex gives -1 when no group is "SO", and FirstOrDefault then gives null.
            _dropdownSystem.PickerControl.SelectedIndex = (BindingContext as CasingViewModel).l_Gehaeuse.FindIndex(i => i.Gruppe == "SO");

            // The picker is set first, so the session copies the index just chosen.
            SessionModel.Instance.CasingModel.Index = _dropdownSystem.PickerControl.SelectedIndex;
            SessionModel.Instance.ChooseArticleModel.CaseGroup = (BindingContext as CasingViewModel).l_Gehaeuse.FirstOrDefault(f => f.Gruppe == "SO");

            // don't show the navigation bar
            var page = new Page3_1_Special (NavPage);
            NavigationPage.SetHasNavigationBar(page, false);

			await NavPage.PushAsync(page);
		}
		#region Dispose/Destruktor

		#region IDisposable Support

		/// <summary>
		/// Only this flag changes here, so a second Dispose call does nothing new.
		/// </summary>
		private bool disposedValue = false; // Dient zur Erkennung redundanter Aufrufe.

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

		#endregion

		#endregion

		#region Animationfunktion

		public void setAnimation()
		{
		}

		#endregion
	}
}
