/*
 * Shows a page where the user picks a K factor from a dropdown and enters width, height and depth,
 * all bound to a SpecialViewModel that also gets the entries and the next button. The dropdown
 * restores the session's saved index, or else selects item 1. The constructor leaves the next
 * button disabled. On click, the chosen K factor value and the parsed dimensions are stored as the
 * session's case, and the position page is pushed without a navigation bar.
 */
using CustomRenderer;
using AlvaLor.Database.Models;
using AlvaLor.Interfaces;
using AlvaLor.Logic.SessionModel;
using AlvaLor.ViewModel.Page3_1_Special;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page3_1_Special: ContentPage, IContentPageExtension, System.IDisposable
    {
        public NavigationPage NavPage
        {
            get { return this._NavPage; }
        }

        NavigationPage _NavPage = null;

        public Page3_1_Special(NavigationPage navPage)
        {
            _NavPage = navPage;

            // setAnimation runs before InitializeComponent, so it cannot use the XAML controls.
            this.setAnimation();

            InitializeComponent();

            // Header Data binding
            _pageHeader.NavPage = navPage;

            // Context data binding
            this.BindingContext = new SpecialViewModel(Deep.Entry,Height.Entry, Width.Entry, this._buttonNext);

            if (this.BindingContext != null)
            {   // Setup K factor dropdown   
                // Clearing first keeps the picker's items in step with l_K_factor, so an index
                // means the same entry in both.
                this._dropdownKFactor.PickerControl.Items.Clear();

                foreach (var f in ((SpecialViewModel)BindingContext).l_K_factor)     // add items to dropdown list
                {
                    this._dropdownKFactor.PickerControl.Items.Add(f);
                }

                // Picker.SelectedIndex binds two-way by default, so the assignment below also
                // writes Index in the view model.
                _dropdownKFactor.PickerControl.SetBinding(Picker.SelectedIndexProperty, new Binding("Index"));

                // -1 means no saved choice: a saved 3 restores 3, otherwise the second item (index
                // 1) is selected.
                if(SessionModel.Instance.SpecialModel.Index!=-1)
                    _dropdownKFactor.PickerControl.SelectedIndex = SessionModel.Instance.SpecialModel.Index;
                else
                    _dropdownKFactor.PickerControl.SelectedIndex = 1;

                // Setup dimension entries
                Width.Entry.SetBinding(Entry.TextProperty, new Binding("Width"));
                Height.Entry.SetBinding(Entry.TextProperty, new Binding("Height"));
                Deep.Entry.SetBinding(Entry.TextProperty, new Binding("Deep"));

                // Setup Button
                this._buttonNext.Clicked+= buttonNextClicked;

                // The lookup throws if the application resources have no "buttonDeactivatedStyle"
                // key.
                this._buttonNext.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonDeactivatedStyle"];
                this._buttonNext.IsEnabled = false;
            }
        }




        /// <summary>
        /// l_K_factorValues is read at the picker's index, so it must line up with l_K_factor.
        /// double.Parse uses the current culture and throws on text that is not a number.
        /// </summary>
        async void buttonNextClicked(object sender, System.EventArgs e)
        {
            // Save the KFactor
            SessionModel.Instance.ChooseArticleModel.Case = new gehaeuse{ KFaktor = ((SpecialViewModel)this.BindingContext).l_K_factorValues[this._dropdownKFactor.PickerControl.SelectedIndex],
                Breite = double.Parse(((SpecialViewModel)this.BindingContext).Width), Hoehe = double.Parse(((SpecialViewModel)this.BindingContext).Height),
                Tiefe = double.Parse(((SpecialViewModel)this.BindingContext).Deep)};

            Page3_3_Position page = new Page3_3_Position(_NavPage);
            NavigationPage.SetHasNavigationBar(page, false);
            await Navigation.PushAsync(page);
        }

        #region IDispose

        bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing after the first.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
        /* IContentPageExtension functions */
        #region functions

        public void setAnimation()
        {
           
        }

        #endregion
    }
}
