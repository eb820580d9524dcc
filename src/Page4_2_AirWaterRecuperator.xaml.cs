using System;
using System.Collections.Generic;
using System.Linq;
using AlvaLor.Database.ConnectionHandler;
using AlvaLor.Database.Models;
using AlvaLor.Helper;
using AlvaLor.Logic.Page3_2ChooseArticleModel;
using AlvaLor.Logic.SessionModel;
using AlvaLor.PrilatixLogic;
using AlvaLor.ViewModel.Page4_2_AirWaterRecuperatorViewModel;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using AlvaLor.Interfaces;

namespace AlvaLor
{
	/// <summary>
	/// This class is the page class to choose Air Water Recuperator parameters
	/// </summary>
	public partial class Page4_2_AirWaterRecuperator : ContentPage, IContentPageExtension, IDisposable
	{
		#region global variables

		/// <summary>
		/// the current navigation
		/// </summary>
		NavigationPage _NavPage = null;
		public NavigationPage NavPage
		{
			get { return _NavPage; }
		}
		#endregion
		/// <summary>
		/// Initializes a new instance of the <see cref="AlvaLor.Page4_2_AirWaterRecuperator"/> class.
		/// </summary>
		/// <param name="navPage">Nav page.</param>
		public Page4_2_AirWaterRecuperator (NavigationPage navPage)
		{
			setAnimation ();

			InitializeComponent ();

			this._NavPage = navPage;
			this._pageHeader.NavPage = navPage;
			this.BindingContext = new AirWaterRecuperatorViewModel ();

			if (this.BindingContext != null) {
				this._dropdownFlowTemperature.PickerControl.Items.Clear ();

				foreach (var flowTemp in ((this.BindingContext as AirWaterRecuperatorViewModel).L_flowTemp)) {
					this._dropdownFlowTemperature.PickerControl.Items.Add (flowTemp + StringHelper.Instance.GetDegreeExtensionString ());
				}

				this._dropdownFlowTemperature.PickerControl.SetBinding (Picker.SelectedIndexProperty, "FlowTempIndex");

				//set start index
				this._dropdownFlowTemperature.PickerControl.SelectedIndex = 0;

				this._dropdownVolumeFlow.PickerControl.Items.Clear ();

				foreach (var volume in ((this.BindingContext as AirWaterRecuperatorViewModel).L_volume)) {
					this._dropdownVolumeFlow.PickerControl.Items.Add (volume + StringHelper.Instance.GetVolumeExtensionString ());
				}
				this._dropdownVolumeFlow.PickerControl.SetBinding (Picker.SelectedIndexProperty, "VolumeIndex");
				//set start index
				this._dropdownVolumeFlow.PickerControl.SelectedIndex = 1;

				//necessary, because a start index equal to the view model's raises no value changed event, so the shown values are stored here
				SessionModel.Instance.AirWaterRecuperatorModel.Volume = (this.BindingContext as AirWaterRecuperatorViewModel).L_volume[_dropdownVolumeFlow.PickerControl.SelectedIndex];
				SessionModel.Instance.AirWaterRecuperatorModel.FlowTemp = (this.BindingContext as AirWaterRecuperatorViewModel).L_flowTemp[_dropdownFlowTemperature.PickerControl.SelectedIndex];
			}
		}

		/// <summary>
		/// This method reads out all air water heat exchanger devices from the database and filters them
		/// by the currently selected article model, position and minimum cooling power.
		/// </summary>
		/// <returns>The matching devices, grouped by roof and wall mounting.</returns>
		/// <param name="caseObj">Case object.</param>
		/// <param name="position">Position.</param>
		/// <param name="voltage">Voltage.</param>
		/// <param name="frequency">frequency.</param>
		/// <param name="minCoolingPower">Minimum cooling power.</param>
		public static Dictionary<string, List<ArticleModelPHP>> getAllAWChangerDevices (ChooseArticleModel caseObj, int position, 
			int voltage, int frequency, double minCoolingPower)
		{
			//take all air water heat exchangers from database
			List<geraete> dbList = Requests_geraete.Instance.getAWHeatExchangers (
				                      SessionModel.Instance.ParameterModel);

			//filter it corresponding to user selection and cooling power
			return Requests_geraete.Instance.matchCursor (
				dbList,
				TYPE.TYPE_AWCHANGER, caseObj, position, minCoolingPower);
		}

		/// <summary>
		/// This method is called when user click the next button
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Eventargs.</param>
		void buttonNextClicked (object sender, EventArgs e)
		{
			var result = getAllAWChangerDevices (
				             SessionModel.Instance.ChooseArticleModel, SessionModel.Instance.PositionModel.Index, 
				             SessionModel.Instance.ParameterModel.Voltage, SessionModel.Instance.ParameterModel.Frequence, 
				             double.Parse (SessionModel.Instance.PowerDissipationModel.Power));

			SessionModel.Instance.DeviceModel.L_ArtModelRoof = result.FirstOrDefault (f => f.Key == "resultRoof").Value;
			SessionModel.Instance.DeviceModel.L_ArtModelWall = result.FirstOrDefault (f => f.Key == "resultWall").Value;
			 
			if (SessionModel.Instance.DeviceModel.L_ArtModelRoof.Count () != 0 || SessionModel.Instance.DeviceModel.L_ArtModelWall.Count != 0) {
				var page4_x = new Page4_X_1 (_NavPage, TYPE.TYPE_AWCHANGER);
				Xamarin.Forms.NavigationPage.SetHasNavigationBar (page4_x, false);

				NavPage.PushAsync (page4_x);
			} else {
				//open error popup
				Navigation.PushPopupAsync (new PopupTextOnly (AppResources.ERROR_NO_CHANGER_AVAILABLE, AppResources.ERROR_TITLE), true);
			}
		}

		#region implemented abstract members of IContentPageExtension

		public void Dispose ()
		{

		}

		public void setAnimation ()
		{
			//nothing to implement here
		}
		#endregion

	}
}
