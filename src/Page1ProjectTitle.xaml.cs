/*
 * Runs the project-title step. The constructor binds the bracket entry's text to the view model's
 * Title. The next button copies that title into the shared session singleton, then pushes the
 * parameter page onto the stored navigation page with no navigation bar. NavPage must be set
 * before the button is pressed.
 */
using System;
using Xamarin.Forms;
using AlvaLor.ViewModel.Page1ProjectTitleViewModel;
using AlvaLor.Logic.SessionModel;
using AlvaLor.Interfaces;

namespace AlvaLor
{
    public partial class Page1ProjectTitle : ContentPage, IContentPageExtension, IDisposable
    {
        private NavigationPage _NavPage;

        public NavigationPage NavPage
        {
            get
            {
                return _NavPage;
            }
            set
            {
                _NavPage = value;
            }
        }

        public Page1ProjectTitle()
        {
            InitializeComponent();
            BindingContext = new ProjectTitleViewModel();
            _BracketEntry.Entry.SetBinding(Entry.TextProperty, new Binding("Title"));
		}

        async void buttonNextClicked(object sender, EventArgs e)
        {
            SessionModel.Instance.TitleModel.Title = (this.BindingContext as ProjectTitleViewModel).Title;
            // The same navigation page is handed on so the next page can push onto the same stack.
            var p = new Page2Parameter(_NavPage);
            NavigationPage.SetHasNavigationBar(p, false);
            await NavPage.PushAsync(p, true);
        }

        bool disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only the flag changes, so repeated Dispose calls have no further effect.
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }

        protected override void OnDisappearing()
        {
        }

        public void setAnimation()
        {
        }
    }
}
