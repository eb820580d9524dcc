/*
 * Builds the result page for the recommended device from the shared SessionModel singleton. The
 * constructor shows the chosen article's image, name and a power line, worked out per device type,
 * and attaches an info popup whose text comes from getResultInfoText. That method turns the case
 * dimensions, the climate and electrical parameters, and a per-type calculator result into one
 * formatted explanation. The next button opens an email with MailBuilder's text, or shows a popup
 * when the device cannot send mail.
 */
using System;
using System.Text.RegularExpressions;

using Xamarin.Forms;
using CustomRenderer;

using AlvaLor.Logic.SessionModel;
using AlvaLor.PrilatixLogic;
using AlvaLor.Helper;
using AlvaLor.ViewModel;
using AlvaLor.ViewModel.Page2ParameterViewModel;
using AlvaLor.Logic.Calculator;
using AlvaLor.Interfaces;

using Rg.Plugins.Popup.Extensions;
using Plugin.Messaging;


namespace AlvaLor
{
	public partial class Page5Recommendation : ContentPage, IContentPageExtension, IDisposable
	{
		/// <summary>
		/// Set once in the constructor and exposed through NavPage; the same instance is also
		/// handed to the page header.
		/// </summary>
		private Xamarin.Forms.NavigationPage _NavPage;
        /// <summary>
        /// Created once in the constructor and pushed again each time sending mail is not possible.
        /// </summary>
        private PopupTextOnly popupCanNotSendEmail;
        /// <summary>
        /// Becomes true on the first Dispose call, so later calls do nothing.
        /// </summary>
        private bool disposedValue;

		public NavigationPage NavPage { get { return this._NavPage; } }

		#region Constructors

		public Page5Recommendation(NavigationPage navPage)
		{
            // Runs before InitializeComponent; setAnimation has an empty body in this class.
            setAnimation();

			// Must run before the named controls (_pageHeader, _infoButton, _imageDevice, the
			// labels) are used, because the XAML-generated code creates them.
			InitializeComponent();

            _pageHeader.NavPage = navPage;
			this._NavPage = navPage;

            //Popup initialisieren
            popupCanNotSendEmail = new PopupTextOnly(AppResources.RESULT_DEVICE_NOMAIL_MSG, "");

            // Info Button für Ergebnis Info
            _infoButton.Popup = new PopupTextOnly(getResultInfoText());

            // Holds the power value for the chosen branch; it is printed with the current
            // culture's default number formatting, unrounded.
            Double convertedPower;

            // Cooler, air-air changer and air-water changer get their power from
            // calculatePowerForDefaultTemperatures and differ only in the label prefix. Fan and
            // heating print the article's F1 value. Any other type leaves the image, name and info
            // labels as the XAML set them.
            switch (SessionModel.Instance.DeviceModel.Article.getGeraeteArt())
            {
                case TYPE.TYPE_COOLER:
                    // object.Equals(x, null) is true only for null, so a missing image name
                    // becomes an empty source instead of null.
                    _imageDevice.Source = !object.Equals(SessionModel.Instance.DeviceModel.Article.getBildname(), null) ? SessionModel.Instance.DeviceModel.Article.getBildname() : String.Empty;
                    _labelDeviceName.Text = !object.Equals(SessionModel.Instance.DeviceModel.Article.ToString(), null) ? SessionModel.Instance.DeviceModel.Article.ToString() : String.Empty;

                    convertedPower = Calculator.calculatePowerForDefaultTemperatures();
                    // For example, a power of 1234.5 gives the prefix, ": 1234.5 " and the unit
                    // suffix. Cultures that use a decimal comma print 1234,5.
                    _labelDeviceInfo.Text = AppResources.POWER_L35L35 + ": " + convertedPower + " " + StringHelper.Instance.GetPowerExtensionString();
                    break;

                case TYPE.TYPE_AACHANGER:
                    _imageDevice.Source = !object.Equals(SessionModel.Instance.DeviceModel.Article.getBildname(), null) ? SessionModel.Instance.DeviceModel.Article.getBildname() : String.Empty;
                    _labelDeviceName.Text = !object.Equals(SessionModel.Instance.DeviceModel.Article.ToString(), null) ? SessionModel.Instance.DeviceModel.Article.ToString() : String.Empty;

                    convertedPower = Calculator.calculatePowerForDefaultTemperatures();
                    _labelDeviceInfo.Text = AppResources.POWER + ": " + convertedPower + " " + StringHelper.Instance.GetPowerExtensionString();
                    break;

                case TYPE.TYPE_FAN:
                    _imageDevice.Source = !object.Equals(SessionModel.Instance.DeviceModel.Article.getBildname(), null) ? SessionModel.Instance.DeviceModel.Article.getBildname() : String.Empty;
                    _labelDeviceName.Text = !object.Equals(SessionModel.Instance.DeviceModel.Article.ToString(), null) ? SessionModel.Instance.DeviceModel.Article.ToString() : String.Empty;

                    convertedPower = SessionModel.Instance.DeviceModel.Article.getF1();
                    _labelDeviceInfo.Text = AppResources.POWER + ": " + convertedPower + " " + StringHelper.Instance.GetPowerExtensionString();
                    break;
                case TYPE.TYPE_AWCHANGER:
                    // Air-water changer and heating take their image from
                    // CoolingDeviceModel.ArticleModelPHP, while the name still comes from
                    // DeviceModel.Article.
                    _imageDevice.Source = !object.Equals(SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP.getBildname(), null) ? SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP.getBildname() : String.Empty;
                    _labelDeviceName.Text = !object.Equals(SessionModel.Instance.DeviceModel.Article.ToString(), null) ? SessionModel.Instance.DeviceModel.Article.ToString() : String.Empty;

                    convertedPower = Calculator.calculatePowerForDefaultTemperatures();
                    _labelDeviceInfo.Text = AppResources.POWER_L35W10 + ": " + convertedPower + " " + StringHelper.Instance.GetPowerExtensionString();
                    break;
                case TYPE.TYPE_HEATING:
                    _imageDevice.Source = !object.Equals(SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP.getBildname(), null) ? SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP.getBildname() : String.Empty;
                    _labelDeviceName.Text = !object.Equals(SessionModel.Instance.DeviceModel.Article.ToString(), null) ? SessionModel.Instance.DeviceModel.Article.ToString() : String.Empty;

                    convertedPower = SessionModel.Instance.DeviceModel.Article.getF1();
                    _labelDeviceInfo.Text = AppResources.POWER + ": " + convertedPower + " " + StringHelper.Instance.GetPowerExtensionString();
                    break;
            }
		}

