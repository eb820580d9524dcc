/*
 * Builds the cooling-device selection step. The header shows the chosen case and a computed
 * cooling power. A dropdown lists wall or roof devices from the session, and the device the user
 * picks is written back into the session. The constructor reads SessionModel, creates a
 * CoolingDeviceViewModel and copies its l_Article list into a local sortable collection that the
 * dropdown's ListView binds to. The roof and wall buttons rebuild that collection, sort it by
 * power and preselect the first entry, and choosing a row overrides that choice.
 * CoolingDeviceModel.ArticleModelPHP and DeviceModel.Article are always set to the same article,
 * and Next opens Page5Recommendation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using AlvaLor.PrilatixLogic;
using AlvaLor.Logic.SessionModel;
using Rg.Plugins.Popup.Extensions;
using AlvaLor.Helper;
using AlvaLor.ListViewModels;
using AlvaLor.ViewModel.Page4_1CoolingDevice;
using AlvaLor.Logic.Calculator;
using AlvaLor.Interfaces;

namespace AlvaLor
{
	public partial class Page4_1_CoolingDevice: ContentPage, IContentPageExtension, IDisposable
	{
        /// <summary>
        /// Kept so the header and the next page can be given the same NavigationPage this page was
        /// created with.
        /// </summary>
        private NavigationPage _NavPage;
        public NavigationPage NavPage
        {
            get { return _NavPage; }
        }

        /// <summary>
        /// ObservableCollection that reorders its own items with Move calls, so a bound ListView
        /// keeps the same collection instance and gets move notifications instead of a new source.
        /// </summary>
        public class SortableObservableCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
        {
            public void Sort<TKey>(Func<T, TKey> keySelector)
            {
                InternalSort(Items.OrderBy(keySelector));
            }

            public void Sort<TKey>(Func<T, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer)
            {
                InternalSort(Items.OrderBy(keySelector, comparer));
            }

            private void InternalSort(IEnumerable<T> sortedItems)
            {
                // The ordering is turned into a list so it can be enumerated and searched by index
                // while Move rearranges Items underneath it.
                var sortedItemsList = sortedItems.ToList();

                foreach (var item in sortedItemsList)
                {
                    // Items are placed front to back, and every earlier slot is already final when
                    // an item is moved. Example: powers [5, 2, 9] sort to [2, 5, 9]. Item 2 moves
                    // from index 1 to 0, giving [2, 5, 9]. Then 5 and 9 already sit at indices 1
                    // and 2.
                    Move(IndexOf(item), sortedItemsList.IndexOf(item));
                }
            }
        }

        /// <summary>
        /// One instance serves as ItemsSource for the whole page life; the button handlers clear
        /// and refill it rather than replacing it.
        /// </summary>
        private SortableObservableCollection<CoolingDeviceListViewCellModel> CoolingDeviceListViewCellModelCollection =
            new SortableObservableCollection<CoolingDeviceListViewCellModel>();

        public Page4_1_CoolingDevice (NavigationPage navPage)
        {
            _NavPage = navPage;
            setAnimation();
            InitializeComponent ();

            _infoButton.Popup = new PopupOpenURL("www.thermvendor.example");

            // Rows reuse the cell type from Page3_2_ChooseArticle, binding its DisplayName and
            // CaseId to the same-named properties of each row model.
            DataTemplate dataTemplate = new DataTemplate(typeof(Page3_2_ChooseArticle.CustomCell));
            dataTemplate.SetBinding(Page3_2_ChooseArticle.CustomCell.DisplayNameProperty, "DisplayName");
            dataTemplate.SetBinding(Page3_2_ChooseArticle.CustomCell.CaseIdProperty, "CaseId");

            //Choosed Case
            if (SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe == "SO")
                _lbl_TopSubheader.Text = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + AppResources.CUSTOM_SIZED; 
            else
                _lbl_TopSubheader.Text = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + SessionModel.Instance.ChooseArticleModel.Case._id.Insert(4, ".");

            // Label 2 - Text and Number
            _lbl_TopSecondSubheader.Text = string.Format(AppResources.DEVSELECTION_TEXT_2,
                Calculator.Instance.CalculateCoolingPower(
                    SessionModel.Instance.PositionModel.Index,
                    SessionModel.Instance.ChooseArticleModel.Case.Breite,
                    SessionModel.Instance.ChooseArticleModel.Case.Hoehe,
                    SessionModel.Instance.ChooseArticleModel.Case.Tiefe,
                    SessionModel.Instance.ChooseArticleModel.Case.KFaktor,
                    SessionModel.Instance.ParameterModel.MinTempOut,
                    SessionModel.Instance.ParameterModel.MaxTempOut,
                    SessionModel.Instance.PowerDissipationModel.Power).ToString());

            // Dropdown
            _dropdownCoolingDevice.Popup = new PopupCoolingDevice();
            _dropdownCoolingDevice.ListView.ItemTemplate = dataTemplate;

            _pageHeader.NavPage = navPage;

            // A mount type with no articles gets a deactivated style and a disabled button, so the
            // user cannot switch to an empty list.
            if (SessionModel.Instance.DeviceModel.L_ArtModelWall.Count == 0)
            {
                _dropdownCoolingDevice.ButtonWall.Style = (Style)Xamarin.Forms.Application.Current.Resources["toggleButtonStyleDeactivated"];
                _dropdownCoolingDevice.ButtonWall.IsEnabled = false;
            }

            if (SessionModel.Instance.DeviceModel.L_ArtModelRoof.Count == 0)
            {
                _dropdownCoolingDevice.ButtonRoof.Style = (Style)Xamarin.Forms.Application.Current.Resources["toggleButtonStyleDeactivated"];
                _dropdownCoolingDevice.ButtonRoof.IsEnabled = false;
            }

            // The view model receives both the wall and the roof lists; l_Article is read from it
            // after Sort is chosen.
            BindingContext = new CoolingDeviceViewModel(SessionModel.Instance.DeviceModel.L_ArtModelWall, SessionModel.Instance.DeviceModel.L_ArtModelRoof);

            if (BindingContext != null)
            {
                // ItemsSource is attached before the collection is filled, so the ListView follows
                // every Add below.
                _dropdownCoolingDevice.ListView.ItemsSource = CoolingDeviceListViewCellModelCollection;

                (BindingContext as CoolingDeviceViewModel).Sort = SessionModel.Instance.DeviceModel.L_ArtModelWall.Count == 0 ? CoolingDeviceViewModel.EnmSortCondition.Roof : CoolingDeviceViewModel.EnmSortCondition.Wall;

                // Sort was just set to Wall, or to Roof when there are no wall articles, and the
                // rows are built from whatever l_Article yields under that choice.
                foreach (var item in (BindingContext as CoolingDeviceViewModel).l_Article)
                {
                    CoolingDeviceListViewCellModelCollection.Add(new CoolingDeviceListViewCellModel()
                    {
                        ArticleModelPHP = item,
                        ArticleId = item.getArtNr(),
                        DisplayName = item.ToString(),
                        Power = item.getPower()
                    });
                }

                // Handlers are attached once here and never detached.
                _dropdownCoolingDevice.ListView.ItemSelected += ListView_ItemSelected;
                _dropdownCoolingDevice.ListView.SeparatorVisibility = SeparatorVisibility.None;
                // Ascending by getPower, the same value stored in Power; OrderBy is stable, so
                // equal powers keep their l_Article order.
                CoolingDeviceListViewCellModelCollection.Sort<double>(i => i.ArticleModelPHP.getPower());

                _dropdownCoolingDevice.ButtonRoof.Clicked += BtnSortRoof_Clicked;
                _dropdownCoolingDevice.ButtonWall.Clicked += BtnSortWall_Clicked;

                try
                {
                    // After sorting, the first entry is the lowest-power device and becomes the
                    // default. With an empty list, FirstOrDefault returns null and the property
                    // access throws. The empty catch then leaves the label and both session fields
                    // as they were.
                    _dropdownCoolingDevice.LblText.Text = CoolingDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;

                    SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                    SessionModel.Instance.DeviceModel.Article = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The sender is cast to ListView and its SelectedItem to the row model. The label and both
        /// session article fields are updated from that row.
        /// </summary>
        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            _dropdownCoolingDevice.LblText.Text = ((CoolingDeviceListViewCellModel)((ListView)sender).SelectedItem).DisplayName;
            SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = ((CoolingDeviceListViewCellModel)((ListView)sender).SelectedItem).ArticleModelPHP;
            SessionModel.Instance.DeviceModel.Article = SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP;

            // Closes the topmost popup page; the returned task is not awaited.
            Navigation.PopPopupAsync();
        }

        void BtnSortRoof_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The list is emptied first so rows from the other mount type do not remain.
                CoolingDeviceListViewCellModelCollection.Clear();

                // Roof gets the active style and wall the normal one; BtnSortWall_Clicked mirrors
                // this.
                _dropdownCoolingDevice.ButtonRoof.Style = (Style)Xamarin.Forms.Application.Current.Resources["toggleButtonStyleActive"];
                _dropdownCoolingDevice.ButtonWall.Style = (Style)Xamarin.Forms.Application.Current.Resources["toggleButtonStyle"];

                (BindingContext as CoolingDeviceViewModel).Sort = CoolingDeviceViewModel.EnmSortCondition.Roof;

                foreach (var item in (BindingContext as CoolingDeviceViewModel).l_Article)
                {
                    CoolingDeviceListViewCellModelCollection.Add(new CoolingDeviceListViewCellModel()
                    {
                        ArticleModelPHP = item,
                        ArticleId = item.getArtNr(),
                        DisplayName = item.ToString(),
                        Power = item.getPower()
                    });
                }

                // Same power ordering as in the constructor, so the default below is again the
                // lowest-power roof device.
                CoolingDeviceListViewCellModelCollection.Sort<double>(i => i.ArticleModelPHP.getPower());

                // An empty roof list throws here and is swallowed, leaving the label and session
                // selection from before the click.
                _dropdownCoolingDevice.LblText.Text = CoolingDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;
                SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                SessionModel.Instance.DeviceModel.Article = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
            }
            catch (Exception)
            {
            }
        }

        void BtnSortWall_Clicked(object sender, EventArgs e)
        {
            try
            {
                CoolingDeviceListViewCellModelCollection.Clear();

                // Mirror of the roof handler: wall becomes active, its articles are reloaded and
                // sorted, and the weakest one is preselected.
                _dropdownCoolingDevice.ButtonRoof.Style = (Style)Xamarin.Forms.Application.Current.Resources["toggleButtonStyle"];
                _dropdownCoolingDevice.ButtonWall.Style = (Style)Xamarin.Forms.Application.Current.Resources["toggleButtonStyleActive"];

                (BindingContext as CoolingDeviceViewModel).Sort = CoolingDeviceViewModel.EnmSortCondition.Wall;

                foreach (var item in (BindingContext as CoolingDeviceViewModel).l_Article)
                {
                    CoolingDeviceListViewCellModelCollection.Add(new CoolingDeviceListViewCellModel()
                    {
                        ArticleModelPHP = item,
                        ArticleId = item.getArtNr(),
                        DisplayName = item.ToString(),
                        Power = item.getPower()
                    });
                }

                CoolingDeviceListViewCellModelCollection.Sort<double>(i => i.ArticleModelPHP.getPower());

                // Same default-selection step as for roof: first entry after sorting, or unchanged
                // state if the list is empty.
                _dropdownCoolingDevice.LblText.Text = CoolingDeviceListViewCellModelCollection.FirstOrDefault().DisplayName;
                SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
                SessionModel.Instance.DeviceModel.Article = CoolingDeviceListViewCellModelCollection.FirstOrDefault().ArticleModelPHP;
            }
            catch (Exception)
            {
            }
        }
            
        void buttonNextClicked (object sender, EventArgs e)
        {
            // The next page gets the stored NavigationPage and is pushed without a navigation bar;
            // PushAsync is not awaited.
            Page5Recommendation page5Rec = new Page5Recommendation(_NavPage);
            NavigationPage.SetHasNavigationBar(page5Rec, false);
            Navigation.PushAsync(page5Rec);
        }

        /// <summary>
        /// Called before InitializeComponent in the constructor; its body is empty, so it has no
        /// effect.
        /// </summary>
        public void setAnimation()
        {
        }

        /// <summary>
        /// Empty body: the handlers attached in the constructor stay subscribed after Dispose.
        /// </summary>
        public void Dispose()
        {
        }
	}
}
