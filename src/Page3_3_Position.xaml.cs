/*
 * Shows a dropdown of positions, each row with an image and a name, plus an image view and label
 * for the current choice. The constructor builds a PositionViewModel, copies its l_Positions
 * entries into an observable collection used as the dropdown's list source, and shows the first
 * entry. Picking a row writes its id and name into the SessionModel singleton, updates the label
 * and image, and closes the top popup. The next button pushes the power dissipation page with the
 * same navigation page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;
using AlvaLor.Interfaces;
using AlvaLor.ListViewModels;
using System.ComponentModel;
using Xamarin.Forms.Xaml;
using AlvaLor.Logic.SessionModel;
using AlvaLor.ViewModel.Page3_3PositionViewModel;

namespace AlvaLor
{
	public partial class Page3_3_Position : ContentPage, IContentPageExtension, IDisposable
	{
		private NavigationPage _NavPage;
		private bool disposedValue;
		/// <summary>
		/// Item source of the dropdown list; filled once in the constructor with new copies of the
		/// view model's entries, not the entries themselves.
		/// </summary>
		private SortableObservableCollection<PositionListViewCellModel> PositionListViewCellModelCollection = new SortableObservableCollection<PositionListViewCellModel>();

		public NavigationPage NavPage
		{
			get { return _NavPage; }
		}

		public class SortableObservableCollection<T> : ObservableCollection<T>
		{
			public void Sort<TKey>(Func<T, TKey> keySelector)
			{
				InternalSort(Items.OrderBy(keySelector));
			}

			public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
			{
				InternalSort(Items.OrderBy(keySelector, comparer));
			}

			/// <summary>
			/// Moves each item from its current index to its index in the sorted list, in sorted
			/// order, so the list changes by Move events instead of a reset. Example: [C,A,B]
			/// becomes [A,C,B] after A moves from 1 to 0, then [A,B,C] after B moves from 2 to 1,
			/// and C is already at 2.
			/// </summary>
			private void InternalSort(IEnumerable<T> sortedItems)
			{
				var sortedItemsList = sortedItems.ToList();

				foreach (var item in sortedItemsList)
				{
					Move(IndexOf(item), sortedItemsList.IndexOf(item));
				}
			}
		}

		public class PositionCustomCell : ViewCell
		{
			private Label left;
			private Image image;

			/// <summary>
			/// Each default value is the property's own name as a string, with two-way binding as
			/// the default mode.
			/// </summary>
			public static readonly BindableProperty DisplayNameProperty = BindableProperty.Create(nameof(DisplayName), typeof(string), typeof(PositionCustomCell), "DisplayName", BindingMode.TwoWay, null);
			public static readonly BindableProperty PositionIdProperty = BindableProperty.Create(nameof(PositionId), typeof(string), typeof(PositionCustomCell), "PositionId", BindingMode.TwoWay, null);
			public static readonly BindableProperty ImagePathProperty = BindableProperty.Create(nameof(ImagePath), typeof(string), typeof(PositionCustomCell), "ImagePath", BindingMode.TwoWay, null);

			public string ImagePath
			{
				get { return (string)GetValue(ImagePathProperty); }
				set { SetValue(ImagePathProperty, value); }
			}

			public string DisplayName
			{
				get { return (string)GetValue(DisplayNameProperty); }
				set { SetValue(DisplayNameProperty, value); }
			}

			public string PositionId
			{
				get { return (string)GetValue(PositionIdProperty); }
				set { SetValue(PositionIdProperty, value); }
			}

			public PositionCustomCell()
			{
				StackLayout view = new StackLayout();
				Grid gridData = new Grid
				{
					RowDefinitions = {
						new RowDefinition { Height = GridLength.Auto },
					},
					ColumnDefinitions = {
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) }
					},
					ColumnSpacing = 15
				};

				if (object.Equals(left, null))
				{
					left = new Label();
				}

				if (object.Equals(image, null))
				{
					image = new Image();
				}

				view.BackgroundColor = Xamarin.Forms.Color.FromHex("#000");

				image.HeightRequest = 40;
				image.HorizontalOptions = LayoutOptions.Start;

				left.TextColor = Xamarin.Forms.Color.FromHex("#fff");
				left.HorizontalOptions = LayoutOptions.Start;
				left.VerticalOptions = LayoutOptions.Center;
				left.HorizontalTextAlignment = TextAlignment.Start;
				// The application resources must contain a style under this key.
				left.Style = (Style)Xamarin.Forms.Application.Current.Resources["labelDropdownStyle"];

				gridData.Children.Add(image, 0, 0);
				gridData.Children.Add(left, 1, 0);

				view.Children.Add(gridData);

				View = view;
			}

			/// <summary>
			/// The label text and image source are set from the cell's bound properties when the
			/// context changes, rather than by bindings of their own.
			/// </summary>
			protected override void OnBindingContextChanged()
			{
				base.OnBindingContextChanged();

				if (BindingContext != null)
				{
					left.Text = DisplayName;
					image.Source = ImagePath;
				}
			}
		}

		public Page3_3_Position(NavigationPage navPage)
		{
			setAnimation();

			InitializeComponent();

			_pageHeader.NavPage = navPage;
			_NavPage = navPage;

			this.BindingContext = new PositionViewModel();

			_dropdownPositionWithImage.Popup = new PopupImageAndTextDropdown();
			((PopupImageAndTextDropdown)_dropdownPositionWithImage.Popup).LabelTitle.Text = AppResources.CASE_POSITION_TITLE;

			// Each cell property is bound to the model property of the same name, so
			// PositionListViewCellModel must expose DisplayName, PositionId and ImagePath.
			DataTemplate template = new DataTemplate(typeof(PositionCustomCell));
			template.SetBinding(PositionCustomCell.DisplayNameProperty, "DisplayName");
			template.SetBinding(PositionCustomCell.PositionIdProperty, "PositionId");
			template.SetBinding(PositionCustomCell.ImagePathProperty, "ImagePath");
			_dropdownPositionWithImage.ListView.ItemTemplate = template;

			if (this.BindingContext != null)
			{
				_lbl_Case.SetBinding(Label.TextProperty, new Binding("lbl_Text"));
				_dropdownPositionWithImage.ListView.ItemsSource = PositionListViewCellModelCollection;

				foreach (PositionListViewCellModel item in ((PositionViewModel)BindingContext).l_Positions)
				{
					PositionListViewCellModelCollection.Add(
						new PositionListViewCellModel()
						{
							PositionId = item.PositionId,
							ImagePath = item.ImagePath,
							DisplayName = item.DisplayName
						}
					);
				}

				// Requires at least one entry in l_Positions; index 0 fails on an empty list.
				_imgView.Source = ((PositionViewModel)BindingContext).l_Positions[0].ImagePath;
				_dropdownPositionWithImage.LblText.Text = ((PositionViewModel)BindingContext).l_Positions[0].DisplayName;

				// The handler is attached only after this assignment, so setting it does not run
				// ListView_ItemSelected or touch the session.
				_dropdownPositionWithImage.ListView.SelectedItem = 0;
				_dropdownPositionWithImage.ListView.ItemSelected += ListView_ItemSelected;
				_dropdownPositionWithImage.ListView.SeparatorVisibility = SeparatorVisibility.None;
			}
		}

		private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Items come from PositionListViewCellModelCollection, so the selected item is cast to
			// that type.
			var position = (PositionListViewCellModel)e.SelectedItem;

			// The chosen id and name are stored in the shared session so later pages can read
			// them.
			SessionModel.Instance.PositionModel.Index = position.PositionId;
			SessionModel.Instance.PositionModel.PositionName = position.DisplayName;

			_dropdownPositionWithImage.LblText.Text = position.DisplayName;
			_imgView.Source = position.ImagePath;
			// The pop is started without awaiting it, so the handler returns before the popup
			// closes.
			Navigation.PopPopupAsync(true);
		}

		public void setAnimation()
		{
		}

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

		private async void buttonNextClicked(object sender, EventArgs e)
		{
			// The next page gets the same navigation page and has its navigation bar hidden before
			// it is pushed.
			Page3_4_PowerDissipation page3_4_PowerDissipation = new Page3_4_PowerDissipation(_NavPage);
			NavigationPage.SetHasNavigationBar(page3_4_PowerDissipation, false);
			await Navigation.PushAsync(page3_4_PowerDissipation);
		}

	}
}
