/*
 * Lets the user choose an altitude from a dropdown filled by the view model, then searches for
 * fans when the next button is pressed. The fan power is computed from the session's parameter
 * model, matching devices are split into roof and wall lists, and both lists are stored in the
 * session device model. If either list has entries, the fan result page is pushed; otherwise an
 * error popup is shown. All state between pages passes through the SessionModel singleton.
 */
using AlvaLor.Database.ConnectionHandler;
using AlvaLor.Database.Models;
using AlvaLor.Interfaces;
using AlvaLor.Logic.Calculator;
using AlvaLor.Logic.SessionModel;
using AlvaLor.PrilatixLogic;
using AlvaLor.ViewModel.Page4_4_FanAltitude;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class Page4_4_FanAltitude : ContentPage, IContentPageExtension, IDisposable
	{
        private NavigationPage _NavPage;
        public NavigationPage NavPage { get { return _NavPage; } }


        #region methods

        public Page4_4_FanAltitude (NavigationPage navPage)
		{
            setAnimation();
            InitializeComponent ();
            _NavPage = navPage;
            _pageHeader.NavPage = navPage;

            BindingContext = new FanAltitudeViewModel();

            if (BindingContext != null) {
                _dropdownAltitude.PickerControl.Items.Clear();
                foreach (string s in (BindingContext as FanAltitudeViewModel).L_Altitude) {
                    _dropdownAltitude.PickerControl.Items.Add(s);
                }

                // Binds the picker's selected index to the view model's Index, so later picks flow
                // to the view model without a handler here.
                _dropdownAltitude.PickerControl.SetBinding(Picker.SelectedIndexProperty, "Index");
                _dropdownAltitude.PickerControl.SelectedIndex = 0;
                // the start index raises no value changed event, so the shown altitude is stored here, shifted by one as the view model does
                SessionModel.Instance.FanAltitudeModel.Index = _dropdownAltitude.PickerControl.SelectedIndex + 1;
            }
        }

        /// <summary>
        /// returns all fans that match the given power
        /// </summary>
        public static Dictionary<string, List<ArticleModelPHP>>
            getAllFanDevices( Logic.Page3_2ChooseArticleModel.ChooseArticleModel caseObj,
                                int position, int voltage, int frequency, int airPowerForFans, double minCoolingPower)
        {
            // Fans are first narrowed by the required air power, then matched against the chosen
            // case, mounting position and minimum cooling power.
            List<geraete> fansForPotential = Requests_geraete.Instance.getFansForPotential(
                SessionModel.Instance.ParameterModel, airPowerForFans);
            
            return Requests_geraete.Instance.matchCursor(
                fansForPotential, TYPE.TYPE_FAN, caseObj, position, minCoolingPower);
        }

        private void buttonNextClicked(object sender, EventArgs e) {

            // The power is computed once as a double and passed twice: truncated to int for the
            // device lookup (for example, 1234.8 becomes 1234) and unchanged as the minimum
            // cooling power.
            double airPowerForFans = Calculator.calculatePowerForFan(SessionModel.Instance.ParameterModel);

            Dictionary<string, List<ArticleModelPHP>> dictFans = getAllFanDevices(SessionModel.Instance.ChooseArticleModel, SessionModel.Instance.PositionModel.Index,
                            SessionModel.Instance.ParameterModel.Voltage, SessionModel.Instance.ParameterModel.Frequence, (int) airPowerForFans, Calculator.calculatePowerForFan(SessionModel.Instance.ParameterModel));


            // Picks the roof and wall result lists from the returned dictionary by their fixed
            // keys.
            SessionModel.Instance.DeviceModel.L_ArtModelRoof = dictFans.FirstOrDefault(f => f.Key == "resultRoof").Value;
            SessionModel.Instance.DeviceModel.L_ArtModelWall = dictFans.FirstOrDefault(f => f.Key == "resultWall").Value;

            // Result
            if (SessionModel.Instance.DeviceModel.L_ArtModelRoof.Count() != 0 || SessionModel.Instance.DeviceModel.L_ArtModelWall.Count != 0) {
                Page4_X_1 nextPage = new Page4_X_1(_NavPage, TYPE.TYPE_FAN);
                // Hides the navigation bar before the push so the next page opens without it.
                NavigationPage.SetHasNavigationBar(nextPage, false);
                NavPage.PushAsync(nextPage);
            }

            // Error case
            else {
				// The second argument turns on the popup's open animation.
				Navigation.PushPopupAsync(new PopupTextOnly(AppResources.ERROR_NO_FAN_AVAILABLE, AppResources.ERROR_TITLE), true);            }
        }

        public void Dispose() {
        }

		public void setAnimation() {
		}

        #endregion
    }
}
