/*
 * Builds the body of a result e-mail from the state held in SessionModel.Instance. getEmailText
 * reads the chosen article, case, mounting, position, voltage and frequency. It picks a resource
 * template by the article's device type, fills it with string.Format and wraps it in a header and
 * footer. getFormattedCaseName and getFormattedPosition turn raw case and position values into the
 * labels placed in the templates. The session must already hold a chosen article, case, position,
 * parameter indexes and title before getEmailText is called.
 */
using AlvaLor.Logic.Calculator;
using AlvaLor.Logic.SessionModel;
using AlvaLor.ViewModel.Page2ParameterViewModel;
using System;
using System.Text.RegularExpressions;
using AlvaLor.PrilatixLogic;

namespace AlvaLor
{
    static class MailBuilder
    {

        /// <summary>
        /// Returns "group artNr" with a dot inserted after the fourth character when artNr contains
        /// a digit. For example, "AB" and "12345678" give "AB 1234.5678". When artNr has no digit,
        /// only artNr is returned and the group name is dropped. If artNr has a digit but fewer
        /// than four characters, Insert throws ArgumentOutOfRangeException.
        /// </summary>
        public static string getFormattedCaseName(string groupName, string artNr)
        {
            // The pattern is not anchored, so a single digit anywhere in artNr is enough to take
            // this branch.
            if (Regex.Match(artNr, @"\d+").Success)
            {
                return string.Format("{0} {1}",groupName,artNr.Insert(4, "."));
            }
            else
            {
                return string.Format("{0}", artNr);
            }

        }


        /// <summary>
        /// Maps a zero-based position index from 0 to 6 onto seven localized position labels, so
        /// index 0 gives POSITION_1.
        /// </summary>
        public static string getFormattedPosition(int position)
        {
            // Any index outside 0 to 6 matches no case and leaves this empty string as the result.
            string positionText = string.Empty;

            switch (position)
            {
                case 0:
                    positionText = AppResources.POSITION_1;
                    break;

                case 1:
                    positionText = AppResources.POSITION_2;
                    break;

                case 2:
                    positionText = AppResources.POSITION_3;
                    break;

                case 3:
                    positionText = AppResources.POSITION_4;
                    break;

                case 4:
                    positionText = AppResources.POSITION_5;
                    break;

                case 5:
                    positionText = AppResources.POSITION_6;
                    break;

                case 6:
                    positionText = AppResources.POSITION_7;
                    break;
            }

            return positionText;
        }