		#endregion

        #region public

        /// <summary>
        /// If artNr contains any digit, the result is the group, a space and artNr with a dot
        /// inserted at index 4. For example, "SE" and "12345" give "SE 1234.5". In that case artNr
        /// needs at least four characters, or Insert throws ArgumentOutOfRangeException. Without a
        /// digit, only artNr is returned and the group is dropped.
        /// </summary>
        public static String getFormattedCaseName(String groupName, String artNr)
        {
            if (Regex.Match(artNr, @"\d+").Success)
            {
                // wenn artNr eine Zahl enthält, dann insert Punkt
                return String.Format("{0} {1}", groupName, artNr.Insert(4, "."));
            }
            else
            {
                // artNr ist kein Zahl, dann return
                return String.Format("{0}", artNr);
            }
        }

        /// <summary>
        /// Maps the zero-based position index 0 to 6 onto POSITION_1 to POSITION_7. Any other index
        /// yields an empty string.
        /// </summary>
        public static String getFormattedPosition(int position)
        {
            String resultPosition = String.Empty;
            switch (position)
            {
                case 0:
                    resultPosition = AppResources.POSITION_1;
                    break;
                case 1:
                    resultPosition = AppResources.POSITION_2;
                    break;
                case 2:
                    resultPosition = AppResources.POSITION_3;
                    break;
                case 3:
                    resultPosition = AppResources.POSITION_4;
                    break;
                case 4:
                    resultPosition = AppResources.POSITION_5;
                    break;
                case 5:
                    resultPosition = AppResources.POSITION_6;
                    break;
                case 6:
                    resultPosition = AppResources.POSITION_7;
                    break;
            }

            return resultPosition;
        }

