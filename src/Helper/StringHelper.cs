/*
 * Builds display strings for the UI from the SessionModel singleton: unit suffixes chosen by
 * device type, a device info text and a one-line enclosure description. StringHelper is created
 * lazily and shared through Instance, and its small string getters are combined by
 * GetArticleItemStringFromgehaeuse. The static getDeviceInfoText reads the case, position,
 * parameter and power-dissipation models, passes them through Calculator and formats the results
 * into AppResources.DEVICES_INFO_TEXT. The session models must be filled before it is called.
 */
using System;
using System.Linq;
using AlvaLor.Logic.Calculator;
using AlvaLor.PrilatixLogic;
using AlvaLor.Logic.SessionModel;

namespace AlvaLor.Helper
{
    public sealed class StringHelper
    {
        private static StringHelper instance = null;
        private StringHelper()
        {

        }

        public static StringHelper Instance
        {
            get
            {
                // The instance is created on first access, and every later access returns that
                // same object.
                if (instance == null)
                {
                    instance = new StringHelper();
                }
                return instance;
            }
        }

        public string GetPowerExtensionString()
        {
            // TYPE_AACHANGER yields "W/K", TYPE_FAN yields "m³/h", and every other device type
            // falls back to "W".
            switch (SessionModel.Instance.CoolingDeviceModel.ArticleModelPHP.getGeraeteArt())
            {
                case TYPE.TYPE_AACHANGER:
                    return "W/K";
                case TYPE.TYPE_FAN:
                    return "m³/h";
                default:
                    return "W";
            }
        }

        public string GetVolumeExtensionString()
        {
            return  " l/h";
        }

        public string GetDegreeExtensionString()
        {
            return  " °C";
        }

        public string GetVoltageExtensionString()
        {
            return " V";
        }

        public string GetHertzExtensionString()
        {
            return " Hz";
        }

        public string GetSpace()
        {
            return  " ";
        }

        public string GetX()
        {
            return  "x";
        }

        public string GetMm()
        {
            return  "mm";
        }

        /// <summary>
        /// Gibt die Bedienungstextanweisungen lt. Pflichtenheft R mit den entsprechenden Parametern wieder.
        /// </summary>
        /// <returns></returns>
        public static string getDeviceInfoText()
        {
            double _k = SessionModel.Instance.ChooseArticleModel.Case.KFaktor;
            //Entsprechend der Anforderung R steht hier der K-Wert 5,5 sowie 3,5, in der DB unter den Größen 400 mm und 500 mm ist der K-Faktor aber nicht als Fließkommazahl angegeben.
            //Aus diesem Grund muss der K-Wert bei Gehäusen mit der Größe 400 bzw 500 angepasst werden. Alle anderen werden unverändert zugewiesen.
            if (_k == 5)
                _k = 5.5;
            // The comparison is exact, so a stored 5 becomes 5.5 and 3 becomes 3.5, while values
            // such as 4 pass through unchanged.
            if (_k == 3)
                _k = 3.5;

            // Case dimensions are divided by 1000, from millimetres to metres (600 mm becomes
            // 0.6), and passed with the position index.
            double surface = Calculator.CalculateSurface(
                SessionModel.Instance.PositionModel.Index,
                SessionModel.Instance.ChooseArticleModel.Case.Breite / 1000d,
                SessionModel.Instance.ChooseArticleModel.Case.Hoehe / 1000d,
                SessionModel.Instance.ChooseArticleModel.Case.Tiefe / 1000d);
            // This and the next step round the surface to one decimal: 2.37 becomes 23.7, then 24,
            // then 2.4.
            surface = Math.Round(surface * 10);
            surface = surface / 10;
            int tempOut = SessionModel.Instance.ParameterModel.MaxTempOut;
            int tempIn = SessionModel.Instance.ParameterModel.MinTempOut;
            // Double.Parse throws if the stored power text is not a number in the current culture.
            double powerDissipation = Double.Parse(SessionModel.Instance.PowerDissipationModel.Power);

            double powerOutput = Calculator.calculatePowerOverSurface(surface, _k, tempIn, tempOut);
            // This is the dissipated power the surface does not carry off: 500 minus 120 leaves
            // 380, which drives the overtemperature.
            double powerDissipationToOvertemperature = powerDissipation - powerOutput;
            double overtemperature = Calculator.calculateTemperatureWithoutCooling(powerDissipationToOvertemperature, _k, surface, tempIn);

            // The eight values fill placeholders 0 to 7 of the resource text in this order.
            return string.Format(AppResources.DEVICES_INFO_TEXT,
                _k,
                surface,
                tempOut,
                tempIn,
                powerDissipation,
                powerOutput,
                powerDissipationToOvertemperature,
                overtemperature);
        }

        public string GetArticleItemStringFromgehaeuse(Database.Models.gehaeuse item)
        {
            string returnValue = string.Empty;
            try
            {
                // Insert puts a dot after the fourth character of the id, turning "12345678" into
                // "1234.5678", with a result like "G 1234.5678 600 x 800 x 300mm".
                returnValue = item.Gruppe + GetSpace() +
                    item._id.Insert(4, ".") + GetSpace() +
                    item.Breite + GetSpace() +
                    GetX() + GetSpace() +
                    item.Hoehe + GetSpace() +
                    GetX() + GetSpace() +
                    item.Tiefe + GetMm();
            }
            catch (Exception)
            {
                // Reached when the id is shorter than four characters or missing, which makes
                // Insert throw; the same line is built with the id unchanged.
                returnValue = item.Gruppe + GetSpace() +
                    item._id + GetSpace() +
                    item.Breite + GetSpace() +
                    GetX() + GetSpace() +
                    item.Hoehe + GetSpace() +
                    GetX() + GetSpace() +
                    item.Tiefe + GetMm();
            }
            return returnValue;
        }
    }
}
