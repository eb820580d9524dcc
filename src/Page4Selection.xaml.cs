/*
 * Offers the user a choice of device category for the case already chosen in the session. The
 * constructor reads temperature limits from the shared SessionModel singleton to decide which
 * category buttons to show, numbers the visible buttons in sequence, attaches click handlers and
 * fills the subheaders. The cooling and air-to-air handlers first query matching devices and store
 * the roof and wall lists in the session's DeviceModel. They then push the detail page, or show an
 * error popup if both lists are empty. The other handlers push their page directly. The session's
 * case, position, parameter and power data must be set before this page is built, since the
 * constructor reads them straight away.
 */
using Plugin.Messaging;
using Rg.Plugins.Popup.Extensions;
using AlvaLor.Database.ConnectionHandler;
using AlvaLor.Database.Models;
using AlvaLor.Helper;
using AlvaLor.Interfaces;
using AlvaLor.Logic.Calculator;
using AlvaLor.Logic.Page3_2ChooseArticleModel;
using AlvaLor.Logic.SessionModel;
using AlvaLor.PrilatixLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;


namespace AlvaLor
{
    public partial class Page4Selection : ContentPage, IContentPageExtension, IDisposable
    {

        /// <summary>
        /// Set once in the constructor. Every category handler pushes its next page onto this
        /// navigation page.
        /// </summary>
        NavigationPage _NavPage = null;

        public NavigationPage NavPage
        {
            get
            {
                return _NavPage;
            }
        }