        /// <summary>
        /// Assembles the full mail text: RESULT_MAIL_HEADER, then one device-specific body, then
        /// the footer. Every path returns from inside the switch.
        /// </summary>
        public static string getEmailText()
        {
            string deviceType = "";
            string powerDescription = "";

            string resultTextWallBuilding = AppResources.RESULT_TEXT_WALL;
            string resultTextRoofBuilding = AppResources.RESULT_TEXT_ROOF;
            // This label is passed to the heater template; the other branches call
            // getFormattedPosition again with the same index.
            string positionText = getFormattedPosition(SessionModel.Instance.PositionModel.Index);
            ParameterViewModel viewModel = new ParameterViewModel();
            // The session stores list indexes rather than values, so a fresh ParameterViewModel is
            // created to look up the actual voltage and frequency.
            double voltage = viewModel.l_Voltage[SessionModel.Instance.ParameterModel.Voltage];
            double frequence = viewModel.l_Frequence[SessionModel.Instance.ParameterModel.Frequence];
            // Only a getWandDach value equal to MOUNT_WALL yields the wall text; any other value
            // yields the roof text.
            string roofOrWallBuilding = SessionModel.Instance.DeviceModel.Article.getWandDach() == (int)MOUNT.MOUNT_WALL ? resultTextWallBuilding : resultTextRoofBuilding;

            string caseName = string.Empty;
            // A "SO" case group is labelled with the group name, a space and the CUSTOM_SIZED
            // text. This label comes from CaseGroup, whereas the other branch builds it from Case.
            if (SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe == "SO") //custom sized
            {
                caseName = SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe + Helper.StringHelper.Instance.GetSpace() + AppResources.CUSTOM_SIZED;
            }
            else
            {
                caseName = MailBuilder.getFormattedCaseName( SessionModel.Instance.ChooseArticleModel.Case.Gruppe, SessionModel.Instance.ChooseArticleModel.Case._id);
            }

            string mailText = AppResources.RESULT_MAIL_HEADER;

            TYPE device = SessionModel.Instance.DeviceModel.Article.getGeraeteArt();

            // Each branch passes its values positionally, so their order must match the
            // placeholders of its resource template.
            switch (device)
            {
                case TYPE.TYPE_HEATING:
                    // Heaters report a power computed over the surface, and their template takes
                    // the heating model's minimum outside and wanted inside temperatures instead
                    // of the mounting text.
                    double powerOverSurfaceHeater = Calculator.calculatePowerOverSurfaceForHeaters();
                    mailText += string.Format(AppResources.RESULT_MAIL_TEXT_HEATER,
                        SessionModel.Instance.TitleModel.Title,
                        SessionModel.Instance.DeviceModel.Article.getArtNr(),
                        SessionModel.Instance.DeviceModel.Article.getPower(),
                        SessionModel.Instance.HeatingModel.MinOut,
                        SessionModel.Instance.HeatingModel.WantedIn,
                        voltage,
                        frequence,
                        caseName,
                        SessionModel.Instance.ChooseArticleModel.Case.Breite,
                        SessionModel.Instance.ChooseArticleModel.Case.Hoehe,
                        SessionModel.Instance.ChooseArticleModel.Case.Tiefe,
                        positionText,
                        powerOverSurfaceHeater,
                        AppResources.DEVICES_NOTICE);
                    mailText += AppResources.RESULT_MAIL_FOOTER;
                    return mailText;

                case TYPE.TYPE_FAN:
                    // Fans pass the parameter model to the calculator and report the resulting
                    // power in place of a dissipation value.
                    double powerForFan = Calculator.calculatePowerForFan(SessionModel.Instance.ParameterModel);
                    mailText += string.Format(AppResources.RESULT_MAIL_TEXT_FAN,
                        SessionModel.Instance.TitleModel.Title,
                        SessionModel.Instance.DeviceModel.Article.getArtNr(),
                        SessionModel.Instance.DeviceModel.Article.getPower(),
                        roofOrWallBuilding,
                        SessionModel.Instance.ParameterModel.MaxTempOut,
                        SessionModel.Instance.ParameterModel.MinTempOut,
                        voltage,
                        frequence,
                        caseName,
                        SessionModel.Instance.ChooseArticleModel.Case.Breite,
                        SessionModel.Instance.ChooseArticleModel.Case.Hoehe,
                        SessionModel.Instance.ChooseArticleModel.Case.Tiefe,
                        MailBuilder.getFormattedPosition(SessionModel.Instance.PositionModel.Index),
                        powerForFan,
                        AppResources.DEVICES_NOTICE);
                    mailText += AppResources.RESULT_MAIL_FOOTER;
                    return mailText;

                case TYPE.TYPE_AACHANGER:
                    deviceType = AppResources.RESULT_TEXT_3_AACHANGER;
                    Calculator.calculateMinCoolingPower();
                    double maxTempOut = SessionModel.Instance.ParameterModel.MaxTempOut;
                    double minTempOut = SessionModel.Instance.ParameterModel.MinTempOut;
                    // The dissipated power is stored as a string and parsed with the current
                    // culture. A non-numeric value makes double.Parse throw FormatException. The
                    // parsed value goes with the minimum and maximum outside temperatures into the
                    // warming power.
                    double warmingPower = Calculator.calculateWarmingPower(double.Parse(SessionModel.Instance.PowerDissipationModel.Power), minTempOut, maxTempOut);
                    mailText += string.Format(AppResources.RESULT_MAIL_TEXT_AIR_AIR,
                        SessionModel.Instance.TitleModel.Title,
                        deviceType,
                        SessionModel.Instance.DeviceModel.Article.getArtNr(),
                        SessionModel.Instance.DeviceModel.Article.getPower(),
                        roofOrWallBuilding,
                        SessionModel.Instance.ParameterModel.MaxTempOut,
                        SessionModel.Instance.ParameterModel.MinTempOut,
                        voltage,
                        frequence,
                        caseName,
                        SessionModel.Instance.ChooseArticleModel.Case.Breite,
                        SessionModel.Instance.ChooseArticleModel.Case.Hoehe,
                        SessionModel.Instance.ChooseArticleModel.Case.Tiefe,
                        MailBuilder.getFormattedPosition(SessionModel.Instance.PositionModel.Index),
                        warmingPower,
                        AppResources.DEVICES_NOTICE);
                    mailText += AppResources.RESULT_MAIL_FOOTER;
                    return mailText;

                // Covers coolers, air-water changers and any other device type. For types other
                // than the two checked below, deviceType and powerDescription stay empty strings.
                default:

                    if (SessionModel.Instance.DeviceModel.Article.getGeraeteArt() == TYPE.TYPE_COOLER)
                    {
                        deviceType = AppResources.RESULT_TEXT_3_COOLER;
                        powerDescription = AppResources.POWER_L35L35;

                    }
                    else if (SessionModel.Instance.DeviceModel.Article.getGeraeteArt() == TYPE.TYPE_AWCHANGER)
                    {
                        deviceType = AppResources.RESULT_TEXT_3_AWCHANGER;
                        powerDescription = AppResources.POWER_L35W10;
                    }

                    // This computed power is placed next to powerDescription. The raw dissipation
                    // string is also passed further down as its own argument.
                    double powerForDefaultTemps = Calculator.calculatePowerForDefaultTemperatures();
                    mailText += string.Format(AppResources.RESULT_MAIL_TEXT, 
                        SessionModel.Instance.TitleModel.Title,
                        deviceType, 
                        SessionModel.Instance.DeviceModel.Article.getArtNr(),
                        SessionModel.Instance.DeviceModel.Article.getPower(),
                        powerDescription, powerForDefaultTemps, 
                        roofOrWallBuilding, 
                        SessionModel.Instance.ParameterModel.MaxTempOut, 
                        SessionModel.Instance.ParameterModel.MinTempOut, 
                        voltage, 
                        frequence, 
                        caseName, 
                        SessionModel.Instance.ChooseArticleModel.Case.Breite, 
                        SessionModel.Instance.ChooseArticleModel.Case.Hoehe, 
                        SessionModel.Instance.ChooseArticleModel.Case.Tiefe, 
                        MailBuilder.getFormattedPosition(SessionModel.Instance.PositionModel.Index), 
                        SessionModel.Instance.PowerDissipationModel.Power, 
                        AppResources.DEVICES_NOTICE);
                    // Only this branch formats the footer with APP_VERSION; the other branches
                    // append RESULT_MAIL_FOOTER unformatted.
                    mailText += string.Format(AppResources.RESULT_MAIL_FOOTER, AppResources.APP_VERSION);
                    return mailText;
            }

        }
    }
}
