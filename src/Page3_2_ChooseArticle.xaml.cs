/*
 * Lets the user pick an article (a casing entry) from a sortable dropdown popup and stores the
 * pick in the shared SessionModel singleton. The constructor builds a casing view model only to
 * get its casing list. It picks the entry at the session's casing index, wraps it in
 * ChooseArticleViewModel, and copies that model's grouped cases into an observable collection
 * bound to the dropdown list. Choosing a list item, or pressing one of the width, height and depth
 * sort buttons, updates the dropdown label and SessionModel.Instance.ChooseArticleModel.Case. The
 * next button pushes the position page onto the same navigation page, and Dispose detaches the
 * sort handlers.
 */
using AlvaLor.Database.ConnectionHandler;
using AlvaLor.Database.Models;
using AlvaLor.Helper;
using AlvaLor.Interfaces;
using AlvaLor.ListViewModels;
using AlvaLor.ViewModel.Page3_2ChooseArticleViewModel;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page3_2_ChooseArticle : ContentPage, IContentPageExtension, IDisposable
    {
        NavigationPage _NavPage;

        public NavigationPage NavPage => _NavPage;

        /// <summary>
        /// Items source of the dropdown list. Sorting reorders this same instance in place, so the
        /// list view gets move notifications instead of a new source.
        /// </summary>
        private SortableObservableCollection<CaseListViewCellModel> CaseListViewCellModelCollection = new SortableObservableCollection<CaseListViewCellModel>();

        public Page3_2_ChooseArticle(NavigationPage navPage)
        {
            _NavPage = navPage;

            setAnimation();

            InitializeComponent();

            _dropdownSortableArticle.Popup = new PopupSortableDropdown();

            // Builds a CustomCell for each row of the dropdown list, and each cell sets its view
            // background to black when tapped.
            DataTemplate itemTemplate = new DataTemplate(() =>
            {
                CustomCell cell = new CustomCell();
                cell.Tapped += (sender, args) => { cell.View.BackgroundColor = Color.Black; };
                return cell;
            });

            // Binds each cell's bindable properties to the DisplayName and CaseId of its
            // CaseListViewCellModel; the cell copies DisplayName into its label in
            // OnBindingContextChanged.
            itemTemplate.SetBinding(CustomCell.DisplayNameProperty, "DisplayName");
            itemTemplate.SetBinding(CustomCell.CaseIdProperty, "CaseId");
             _dropdownSortableArticle.ListView.ItemTemplate = itemTemplate;

            /*
             * Da die unterschiedlichen Gehäuse die gleichen Artikelnummer haben sollen
             * load page3_casing (soll nicht geöffnet werden) nur um die distinctDB zu ziehen
             */
            ViewModel.Page3CasingViewModel.CasingViewModel casingVM = new ViewModel.Page3CasingViewModel.CasingViewModel(null);

            _pageHeader.NavPage = navPage;
            // The session's casing index must be valid for casingVM.l_Gehaeuse, because this line
            // sits outside the try block below.
            BindingContext = new ChooseArticleViewModel(casingVM.l_Gehaeuse[Logic.SessionModel.SessionModel.Instance.CasingModel.Index]);

            if (BindingContext != null)
            {
                _lbl_Case.SetBinding(Label.TextProperty, "lbl_Text");
                _dropdownSortableArticle.ListView.ItemsSource = CaseListViewCellModelCollection;

                // Turns each grouped case into a row model: the id for the later lookup, the case
                // itself for sorting, and a display string from StringHelper.
                foreach (var item in (BindingContext as ChooseArticleViewModel).l_GroupedCases)
                {
                    CaseListViewCellModelCollection.Add(new CaseListViewCellModel()
                    {
                        CaseId = item._id,
                        Case = item,
                        DisplayName = StringHelper.Instance.GetArticleItemStringFromgehaeuse(item)
                    });
                }

                _dropdownSortableArticle.ListView.ItemSelected += ListView_ItemSelected;
                _dropdownSortableArticle.ListView.SeparatorVisibility = SeparatorVisibility.None;

                _dropdownSortableArticle.BtnSortDepth.Clicked += BtnSortDepth_Clicked;
                _dropdownSortableArticle.BtnSortHeight.Clicked += BtnSortHeight_Clicked;
                _dropdownSortableArticle.BtnSortWidth.Clicked += BtnSortWidth_Clicked;

                try
                {
                    // Preselects the first entry. On an empty collection FirstOrDefault returns
                    // null, so reading DisplayName throws and the empty catch leaves the label and
                    // the session case unchanged.
                    _dropdownSortableArticle.LblText.Text = CaseListViewCellModelCollection.FirstOrDefault().DisplayName;
                    Logic.SessionModel.SessionModel.Instance.ChooseArticleModel.Case = CaseListViewCellModelCollection.FirstOrDefault().Case;
                }
                catch (Exception)
                {

                }
            }
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            _dropdownSortableArticle.LblText.Text = (((ListView)sender).SelectedItem as CaseListViewCellModel).DisplayName;
            // The session case is fetched again by id through Requests_gehaeuse rather than taken
            // from the row's Case property, and then the popup is closed.
            Logic.SessionModel.SessionModel.Instance.ChooseArticleModel.Case = Requests_gehaeuse.Instance.GetItemById((((ListView)sender).SelectedItem as CaseListViewCellModel).CaseId);
            Navigation.PopPopupAsync();
        }

        /// <summary>
        /// Marks the width button active and the other two inactive, then sorts ascending by
        /// Breite. The first entry becomes the selection, so widths 300, 200 and 400 reorder to
        /// 200, 300 and 400 and the 200 case is stored. Any exception, including a missing style
        /// key or an empty list, is swallowed.
        /// </summary>
        private void BtnSortWidth_Clicked(object sender, EventArgs e)
        {
            try
            {
                _dropdownSortableArticle.BtnSortWidth.Style = (Style)Application.Current.Resources["toggleButtonStyleActive"];

                _dropdownSortableArticle.BtnSortDepth.Style = (Style)Application.Current.Resources["toggleButtonStyle"];
                _dropdownSortableArticle.BtnSortHeight.Style = (Style)Application.Current.Resources["toggleButtonStyle"];

                CaseListViewCellModelCollection.Sort<double>(i => i.Case.Breite);
                _dropdownSortableArticle.LblText.Text = CaseListViewCellModelCollection.FirstOrDefault().DisplayName;
                Logic.SessionModel.SessionModel.Instance.ChooseArticleModel.Case = CaseListViewCellModelCollection.FirstOrDefault().Case;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as the width sort, but it keys on Hoehe and marks the height button active.
        /// </summary>
        private void BtnSortHeight_Clicked(object sender, EventArgs e)
        {
            try
            {
                _dropdownSortableArticle.BtnSortWidth.Style = (Style)Application.Current.Resources["toggleButtonStyle"];

                _dropdownSortableArticle.BtnSortDepth.Style = (Style)Application.Current.Resources["toggleButtonStyle"];
                _dropdownSortableArticle.BtnSortHeight.Style = (Style)Application.Current.Resources["toggleButtonStyleActive"];

                CaseListViewCellModelCollection.Sort<double>(i => i.Case.Hoehe);
                _dropdownSortableArticle.LblText.Text = CaseListViewCellModelCollection.FirstOrDefault().DisplayName;
                Logic.SessionModel.SessionModel.Instance.ChooseArticleModel.Case = CaseListViewCellModelCollection.FirstOrDefault().Case;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as the width sort, but it keys on Tiefe and marks the depth button active.
        /// </summary>
        private void BtnSortDepth_Clicked(object sender, EventArgs e)
        {
            try
            {
                _dropdownSortableArticle.BtnSortWidth.Style = (Style)Application.Current.Resources["toggleButtonStyle"];

                _dropdownSortableArticle.BtnSortDepth.Style = (Style)Application.Current.Resources["toggleButtonStyleActive"];
                _dropdownSortableArticle.BtnSortHeight.Style = (Style)Application.Current.Resources["toggleButtonStyle"];

                CaseListViewCellModelCollection.Sort<double>(i => i.Case.Tiefe);
                _dropdownSortableArticle.LblText.Text = CaseListViewCellModelCollection.FirstOrDefault().DisplayName;
                Logic.SessionModel.SessionModel.Instance.ChooseArticleModel.Case = CaseListViewCellModelCollection.FirstOrDefault().Case;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Passes the same NavigationPage on and hides the navigation bar of the next page before
        /// pushing it.
        /// </summary>
        private async void buttonNextClicked(object sender, EventArgs e)
        {
            Page3_3_Position page3_3_Position = new Page3_3_Position(_NavPage);
            NavigationPage.SetHasNavigationBar(page3_3_Position, false);
            await Navigation.PushAsync(page3_3_Position);
        }

        public void setAnimation()
        {
        }

        /// <summary>
        /// Set only by Dispose(bool).
        /// </summary>
        bool disposedValue = false;

        /// <summary>
        /// ObservableCollection that sorts itself with Move calls, so bound views see each item
        /// being moved rather than the whole list being rebuilt.
        /// </summary>
        public class SortableObservableCollection<T> : ObservableCollection<T>
        {
            /// <summary>
            /// OrderBy is a stable sort, so items with equal keys keep their current relative
            /// order.
            /// </summary>
            public void Sort<TKey>(Func<T, TKey> keySelector)
            {
                InternalSort(this.Items.OrderBy(keySelector));
            }

            public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
            {
                InternalSort(this.Items.OrderBy(keySelector, comparer));
            }

            protected override void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                base.OnPropertyChanged(e);
            }

            /// <summary>
            /// The sorted order is fixed in a list before any Move runs, because the moves change
            /// Items while the loop runs. Moving each item to its target index in sorted order
            /// settles the positions one by one: for [C,A,B], A moves 1 to 0 giving [A,C,B], B
            /// moves 2 to 1 giving [A,B,C], and C stays at 2.
            /// </summary>
            private void InternalSort(IEnumerable<T> sortedItems)
            {
                var sortedItemsList = sortedItems.ToList();

                foreach (var item in sortedItemsList)
                {
                    this.Move(this.IndexOf(item), sortedItemsList.IndexOf(item));
                }
            }
        }

        public class CustomCell : ViewCell
        {
            /// <summary>
            /// Both properties are one-way, and their default values are the property names
            /// themselves.
            /// </summary>
            public static readonly BindableProperty DisplayNameProperty = BindableProperty.Create("DisplayName", typeof(string), typeof(CustomCell), "DisplayName", BindingMode.OneWay);

            public static readonly BindableProperty CaseIdProperty = BindableProperty.Create("CaseId", typeof(string), typeof(CustomCell), "CaseId", BindingMode.OneWay);

            public string DisplayName
            {
                get { return (string)GetValue(DisplayNameProperty); }
                set { SetValue(DisplayNameProperty, value); }
            }

            public string CaseId
            {
                get { return (string)GetValue(CaseIdProperty); }
                set { SetValue(CaseIdProperty, value); }
            }

            /// <summary>
            /// Label that shows DisplayName; each cell creates its own in the constructor.
            /// </summary>
            Label left;

            protected override void OnTapped()
            {
                base.OnTapped();
            }

            /// <summary>
            /// Builds a black, vertically centred outer stack holding a horizontal inner stack that
            /// contains the white label.
            /// </summary>
            public CustomCell()
            {
                StackLayout view = new StackLayout();
                StackLayout containerView = new StackLayout();

                if (object.Equals(left, null))
                {
                    left = new Label();
                }

                view.BackgroundColor = Color.FromHex("#000");

                containerView.Orientation = StackOrientation.Horizontal;

                left.TextColor = Color.FromHex("#fff");

                containerView.VerticalOptions = LayoutOptions.Center;

                view.VerticalOptions = LayoutOptions.Center;

                containerView.Children.Add(left);

                view.Children.Add(containerView);

                View = view;
            }

            protected override void OnBindingContextChanged()
            {
                // The base call runs first so the bindings update DisplayName from the new context
                // before it is read. The label is set only here, so a DisplayName change without a
                // context change does not show.
                base.OnBindingContextChanged();
                if (BindingContext != null)
                {
                    left.Text = DisplayName;
                }
            }

            protected override void OnPropertyChanged(string propertyName = null)
            {
                base.OnPropertyChanged(propertyName);
            }

            protected override void OnPropertyChanging(string propertyName = null)
            {
                base.OnPropertyChanging(propertyName);
            }
        }

        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Only the three sort handlers are detached here; the ItemSelected handler stays attached
        /// to the list view.
        /// </summary>
        public void Dispose()
        {
            _dropdownSortableArticle.BtnSortDepth.Clicked -= BtnSortDepth_Clicked;
            _dropdownSortableArticle.BtnSortHeight.Clicked -= BtnSortHeight_Clicked;
            _dropdownSortableArticle.BtnSortWidth.Clicked -= BtnSortWidth_Clicked;

            Dispose(true);
        }
        #endregion
    }
}
