/*
 * Collects a wanted inside temperature and a minimum outside temperature for heating, then looks
 * up matching heater devices. The constructor fills both pickers from the view model's lists,
 * adding a degree suffix, and binds each picker's selected index to MinOut or WantedIn. On Next,
 * the chosen values go into the session's HeatingModel and heaters are queried using the
 * calculated surface power. The results are split into roof and wall lists, and the page either
 * moves on to Page4_X_1 or shows an error popup. The session's parameter, article and position
 * models must already be filled before Next is pressed.
 */
using System;
using System.Collections.Generic;
using AlvaLor.Database;
using AlvaLor.Database.Models;
using AlvaLor.Logic.Page3_2ChooseArticleModel;
using AlvaLor.PrilatixLogic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using AlvaLor.Logic.SessionModel;
using AlvaLor.Logic.Calculator;
using AlvaLor.ViewModel.Page4_3_Heating;
using AlvaLor.Helper;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page4_3_Heating : ContentPage, AlvaLor.Interfaces.IContentPageExtension, IDisposable
    {
        /// <summary>
        /// Set only in the constructor and shared with the page header; later pages are pushed onto
        /// this navigation stack.
        /// </summary>
        NavigationPage _NavPage;
        public NavigationPage NavPage
        {
            get
            {
                return _NavPage;
            }

        }

        public Page4_3_Heating(NavigationPage navPage)
        {
            setAnimation();

            InitializeComponent();

            this._NavPage = navPage;

            this._pageHeader.NavPage = navPage;

            BindingContext = new HeatingViewModel();

            if (BindingContext != null)
            {
                this._dropdownOuterTemperature.PickerControl.Items.Clear();
                // Picker items are built in the same order as L_minOut, so a selected index maps
                // straight back to its list value in buttonNextClicked.
                foreach (var item in (this.BindingContext as HeatingViewModel).L_minOut)
                {
                    this._dropdownOuterTemperature.PickerControl.Items.Add(item.ToString() + StringHelper.Instance.GetDegreeExtensionString());
                }
                _dropdownOuterTemperature.PickerControl.SetBinding(Picker.SelectedIndexProperty, new Binding("MinOut"));
                // Preselects the item at index 35 of L_minOut.
                _dropdownOuterTemperature.PickerControl.SelectedIndex = 35;

                this._dropdownInnerTemperature.PickerControl.Items.Clear();
                foreach (var item in (this.BindingContext as HeatingViewModel).L_wantedIn)
                {
                    this._dropdownInnerTemperature.PickerControl.Items.Add(item.ToString() + StringHelper.Instance.GetDegreeExtensionString());
                }
                _dropdownInnerTemperature.PickerControl.SetBinding(Picker.SelectedIndexProperty, new Binding("WantedIn"));
                _dropdownInnerTemperature.PickerControl.SelectedIndex = 20;
            }


        }


        //Get all available Heating Devices
        public static Dictionary<string, List<ArticleModelPHP>> getAllHeaterDevices(ChooseArticleModel caseObj, int position, int voltage, int frequency, int surfaceHeatLoss, double minCoolingPower)
        {
            // Fetches heaters from the database for the session parameters and surface heat loss,
            // then matchCursor filters them for heating, the chosen case, the position and the
            // minimum power, returning lists keyed by mounting place.
            List<geraete> allDbHeaters = Database.ConnectionHandler.Requests_geraete.Instance.getHeatersForPotential(SessionModel.Instance.ParameterModel, surfaceHeatLoss);
            return Database.ConnectionHandler.Requests_geraete.Instance.matchCursor(allDbHeaters,TYPE.TYPE_HEATING, caseObj, position, minCoolingPower);
        }

        private void buttonNextClicked(object sender, EventArgs e)
        {
            // Picker indices are used directly as list indices, which relies on the item order
            // built in the constructor.
            SessionModel.Instance.HeatingModel.WantedIn = (this.BindingContext as HeatingViewModel).L_wantedIn[this._dropdownInnerTemperature.PickerControl.SelectedIndex];
            SessionModel.Instance.HeatingModel.MinOut = (this.BindingContext as HeatingViewModel).L_minOut[this._dropdownOuterTemperature.PickerControl.SelectedIndex];
            //temperaturparameter in session model setzen
            var bestDevices = getAllHeaterDevices(SessionModel.Instance.ChooseArticleModel, SessionModel.Instance.PositionModel.Index, SessionModel.Instance.ParameterModel.Voltage, SessionModel.Instance.ParameterModel.Frequence,(int)Calculator.calculatePowerOverSurfaceForHeaters(), Calculator.calculatePowerOverSurfaceForHeaters());

            // The heater query is given the calculated surface power twice: truncated to int as
            // the heat loss (412.7 becomes 412) and whole as the minimum power.
            SessionModel.Instance.DeviceModel.L_ArtModelRoof = bestDevices.FirstOrDefault(f => f.Key == "resultRoof").Value;
            SessionModel.Instance.DeviceModel.L_ArtModelWall = bestDevices.FirstOrDefault(f => f.Key == "resultWall").Value;

            // Continues if either the roof list or the wall list has at least one device.
            if (SessionModel.Instance.DeviceModel.L_ArtModelRoof.Count() != 0 || SessionModel.Instance.DeviceModel.L_ArtModelWall.Count != 0)
            {
				
                var page = new Page4_X_1(this._NavPage, TYPE.TYPE_HEATING);
                // The navigation bar is hidden before the push so the next page opens without it.
                Xamarin.Forms.NavigationPage.SetHasNavigationBar(page, false);
                NavPage.PushAsync(page);
            }
            else
            {
                Navigation.PushPopupAsync(new PopupTextOnly(AppResources.ERROR_NO_HEATER_AVAILABLE, AppResources.ERROR_TITLE));
            }
        }

        public void Dispose()
        {
        }

        public void setAnimation()
        {
        }



    }
}
