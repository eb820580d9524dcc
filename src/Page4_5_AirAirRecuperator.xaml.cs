/*
 * A Xamarin.Forms page where the user picks an air-to-air device from a popup dropdown, with the
 * list switched between a wall set and a roof set. The constructor reads the current case,
 * parameters and power dissipation from the SessionModel singleton to fill the headers. It builds
 * the view model from the session's wall and roof article lists, fills a sortable collection of
 * cell models, and preselects the entry with the smallest getPower() value. Choosing an item or
 * switching the wall/roof toggle writes that article into both CoolingDeviceModel.ArticleModelPHP
 * and DeviceModel.Article on the session. The next button then pushes Page5Recommendation onto the
 * same navigation page.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using AlvaLor.ViewModel.Page4_5_AirAirRecuperator;
using Rg.Plugins.Popup.Extensions;
using AlvaLor.Interfaces;
using AlvaLor.Helper;
using AlvaLor.ListViewModels;
using AlvaLor.Logic.Calculator;
using AlvaLor.Logic.SessionModel;
using AlvaLor.PrilatixLogic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using Rg.Plugins.Popup.Services;

namespace AlvaLor
{
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page4_5_AirAirRecuperator : ContentPage , IContentPageExtension, IDisposable
    {
        private NavigationPage _NavPage = null;
        public NavigationPage NavPage  { get { return _NavPage; } }

        /// <summary>
        /// This collection is the dropdown ListView's ItemsSource. The toggle handlers clear and
        /// refill it rather than replace it, so the binding made in the constructor keeps pointing
        /// at the live list.
        /// </summary>
        private SortableObservableCollection<AirAirDeviceListViewCellModel> AirAirDeviceListViewCellModelCollection = new SortableObservableCollection<AirAirDeviceListViewCellModel>();
        public Page4_5_AirAirRecuperator(NavigationPage navPage)
        {
            _NavPage = navPage;
            setAnimation();
            InitializeComponent();
            _infoButton.Popup = new PopupOpenURL("www.cabinet-vendor.example");

            // The cell template reuses CustomCell from Page3_2_ChooseArticle and binds its
            // DisplayName and CaseId properties by property name on each item.
            DataTemplate itemTemplate = new DataTemplate(typeof(Page3_2_ChooseArticle.CustomCell));
            itemTemplate.SetBinding(Page3_2_ChooseArticle.CustomCell.DisplayNameProperty, "DisplayName");
            itemTemplate.SetBinding(Page3_2_ChooseArticle.CustomCell.CaseIdProperty, "CaseId");

            // Set textvalue per code - with workaround for 'SO'
            if (SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe == "SO")
            {
                // Cases in group "SO" show the custom-sized resource text in place of a case id.
                _lbl_TopSubheader.Text = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + AppResources.CUSTOM_SIZED;
            }
            else
            {
                // Insert(4, ".") puts a dot after the fourth character, so an id "12345678" is
                // shown as "1234.5678". An id shorter than four characters makes Insert throw, and
                // this happens inside the constructor.
                _lbl_TopSubheader.Text = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + SessionModel.Instance.ChooseArticleModel.Case._id.Insert(4, ".");
            }


            // The cooling power comes from the position index, the case's Breite, Hoehe, Tiefe and
            // KFaktor, the min and max outside temperatures and the dissipated power. Its
            // ToString() result fills the placeholder in DEVSELECTION_TEXT_2.
            _lbl_TopSecondSubheader.Text = string.Format(AppResources.DEVSELECTION_TEXT_2, Calculator.Instance.CalculateCoolingPower(SessionModel.Instance.PositionModel.Index, SessionModel.Instance.ChooseArticleModel.Case.Breite, SessionModel.Instance.ChooseArticleModel.Case.Hoehe, SessionModel.Instance.ChooseArticleModel.Case.Tiefe, SessionModel.Instance.ChooseArticleModel.Case.KFaktor, SessionModel.Instance.ParameterModel.MinTempOut, SessionModel.Instance.ParameterModel.MaxTempOut, SessionModel.Instance.PowerDissipationModel.Power).ToString());
            _dropdownAADevice.Popup = new PopupCoolingDevice();

            _dropdownAADevice.ListView.ItemTemplate = itemTemplate;
            

            _pageHeader.NavPage = navPage;

            // A category with no articles gets its toggle greyed out and disabled, so the user
            // cannot switch to an empty list.
            if (SessionModel.Instance.DeviceModel.L_ArtModelWall.Count == 0)
            {
                _dropdownAADevice.ButtonWall.Style = (Style)Application.Current.Resources["toggleButtonStyleDeactivated"];
                _dropdownAADevice.ButtonWall.IsEnabled = false;
            }

            if (SessionModel.Instance.DeviceModel.L_ArtModelRoof.Count == 0)
            {
                _dropdownAADevice.ButtonRoof.Style = (Style)Application.Current.Resources["toggleButtonStyleDeactivated"];
                _dropdownAADevice.ButtonRoof.IsEnabled = false;
            }


            BindingContext = new AirAirRecuperatorViewModel(SessionModel.Instance.DeviceModel.L_ArtModelWall, SessionModel.Instance.DeviceModel.L_ArtModelRoof);

            if (BindingContext != null)
            {
                _dropdownAADevice.ListView.ItemsSource = AirAirDeviceListViewCellModelCollection;

                (BindingContext as AirAirRecuperatorViewModel).Sort = SessionModel.Instance.DeviceModel.L_ArtModelWall.Count == 0 ? AirAirRecuperatorViewModel.EnmSortCondition.Roof : AirAirRecuperatorViewModel.EnmSortCondition.Wall;
                foreach (ArticleModelPHP item in (BindingContext as AirAirRecuperatorViewModel).l_Article)
                {
                    // Each article is wrapped in a cell model. Its label text is the article's
                    // ToString() and its power is copied from getPower().
                    AirAirDeviceListViewCellModelCollection.Add(new AirAirDeviceListViewCellModel { ArticleModelPHP = item, ArticleId = item.getArtNr(), DisplayName = item.ToString(), Power = item.getPower() });
                }

                // Hier wird der ItemSelected Handler des Listviews names DropdownListView zugewiesen
                _dropdownAADevice.ListView.ItemSelected += ListView_ItemSelected;
                _dropdownAADevice.ListView.SeparatorVisibility = SeparatorVisibility.None;

                // An ascending sort by power puts the smallest device first, and that is the one
                // preselected below.
                AirAirDeviceListViewCellModelCollection.Sort(i => i.ArticleModelPHP.getPower());

                _dropdownAADevice.ButtonRoof.Clicked += BtnSortRoof_Clicked;
                _dropdownAADevice.ButtonWall.Clicked += BtnSortWall_Clicked;

                try
                {
                    // If the collection is empty, FirstOrDefault returns null and .DisplayName
                    // throws. The empty catch then leaves the label and the session selection as
                    // they were.
                    _dropdownAADevice.LblText.Text = AirAirDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;
                    SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = AirAirDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                    // DeviceModel.Article always mirrors CoolingDeviceModel.ArticleModelPHP. All
                    // three selection paths on this page set both, in this order.
                    SessionModel.Instance.DeviceModel.Article = SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP;
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// This handler runs when the user taps a row. It shows the row's name in the dropdown
        /// label, stores the row's article in the session and closes the popup.
        /// </summary>
        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            _dropdownAADevice.LblText.Text = ((AirAirDeviceListViewCellModel)((ListView)sender).SelectedItem).DisplayName;
            SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = ((AirAirDeviceListViewCellModel)((ListView)sender).SelectedItem).ArticleModelPHP;
            SessionModel.Instance.DeviceModel.Article = SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP;
            Navigation.PopPopupAsync();
        }

        /// <summary>
        /// Highlights the roof toggle, rebuilds the list for the Roof category, re-sorts it by
        /// power and preselects the first entry. If the roof list is empty, the exception is
        /// swallowed after Clear(), leaving an empty list and the earlier session choice.
        /// </summary>
        private void BtnSortRoof_Clicked(object sender, EventArgs e)
        {
            try
            {
                _dropdownAADevice.ButtonRoof.Style = (Style)Application.Current.Resources["toggleButtonStyleActive"];
                _dropdownAADevice.ButtonWall.Style = (Style)Application.Current.Resources["toggleButtonStyle"];
                (BindingContext as AirAirRecuperatorViewModel).Sort = AirAirRecuperatorViewModel.EnmSortCondition.Roof;
                AirAirDeviceListViewCellModelCollection.Clear();
                foreach (ArticleModelPHP item in (BindingContext as AirAirRecuperatorViewModel).l_Article)
                {
                    AirAirDeviceListViewCellModelCollection.Add(new AirAirDeviceListViewCellModel { ArticleModelPHP = item, ArticleId = item.getArtNr(), DisplayName = item.ToString(), Power = item.getPower() });
                }

                AirAirDeviceListViewCellModelCollection.Sort(i => i.ArticleModelPHP.getPower());

                _dropdownAADevice.LblText.Text = AirAirDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;
                SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = AirAirDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                SessionModel.Instance.DeviceModel.Article = SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP;
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// This is the wall counterpart of the roof handler. It uses the same rebuild, sort and
        /// preselect steps, with the button styles swapped.
        /// </summary>
        private void BtnSortWall_Clicked(object sender, EventArgs e)
        {
            try
            {
                _dropdownAADevice.ButtonRoof.Style = (Style)Application.Current.Resources["toggleButtonStyle"];
                _dropdownAADevice.ButtonWall.Style = (Style)Application.Current.Resources["toggleButtonStyleActive"];
                (BindingContext as AirAirRecuperatorViewModel).Sort = AirAirRecuperatorViewModel.EnmSortCondition.Wall;
                AirAirDeviceListViewCellModelCollection.Clear();

                foreach (ArticleModelPHP item in (BindingContext as AirAirRecuperatorViewModel).l_Article)
                {
                    AirAirDeviceListViewCellModelCollection.Add(new AirAirDeviceListViewCellModel { ArticleModelPHP = item, ArticleId = item.getArtNr(), DisplayName = item.ToString(), Power = item.getPower() });
                }

                AirAirDeviceListViewCellModelCollection.Sort(i => i.ArticleModelPHP.getPower());

                _dropdownAADevice.LblText.Text = AirAirDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;
                SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = AirAirDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                SessionModel.Instance.DeviceModel.Article = SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP;
            }
            catch (Exception)
            {

            }
        }

        private void buttonNextClicked(object sender, EventArgs e)
        {
            // The next page receives the same NavigationPage this page was given, and its built-in
            // navigation bar is hidden.
            Page5Recommendation page5Recommendation = new Page5Recommendation(_NavPage);
            NavigationPage.SetHasNavigationBar(page5Recommendation, false);
            Navigation.PushAsync(page5Recommendation);
        }

        public void setAnimation()
        {

        }

        public void Dispose()
        {
        }

        /// <summary>
        /// This ObservableCollection subclass sorts in place through Move calls. Observers such as
        /// the ListView receive move notifications for the existing items, and the collection
        /// instance is never replaced.
        /// </summary>
        public class SortableObservableCollection<T> : ObservableCollection<T>
        {
            public void Sort<TKey>(Func<T, TKey> keySelector)
            {
                // OrderBy is a stable sort, so items with equal keys keep their current relative
                // order.
                InternalSort(Items.OrderBy(keySelector));
            }

            public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
            {
                InternalSort(Items.OrderBy(keySelector, comparer));
            }

            private void InternalSort(IEnumerable<T> sortedItems)
            {
                // The sorted sequence is turned into a list before any Move call. OrderBy reads
                // Items lazily, so changing Items during enumeration would break the sort.
                var sortedItemsList = sortedItems.ToList();

                foreach (var item in sortedItemsList)
                {
                    // Items are placed in target order, and each Move fixes one slot that later
                    // moves leave alone. For example, [B(3), A(1), C(2)] sorts to [A, C, B].
                    // Moving A from 1 to 0 gives [A, B, C], then moving C from 2 to 1 gives [A, C,
                    // B], and B is already at index 2.
                    Move(IndexOf(item), sortedItemsList.IndexOf(item));
                }
            }
        }

    }
}
