/*
 * Shows a page where the user enters a power dissipation value, with the entry, a result label and
 * a next button bound to a PowerDissipationViewModel that is given the entry and button. The
 * calculate button opens a popup that is created once and reused. When the popup closes, its
 * result is read from the shared SessionModel and written back into the view model and the input.
 * The next button opens Page4Selection without a navigation bar.
 */
using AlvaLor.Interfaces;
using AlvaLor.Logic;
using AlvaLor.Logic.SessionModel;
using AlvaLor.ViewModel.Page3_4PowerDissipationViewModel;
using Rg.Plugins.Popup.Extensions;
using System;

using Xamarin.Forms;
using System.Resources;

namespace AlvaLor
{
    public partial class Page3_4_PowerDissipation : ContentPage, IContentPageExtension, IDisposable
    {
        #region properties

        private NavigationPage _NavPage;
        public NavigationPage NavPage
        {
            get
            {
                return _NavPage;
            }
        }
        private bool disposedValue = false; // Dient zur Erkennung redundanter Aufrufe.
        private PopupPowerDissipation _Popup;
        #endregion

        #region init
        object _locker = new object();

        public Page3_4_PowerDissipation(NavigationPage navPage)
		{
            setAnimation();
			InitializeComponent();

            _pageHeader.NavPage = navPage;
            _NavPage = navPage;

            // The next button starts disabled with the deactivated style.
            _buttonNext.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonDeactivatedStyle"];
            _buttonNext.IsEnabled = false;

            BindingContext = new PowerDissipationViewModel(_inputPowerDissipation.Entry, _buttonNext);

            if (BindingContext != null)
            {
                // This binding targets the same Power property that _Popup_Disappearing sets, so
                // popup results show up in the entry.
                _inputPowerDissipation.Entry.SetBinding(Entry.TextProperty, "Power");
                _labelPowerDissipation.SetBinding(Label.TextProperty, "lbl_Text");
            }
        }
        #endregion

        #region override methods

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        #endregion

        #region animation

        public void setAnimation()
        {
        }

        #endregion

        #region DISPOSE

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only sets the flag, so repeated calls do nothing more.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region click

        private async void buttonNextClicked(object sender, EventArgs e)
        {
            // Each click builds a new page that shares this page's navigation page.
            Page4Selection page = new Page4Selection(_NavPage);
            NavigationPage.SetHasNavigationBar(page, false);
            await Navigation.PushAsync(page);
        }

        private void buttonCalculateClicked(object sender, EventArgs e)
        {
            lock (_locker)
            {
                // Removing before adding keeps a single handler however often calculate is
                // clicked, so each close writes the result once.
                Popup.Disappearing -= _Popup_Disappearing;
                Popup.Disappearing += _Popup_Disappearing;
                Navigation.PushPopupAsync(Popup, true);
            }
        }

        protected override void OnDisappearing()
        {
            // Detaches the handler when the page is left; the next calculate click attaches it
            // again.
            Popup.Disappearing -= _Popup_Disappearing;
        }

        private void _Popup_Disappearing(object sender, EventArgs e)
        {
            ((PowerDissipationViewModel)BindingContext).Power = SessionModel.Instance.PopupPowerDissipationModel.Result.ToString();
            _inputPowerDissipation.Text = SessionModel.Instance.PopupPowerDissipationModel.Result.ToString();
        }

        public PopupPowerDissipation Popup
        {
            get
            {
                // Created on first access and then reused, so the popup keeps its state between
                // openings.
                if (Equals(null, _Popup))
                {
                    _Popup = new PopupPowerDissipation();
                }
                return _Popup;
            }
            set
            {
                _Popup = value;
            }
        }

        #endregion

    }

}