        /// <summary>
        /// Hides cooling only when the maximum outside temperature is strictly above 55, so 56
        /// hides the button and 55 keeps it.
        /// </summary>
        public bool HideButtonCooling()
        {
            if (SessionModel.Instance.ParameterModel.MaxTempOut > 55)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when the maximum outside temperature is at least the minimum, for example Min 20
        /// and Max 35. The same result controls both the fan button and the air-to-air button.
        /// </summary>
        public bool HideButtonAAChangerAndFan()
        {
            if (SessionModel.Instance.ParameterModel.MaxTempOut >= SessionModel.Instance.ParameterModel.MinTempOut)
            {
                return true;
            }

            return false;
        }

        public Page4Selection(NavigationPage navPage)
        {
            setAnimation();

            InitializeComponent();

            _pageHeader.NavPage = navPage;

            this._NavPage = navPage;

            // Running number written into each shown button's text, so visible buttons are
            // numbered without gaps. If fan and air heat are hidden and cooling is shown, cooling
            // gets 1, water 2 and heating 3.
            int id = 1;
            if (HideButtonAAChangerAndFan())
            {
                _buttonFan.IsVisible = false;
            }

            else
            {
                _buttonFan.IsVisible = true;
                // The button text acts as a format string with a {0} placeholder. A hidden button
                // is never formatted and keeps its raw text.
                _buttonFan.Text = string.Format(_buttonFan.Text, id);
                id++;
            }

            if (HideButtonAAChangerAndFan())
            {
                _buttonAirHeat.IsVisible = false;
            }

            else
            {
                _buttonAirHeat.IsVisible = true;
                _buttonAirHeat.Text = string.Format(_buttonAirHeat.Text, id);
                id++;
            }

            if (HideButtonCooling())
            {
                _buttonCooling.IsVisible = false;
            }

            else
            {
                
                _buttonCooling.Text = string.Format(_buttonCooling.Text, id);
                id++;
                _buttonCooling.IsVisible = true;
            }

            // Water and heating are numbered with no visibility check. Heating takes the value
            // after water's, and id is not advanced afterwards because heating is last.
            _buttonWater.Text = string.Format(_buttonWater.Text, id);
            id++;
            _buttonHeating.Text = string.Format(_buttonHeating.Text, id);

            // Handlers are attached to the inner Button of each custom control, including controls
            // hidden above.
            _buttonCooling.Button.Clicked += buttonCoolingClicked;
            _buttonFan.Button.Clicked += buttonFanClicked;
            _buttonHeating.Button.Clicked += buttonHeatingClicked;
            _buttonWater.Button.Clicked += buttonWaterClicked;
            _buttonAirHeat.Button.Clicked += buttonAirHeatClicked;

            _infoButton.Popup = new PopupParameterSummary();
            // Group "SO" shows the custom-size label instead of a case id.
            if (SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe == "SO")
            {
                _lbl_TopSubheader.Text = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + AppResources.CUSTOM_SIZED;
            }
            else
            {
                // Inserts a dot after the fourth character of the id, so "12345678" becomes
                // "1234.5678". String.Insert throws if the id is shorter than four characters.
                _lbl_TopSubheader.Text = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + SessionModel.Instance.ChooseArticleModel.Case._id.Insert(4, ".");
            }
           

            // Shows the same cooling power that buttonCoolingClicked computes as its minimum
            // requirement, formatted into DEVICES_TEXT_2.
            _lbl_TopSecondSubheader.Text = string.Format(AppResources.DEVICES_TEXT_2, Calculator.Instance.CalculateCoolingPower(SessionModel.Instance.PositionModel.Index
                    , SessionModel.Instance.ChooseArticleModel.Case.Breite
                    , SessionModel.Instance.ChooseArticleModel.Case.Hoehe
                    , SessionModel.Instance.ChooseArticleModel.Case.Tiefe
                    , SessionModel.Instance.ChooseArticleModel.Case.KFaktor
                    , SessionModel.Instance.ParameterModel.MinTempOut
                    , SessionModel.Instance.ParameterModel.MaxTempOut
                    , SessionModel.Instance.PowerDissipationModel.Power).ToString());
        }


        /// <summary>
        /// Loads air-to-air heat exchangers using the session's parameter model, then lets
        /// matchCursor sort them into keyed lists against the case, position and required power.
        /// </summary>
        public static Dictionary<string, List<ArticleModelPHP>> getAllAAHeatChangers(ChooseArticleModel caseObj, int position, double voltage, double frequency, double minCoolingPower)
        {
            List<geraete> dbResult = Requests_geraete.Instance.getAAHeatExchangers(SessionModel.Instance.ParameterModel);

            return Requests_geraete.Instance.matchCursor(dbResult, TYPE.TYPE_AACHANGER, caseObj, position, minCoolingPower);

        }

        /// <summary>
        /// Same pattern as the air-to-air lookup, but for cooling devices.
        /// </summary>
        public static Dictionary<string, List<ArticleModelPHP>> getAllCoolerDevices(ChooseArticleModel caseObj, int position, int voltage, int frequency, double minCoolingPower)
        {
            List<geraete> dbResult = Requests_geraete.Instance.getCoolingDevices(SessionModel.Instance.ParameterModel);

            return Requests_geraete.Instance.matchCursor(dbResult, TYPE.TYPE_COOLER, caseObj, position, minCoolingPower);

        }
        /// <summary>
        /// Recomputes the required cooling power from case dimensions, k-factor, temperature limits
        /// and dissipated power, then fetches coolers that meet it.
        /// </summary>
        void buttonCoolingClicked(object sender, EventArgs e)
        {
            //Calc Power Diss.
            double minCoolingPower = Calculator.Instance.CalculateCoolingPower(SessionModel.Instance.PositionModel.Index
                , SessionModel.Instance.ChooseArticleModel.Case.Breite
                , SessionModel.Instance.ChooseArticleModel.Case.Hoehe
                , SessionModel.Instance.ChooseArticleModel.Case.Tiefe
                , SessionModel.Instance.ChooseArticleModel.Case.KFaktor
                , SessionModel.Instance.ParameterModel.MinTempOut
                , SessionModel.Instance.ParameterModel.MaxTempOut
                , SessionModel.Instance.PowerDissipationModel.Power);

            Dictionary<string, List<ArticleModelPHP>> coolerDevices = getAllCoolerDevices(SessionModel.Instance.ChooseArticleModel
                , SessionModel.Instance.PositionModel.Index 
                , SessionModel.Instance.ParameterModel.Voltage
                , SessionModel.Instance.ParameterModel.Frequence
                , minCoolingPower);

            //L_Cooler
            SessionModel.Instance.DeviceModel.L_ArtModelRoof =coolerDevices.FirstOrDefault(f => f.Key == "resultRoof").Value;
            // The roof and wall results are looked up by the keys "resultRoof" and "resultWall".
            // They overwrite whatever lists an earlier button press left in DeviceModel.
            SessionModel.Instance.DeviceModel.L_ArtModelWall = coolerDevices.FirstOrDefault(f => f.Key == "resultWall").Value;

            // Opens the cooling page if either list has entries. It shows an error popup only when
            // both are empty.
            if (SessionModel.Instance.DeviceModel.L_ArtModelRoof.Count() != 0 || SessionModel.Instance.DeviceModel.L_ArtModelWall.Count != 0)
            {
                Page4_1_CoolingDevice page41_CoolingDevice = new Page4_1_CoolingDevice(NavPage);
                NavigationPage.SetHasNavigationBar(page41_CoolingDevice, false);
                NavPage.PushAsync(page41_CoolingDevice);
            }
            else
            {
                Navigation.PushPopupAsync(new PopupTextOnly(AppResources.ERROR_NO_COOLER_AVAILABLE, AppResources.ERROR_TITLE));
            }


        }

        void buttonAirHeatClicked(object sender, EventArgs e)
        {
            // Power is held as a string here and parsed with double.Parse, which uses the current
            // culture and throws on text that is not numeric.
            double minWarmingPower = Calculator.calculateWarmingPower(double.Parse(SessionModel.Instance.PowerDissipationModel.Power), SessionModel.Instance.ParameterModel.MinTempOut, SessionModel.Instance.ParameterModel.MaxTempOut);

            Dictionary<string, List<ArticleModelPHP>> allHeatChangersDevicesResult = getAllAAHeatChangers(SessionModel.Instance.ChooseArticleModel
                , SessionModel.Instance.PositionModel.Index
                , SessionModel.Instance.ParameterModel.Voltage
                , SessionModel.Instance.ParameterModel.Frequence
                , minWarmingPower);

            // Writes the same two DeviceModel lists as the cooling flow, so the last category
            // pressed decides their contents.
            SessionModel.Instance.DeviceModel.L_ArtModelRoof = allHeatChangersDevicesResult.FirstOrDefault(f => f.Key == "resultRoof").Value;
            SessionModel.Instance.DeviceModel.L_ArtModelWall = allHeatChangersDevicesResult.FirstOrDefault(f => f.Key == "resultWall").Value;

            // Same rule as for coolers: one non-empty list is enough to move on, and otherwise the
            // air-to-air error popup is shown.
            if (SessionModel.Instance.DeviceModel.L_ArtModelRoof.Count() != 0 || SessionModel.Instance.DeviceModel.L_ArtModelWall.Count != 0)
            {
                Page4_5_AirAirRecuperator page45_AirAirRecuperator = new Page4_5_AirAirRecuperator(NavPage);
                NavigationPage.SetHasNavigationBar(page45_AirAirRecuperator, false);
                NavPage.PushAsync(page45_AirAirRecuperator);
            }
            else
            {
                Navigation.PushPopupAsync(new PopupTextOnly(AppResources.ERROR_NO_AA_CHANGER_AVAILABLE, AppResources.ERROR_TITLE));
            }
        }
        /// <summary>
        /// Water, heating and fan open their pages without querying devices first.
        /// </summary>
        void buttonWaterClicked(object sender, EventArgs e)
        {
            Page4_2_AirWaterRecuperator page42_AirWaterRecuperator = new Page4_2_AirWaterRecuperator(NavPage);
            NavigationPage.SetHasNavigationBar(page42_AirWaterRecuperator, false);
            NavPage.PushAsync(page42_AirWaterRecuperator);
        }

        void buttonHeatingClicked(object sender, EventArgs e)
        {

            Page4_3_Heating page43_Heating = new Page4_3_Heating(NavPage);
            NavigationPage.SetHasNavigationBar(page43_Heating, false);
            NavPage.PushAsync(page43_Heating);


        }
        void buttonFanClicked(object sender, EventArgs e)
        {
            Page4_4_FanAltitude page44_FanAltitude = new Page4_4_FanAltitude(NavPage);
            NavigationPage.SetHasNavigationBar(page44_FanAltitude, false);
            NavPage.PushAsync(page44_FanAltitude);

        }


        #region dispose
        // To detect redundant calls
        private bool disposedValue = false;

        /// <summary>
        /// Only records that disposal happened and releases nothing. A second call finds the flag
        /// set and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Always passes true, marking managed disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Pushes the power dissipation page through this page's own Navigation property rather
        /// than through NavPage.
        /// </summary>
        void buttonNextClicked(object sender, EventArgs e)
        {
            Page3_4_PowerDissipation page34_PowerDissipation = new Page3_4_PowerDissipation(NavPage);
            NavigationPage.SetHasNavigationBar(page34_PowerDissipation, false);
            Navigation.PushAsync(page34_PowerDissipation);
        }

        public void setAnimation()
        {
        }
    }
}
