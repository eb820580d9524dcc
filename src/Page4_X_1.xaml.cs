/*
 * Lets the user pick one device from a dropdown of articles and records the pick in the
 * SessionModel singleton. The constructor fills the header labels from the session (case group,
 * case id and the power from Calculator.CalculateCoolingPower), builds rows from the view model's
 * l_Article, sorts them by ascending power and stores the first row as the default choice. Picking
 * a row, or switching the Wall/Roof toggle, writes the same article into both
 * CoolingDeviceModel.ArticleModelPHP and DeviceModel.Article. The session's case, position,
 * parameter, power-dissipation and device models must be filled before the page is built.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Rg.Plugins.Popup.Extensions;
using AlvaLor.Helper;
using AlvaLor.Interfaces;
using AlvaLor.ListViewModels;
using AlvaLor.Logic.SessionModel;
using AlvaLor.PrilatixLogic;
using AlvaLor.ViewModel.Page4_X_1;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class Page4_X_1 : ContentPage, IContentPageExtension, IDisposable
    {
        
        /// <summary>
        /// Kept so the next page is built on the same NavigationPage (see buttonNextClicked).
        /// </summary>
        NavigationPage _NavPage;

        public NavigationPage NavPage
        {
            get { return _NavPage;}
        }
        
        
        /// <summary>
        /// deviceType only chooses the line header text; a value outside the three cases of the
        /// switch leaves that label as the XAML set it.
        /// </summary>
        public Page4_X_1(NavigationPage navPage, TYPE deviceType)
        {
            _NavPage = navPage;
            setAnimation();

            InitializeComponent();
            _infoButton.Popup = new PopupOpenURL ("www.vendor.example");

            // Reuses the cell of Page3_2_ChooseArticle; of its two bindings only DisplayName
            // matches a property of the rows built here.
            var itemTemplate = new DataTemplate(typeof (Page3_2_ChooseArticle.CustomCell));
            itemTemplate.SetBinding(Page3_2_ChooseArticle.CustomCell.DisplayNameProperty, "DisplayName");
            itemTemplate.SetBinding(Page3_2_ChooseArticle.CustomCell.CaseIdProperty, "CaseId");

            // Group "SO" shows the custom-size text instead of a case id. Otherwise the id gets a
            // dot after its fourth character, e.g. "12345678" becomes "1234.5678"; an id shorter
            // than four characters makes Insert throw.
            if(SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe == "SO") {
                _lbl_TopSubheader.Text = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + AppResources.CUSTOM_SIZED;
            } else {
                _lbl_TopSubheader.Text = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + SessionModel.Instance.ChooseArticleModel.Case._id.Insert(4, ".");
            }

            // The power is computed from the position index, the case's width, height, depth and
            // k-factor, the min and max outside temperatures and the dissipated power, all read
            // from the session at construction; later session changes do not update this label.
            _lbl_TopSecondSubheader.Text = "Notwendige Kühlleistung " + 
                                           Logic.Calculator.Calculator.Instance.CalculateCoolingPower(SessionModel.Instance.PositionModel.Index,
                                                                                                SessionModel.Instance.ChooseArticleModel.Case.Breite,
                                                                                                SessionModel.Instance.ChooseArticleModel.Case.Hoehe,
                                                                                                SessionModel.Instance.ChooseArticleModel.Case.Tiefe,
                                                                                                SessionModel.Instance.ChooseArticleModel.Case.KFaktor,
                                                                                                SessionModel.Instance.ParameterModel.MinTempOut,
                                                                                                SessionModel.Instance.ParameterModel.MaxTempOut,
                                                                                                SessionModel.Instance.PowerDissipationModel.Power) + " W";
            switch (deviceType) {
                case TYPE.TYPE_FAN:
                    _lbl_LineHeader.Text = AppResources.DEVSELECTION_TEXT_1_FAN;
                    break;
                case TYPE.TYPE_AWCHANGER:
                    _lbl_LineHeader.Text = AppResources.DEVSELECTION_TEXT_1_AWCHANGER;
                    break;
                case TYPE.TYPE_HEATING:
                    _lbl_LineHeader.Text = AppResources.DEVSELECTION_TEXT_1_HEATING;
                    break;
            }


            _dropdownDevice.Popup = new PopupCoolingDevice();
            _dropdownDevice.ListView.ItemTemplate = itemTemplate;

            _pageHeader.NavPage = navPage;


            // A side with no articles gets the deactivated style and cannot be tapped, so its
            // click handler is not reached from the UI.
            if (SessionModel.Instance.DeviceModel.L_ArtModelWall.Count == 0) {
                _dropdownDevice.ButtonWall.Style = (Style) App.Current.Resources["toggleButtonStyleDeactivated"];
                _dropdownDevice.ButtonWall.IsEnabled = false;
            }

            if (SessionModel.Instance.DeviceModel.L_ArtModelRoof.Count == 0) {
                _dropdownDevice.ButtonRoof.Style = (Style) App.Current.Resources["toggleButtonStyleDeactivated"];
                _dropdownDevice.ButtonRoof.IsEnabled = false;
            }


            // Both lists are handed over; which one l_Article yields is chosen by the view model's
            // Sort, which is set before l_Article is read here and in both toggle handlers.
            BindingContext = new Page4_X_1ViewModel (SessionModel.Instance.DeviceModel.L_ArtModelWall,
                                                     SessionModel.Instance.DeviceModel.L_ArtModelRoof);

            if (BindingContext != null) {

                // The list shows this collection itself, so the later Add, Move and Clear calls
                // appear in the dropdown through ObservableCollection change events without
                // resetting ItemsSource.
                _dropdownDevice.ListView.ItemsSource = CoolingDeviceListViewCellModelCollection;

                (BindingContext as Page4_X_1ViewModel).Sort = SessionModel.Instance.DeviceModel.L_ArtModelWall.Count == 0 ? Page4_X_1ViewModel.EnmSortCondition.Roof : Page4_X_1ViewModel.EnmSortCondition.Wall;

                foreach (var item in (BindingContext as Page4_X_1ViewModel).l_Article) {

                    CoolingDeviceListViewCellModelCollection.Add(
                        new CoolingDeviceListViewCellModel() {
                            ArticleModelPHP = item,
                            ArticleId = item.getArtNr(),
                            DisplayName = item.ToString(),
                            Power = item.getPower()
                        });
                }

                // Subscribed once, here; the toggle handlers only refill the collection.
                _dropdownDevice.ListView.ItemSelected += ListView_ItemSelected;
                _dropdownDevice.ListView.SeparatorVisibility = SeparatorVisibility.None;

                // Ascending by power, so the weakest device comes first and becomes the default.
                // Example: rows added with powers 500, 200, 350 end as 200, 350, 500.
                CoolingDeviceListViewCellModelCollection.Sort(i => i.ArticleModelPHP.getPower());

                _dropdownDevice.ButtonRoof.Clicked += BtnSortRoof_Clicked;
                _dropdownDevice.ButtonWall.Clicked += BtnSortWall_Clicked;

                // With no rows FirstOrDefault gives null and reading DisplayName throws; the catch
                // swallows it, so the label and both session fields stay as they were.
                try {
                    _dropdownDevice.LblText.Text = CoolingDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;

                    SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                    SessionModel.Instance.DeviceModel.Article = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;

                }
                catch (Exception) {
                }

            }
        }

        SortableObservableCollection<CoolingDeviceListViewCellModel> CoolingDeviceListViewCellModelCollection = new SortableObservableCollection<CoolingDeviceListViewCellModel> ();

        /// <summary>
        /// Sorts in place with Move, so a bound list receives one move per item instead of a reset.
        /// </summary>
        public class SortableObservableCollection<T> : ObservableCollection<T> {
            public void Sort<TKey>(Func<T, TKey> keySelector)
            {
                InternalSort(Items.OrderBy(keySelector));
            }

            public void Sort<TKey>(Func<T, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer)
            {
                InternalSort(Items.OrderBy(keySelector, comparer));
            }

            private void InternalSort(System.Collections.Generic.IEnumerable<T> sortedItems)
            {
                // The sorted order is fixed in a list before any Move, because each Move
                // rearranges Items, which OrderBy reads from.
                var sortedItemsList = sortedItems.ToList();

                foreach (var item in sortedItemsList)
                {
                    // Each step puts the i-th sorted item at index i. Example: [C500, A200, B350]
                    // sorted to [A, B, C]: A moves 1→0 giving [A, C, B], B moves 2→1 giving [A, B,
                    // C], C moves 2→2 and nothing changes. Items already placed sit before the
                    // target index, so later moves do not shift them.
                    Move(IndexOf(item), sortedItemsList.IndexOf(item));
                }
            }
        }

        /// <summary>
        /// The picked row becomes the session's choice in both fields, the second copied from the
        /// first, and then the top popup (the dropdown) is closed; the pop is not awaited.
        /// </summary>
        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            _dropdownDevice.LblText.Text = ((CoolingDeviceListViewCellModel)((ListView)sender).SelectedItem).DisplayName;

            SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = ((CoolingDeviceListViewCellModel)((ListView)sender).SelectedItem).ArticleModelPHP;
            SessionModel.Instance.DeviceModel.Article = SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP;


            Navigation.PopPopupAsync(true);
        }

        /// <summary>
        /// Rebuilds the rows for the roof side: clears them, marks Roof active and Wall normal,
        /// sets Sort before reading l_Article, then applies the same power sort and default as the
        /// constructor. If the side has no articles the list ends empty and the null row throws
        /// inside the try, so the label and the previous session choice are kept.
        /// </summary>
        void BtnSortRoof_Clicked (object sender, EventArgs e)
        {
            try {
                CoolingDeviceListViewCellModelCollection.Clear();

                _dropdownDevice.ButtonRoof.Style = (Style)App.Current.Resources["toggleButtonStyleActive"];
                _dropdownDevice.ButtonWall.Style = (Style)App.Current.Resources["toggleButtonStyle"];
                (BindingContext as Page4_X_1ViewModel).Sort = Page4_X_1ViewModel.EnmSortCondition.Roof;

                foreach (var item in (BindingContext as Page4_X_1ViewModel).l_Article) {

                    CoolingDeviceListViewCellModelCollection.Add(
                        new CoolingDeviceListViewCellModel() {
                            ArticleModelPHP = item,
                            ArticleId = item.getArtNr(),
                            DisplayName = item.ToString(),
                            Power = item.getPower()
                        });
                }

                CoolingDeviceListViewCellModelCollection.Sort(i => i.ArticleModelPHP.getPower());

                _dropdownDevice.LblText.Text = CoolingDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;
                SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                SessionModel.Instance.DeviceModel.Article = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;

            } catch (Exception) {
            }

        }

        /// <summary>
        /// Mirror of the roof handler with the two toggle styles swapped and Sort set to Wall.
        /// </summary>
        void BtnSortWall_Clicked (object sender, EventArgs e)
        {

            try {
                CoolingDeviceListViewCellModelCollection.Clear();

                _dropdownDevice.ButtonRoof.Style = (Style)App.Current.Resources["toggleButtonStyle"];
                _dropdownDevice.ButtonWall.Style = (Style)App.Current.Resources["toggleButtonStyleActive"];

                (BindingContext as Page4_X_1ViewModel).Sort = Page4_X_1ViewModel.EnmSortCondition.Wall;

                foreach (var item in (BindingContext as Page4_X_1ViewModel).l_Article) {
                    CoolingDeviceListViewCellModelCollection.Add(
                        new CoolingDeviceListViewCellModel() {
                            ArticleModelPHP = item,
                            ArticleId = item.getArtNr(),
                            DisplayName = item.ToString(),
                            Power = item.getPower()
                        });
                }


                CoolingDeviceListViewCellModelCollection.Sort(i => i.ArticleModelPHP.getPower());

                _dropdownDevice.LblText.Text = CoolingDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;
                SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                SessionModel.Instance.DeviceModel.Article = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;

            } catch (Exception) {
            }
        }

        /// <summary>
        /// Opens Page5Recommendation on the same NavigationPage with its navigation bar hidden; the
        /// push is not awaited, and the chosen article reaches the next page only through
        /// SessionModel.
        /// </summary>
        void buttonNextClicked (object sender, EventArgs e)
        {
            var pageAhead = new Page5Recommendation(_NavPage);

            NavigationPage.SetHasNavigationBar(pageAhead,false);

            Navigation.PushAsync(pageAhead);


        }

        public void setAnimation()
        {
        }

        public void Dispose()
        {
        }
    }
}