        /// <summary>
        /// Erklärungsteil
        /// </summary>
        public static String getResultInfoText()
        {
            // Every input is read from the SessionModel singleton at call time. The constructor
            // calls this once, so the popup text is fixed when the page is built.
            String resultText = String.Empty;

            Double _K = SessionModel.Instance.ChooseArticleModel.Case.KFaktor;
            // Width, height and depth are each divided by 1000 before CalculateSurface, while the
            // undivided values are printed later. The position index is passed along as well.
            Double _A = Calculator.CalculateSurface(SessionModel.Instance.PositionModel.Index, SessionModel.Instance.ChooseArticleModel.Case.Breite / 1000, SessionModel.Instance.ChooseArticleModel.Case.Hoehe / 1000, SessionModel.Instance.ChooseArticleModel.Case.Tiefe / 1000);
            // Double.Parse uses the current culture and throws FormatException when the stored
            // power text is not a number. This happens for every device type, even though only the
            // default branch uses _Wv.
            Double _Wv = Double.Parse(SessionModel.Instance.PowerDissipationModel.Power);
            String _Title = SessionModel.Instance.TitleModel.Title;

            // Built only so the stored voltage and frequency indexes can be turned into the actual
            // values from its lists.
            ParameterViewModel viewModel = new ParameterViewModel();
            Double maxTemp = SessionModel.Instance.ParameterModel.MaxTempOut;
            Double minTemp = SessionModel.Instance.ParameterModel.MinTempOut;
            Double voltage = viewModel.l_Voltage[SessionModel.Instance.ParameterModel.Voltage];
            Double frequence = viewModel.l_Frequence[SessionModel.Instance.ParameterModel.Frequence];
            String formattedCaseName = String.Empty;

            // The custom-size group "SO" is shown as the group plus the CUSTOM_SIZED text, with no
            // article-number formatting.
            if (SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe == "SO")
            {
                formattedCaseName = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + StringHelper.Instance.GetSpace() + AppResources.CUSTOM_SIZED;
            }
            else
            {
                formattedCaseName = getFormattedCaseName(SessionModel.Instance.ChooseArticleModel.Case.Gruppe, SessionModel.Instance.ChooseArticleModel.Case._id);
            }

            Double breite = SessionModel.Instance.ChooseArticleModel.Case.Breite;
            Double hoehe = SessionModel.Instance.ChooseArticleModel.Case.Hoehe;
            Double tiefe = SessionModel.Instance.ChooseArticleModel.Case.Tiefe;
            String position = getFormattedPosition(SessionModel.Instance.PositionModel.Index);

            // Every branch passes the same eleven format arguments in the same order (title,
            // maxTemp, minTemp, voltage, frequence, case name, width, height, depth, position,
            // result), so each resource string must use placeholders {0} to {10} in that meaning.
            switch (SessionModel.Instance.DeviceModel.Article.getGeraeteArt())
            {
                case TYPE.TYPE_AACHANGER:
                    // Parses the dissipated power again and combines it with the min and max
                    // outside temperatures.
                    Double _calculationOutputAA = Calculator.calculateWarmingPower(Double.Parse(SessionModel.Instance.PowerDissipationModel.Power), minTemp, maxTemp);

                    resultText = String.Format(AppResources.RESULT_INFO_TEXT_AIR_AIR,
                       _Title, maxTemp, minTemp, voltage, frequence, formattedCaseName, breite, hoehe, tiefe, position, _calculationOutputAA);
                    break;

                case TYPE.TYPE_HEATING:
                    Double _calculationOutputHeat = Calculator.calculatePowerOverSurfaceForHeaters();
                    // Heating reuses the maxTemp and minTemp slots for the heating model's minimum
                    // outside and wanted inside temperatures, so the same placeholders carry
                    // heating values.
                    maxTemp = SessionModel.Instance.HeatingModel.MinOut;
                    minTemp = SessionModel.Instance.HeatingModel.WantedIn;

                    resultText = String.Format(AppResources.RESULT_INFO_TEXT_HEATER,
                        _Title, maxTemp, minTemp, voltage, frequence, formattedCaseName, breite, hoehe, tiefe, position, _calculationOutputHeat);
                    break;

                case TYPE.TYPE_FAN:
                    Double _calculationOutputFan = Calculator.calculatePowerForFan(SessionModel.Instance.ParameterModel);

                    resultText = String.Format(AppResources.RESULT_INFO_TEXT_FAN,
                       _Title, maxTemp, minTemp, voltage, frequence, formattedCaseName, breite, hoehe, tiefe, position, _calculationOutputFan);
                    break;

                default:
                    // Used for the cooler, the air-water changer and any type not listed above.
                    // The required power is the dissipated power minus what the surface exchanges.
                    // For example, Wv 500 and Qv 120 give Qc 380.
                    Double _Qv = Calculator.calculatePowerOverSurface(_A, _K, minTemp, maxTemp);
                    Double _Qc = _Wv - _Qv;

                    resultText = String.Format(AppResources.RESULT_INFO_TEXT,
                        _Title, maxTemp, minTemp, voltage, frequence, formattedCaseName, breite, hoehe, tiefe, position, _Qc);
                    break;
            }

            return resultText;
        }

        #endregion

        #region private

        /// <summary>
        /// Button ruft Email Client auf
        /// </summary>
        private void buttonNextClicked(object sender, EventArgs e)
        {
            IEmailTask emailMessenger = CrossMessaging.Current.EmailMessenger;
            // When no mail account or client is available, the else branch shows the prepared
            // popup instead.
            if (emailMessenger.CanSendEmail)
            {
                // The body comes from MailBuilder, and the subject is the project title followed
                // by the session title.
                String emailText = MailBuilder.getEmailText();

                var builder = new EmailMessageBuilder()
                .Subject(AppResources.PROJECT_TITLE + ": " + SessionModel.Instance.TitleModel.Title)
                .Body(emailText);

                var email = builder.Build();

                emailMessenger.SendEmail(email);
            }
            else
            {
                // The returned task is not awaited, so the handler returns before the popup
                // animation finishes.
                this.Navigation.PushPopupAsync(this.popupCanNotSendEmail, true);
            }
        }
            
        #endregion    

        #region Dispose

        /// <summary>
        /// The disposing flag is not read. The method only marks the instance as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Delegates to Dispose(true), following the usual dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region IContentPageExtension

        /// <summary>
        /// Required by IContentPageExtension. It is empty here, so the constructor's call has no
        /// effect.
        /// </summary>
        public void setAnimation()
        {
        }

        #endregion
    }
}
