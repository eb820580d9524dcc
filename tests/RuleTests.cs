/*
 * Rule tests: the formulas, branches and error paths the user flows rest on. Expected values are
 * worked out by hand from the formulas and written as literals. The session is a process-wide
 * singleton, so each test sets every session value it relies on.
 */
using System.Linq;
using AlvaLor.Database.ConnectionHandler;
using AlvaLor.Database.Models;
using AlvaLor.Logic.Calculator;
using AlvaLor.Logic.Page2ParameterModel;
using AlvaLor.Logic.Page3_2ChooseArticleModel;
using AlvaLor.Logic.Page3_3PositionModel;
using AlvaLor.Logic.Page3_4PowerDissipationModel;
using AlvaLor.Logic.Page4_2_AirWaterRecuperatorModel;
using AlvaLor.Logic.Page4_4_FanAltitude;
using AlvaLor.Logic.SessionModel;
using AlvaLor.PrilatixLogic;
using AlvaLor.ViewModel.Page2ParameterViewModel;
using CustomRenderer;
using Xamarin.Forms;
using Xunit;

namespace AlvaLor.Tests
{
    public class RuleTests
    {
        // Enclosure 600 x 2000 x 500 mm (catalogue 30602000); its roof is 600 x 500.
        private static gehaeuse Case(double w = 600, double h = 2000, double d = 500) =>
            new gehaeuse { _id = "30602000", AnzahlTueren = "1", KFaktor = 5, Breite = w, Hoehe = h, Tiefe = d, Dachbreite = w, Dachtiefe = d };

        /// <summary>Session for a placement of Case() at position 0; inner = MinTempOut, outer = MaxTempOut.</summary>
        private static void SetSession(int inner, int outer, string power = "1000")
        {
            var s = SessionModel.Instance;
            s.ChooseArticleModel = new ChooseArticleModel { CaseGroup = new gehaeuse_gr { Gruppe = "SO" }, Case = Case() };
            s.PositionModel = new PositionModel { Index = 0 };
            s.ParameterModel = new ParameterModel { MinTempOut = inner, MaxTempOut = outer, Voltage = 3, Frequence = 1 };
            s.PowerDissipationModel = new PowerDissipationModel { Power = power };
        }

        private static ArticleModelPHP Device(TYPE type, double w, double h, double d, int wandDach, double f1, double f2 = 0, double f3 = 0) =>
            new ArticleModelPHP(1, type, "X", w, h, d, wandDach, f1, f2, f3, "", "", "", "", "", "x", "", 0, 50, 230, "", 0, 0, 0, "", "");

        // w = 0.4, h = 1.8, d = 0.5 m; the surface is rounded to 0.01, then to 0.1 away from zero.
        [Theory]
        [InlineData(0, 3.2)] // 1.8*1.8*(0.4+0.5) + 1.4*0.4*0.5 = 2.916 + 0.28 = 3.196
        [InlineData(1, 2.9)] // 1.4*0.4*(1.8+0.5) + 1.8*0.5*1.8 = 1.288 + 1.62 = 2.908
        [InlineData(2, 2.8)] // 1.4*0.5*(1.8+0.4) + 1.8*0.4*1.8 = 1.54 + 1.296 = 2.836
        [InlineData(3, 2.6)] // 1.4*1.8*(0.4+0.5) + 1.4*0.4*0.5 = 2.548 -> 2.55 -> 2.6 (not 2.5)
        [InlineData(4, 2.5)] // 1.8*0.4*1.8 + 1.4*0.4*0.5 + 0.5*1.8 = 1.296 + 0.28 + 0.9 = 2.476
        [InlineData(5, 2.2)] // 1.4*0.4*(1.8+0.5) + 0.5*1.8 = 1.288 + 0.9 = 2.188
        [InlineData(6, 2.1)] // 1.4*0.4*1.8 + 0.7*0.4*0.5 + 0.5*1.8 = 1.008 + 0.14 + 0.9 = 2.048 -> 2.05 -> 2.1
        public void SurfacePerPlacement(int position, double expected)
        {
            Assert.Equal(expected, Calculator.CalculateSurface(position, 0.4, 1.8, 0.5), 10);
        }

        // Power through the surface = round(surface * k * (inner - outer)); k 5 counts as 5.5, k 3 as 3.5.
        [Theory]
        [InlineData(5, 242)] // 4.4 * 5.5 * 10
        [InlineData(3, 154)] // 4.4 * 3.5 * 10
        [InlineData(4, 176)] // 4.4 * 4 * 10, other k-factors unchanged
        public void PowerThroughSurfaceAdjustsKFactor(double k, double expected)
        {
            Assert.Equal(expected, Calculator.calculatePowerOverSurface(4.4, k, 45, 35), 10);
            Assert.Equal(expected, Calculator.calculatePowerLoss(4.4, k, 45, 35), 10); // also used alone (heat load popup)
        }

        // Cooling need = heat load - surface(position, mm / 1000) * k' * (inner - outer), rounded.
        [Theory]
        [InlineData(5, 35, 45, 1242)] // surface 4.4; 1000 - 4.4*5.5*(35-45) = 1000 + 242: a hotter outside adds heat
        [InlineData(3, 45, 35, 846)]  // 1000 - 4.4*3.5*10 = 1000 - 154
        [InlineData(4.5, 45, 35, 802)] // 1000 - 4.4*4.5*10 = 1000 - 198
        public void CoolingNeed(double k, int inner, int outer, double expected)
        {
            Assert.Equal(expected, Calculator.Instance.CalculateCoolingPower(0, 600, 2000, 500, k, inner, outer, "1000"), 10);
        }

        // Air flow = factor(altitude) * cooling need / (inner - outer); equal temperatures: inner + 0.01.
        // Cooling need at inner 45, outer 35: 1000 - 4.4*5.5*10 = 758, so flow = factor * 75.8.
        [Theory]
        [InlineData(0, 45, 35, 258)] // default factor 3.4: 257.72
        [InlineData(1, 45, 35, 235)] // 3.1: 234.98
        [InlineData(2, 45, 35, 243)] // 3.2: 242.56
        [InlineData(3, 45, 35, 250)] // 3.3: 250.14
        [InlineData(4, 45, 35, 258)] // 3.4: 257.72
        [InlineData(5, 45, 35, 265)] // 3.5: 265.3
        [InlineData(6, 45, 35, 273)] // 3.6: 272.88
        [InlineData(7, 45, 35, 288)] // 3.8: 288.04
        [InlineData(8, 45, 35, 311)] // 4.1: 310.78
        [InlineData(4, 35, 35, 340000)] // need 1000 (no surface term); 3.4 * 1000 / 0.01
        public void FanAirFlowPerAltitude(int altitude, int inner, int outer, double expected)
        {
            SetSession(inner, outer);
            SessionModel.Instance.FanAltitudeModel = new FanAltitudeModel { Index = altitude };
            Assert.Equal(expected, Calculator.calculatePowerForFan(SessionModel.Instance.ParameterModel), 10);
        }

        // Warming power [W/K] = heat load / (inner - outer), rounded away from zero; equal temperatures: inner + 0.1.
        [Theory]
        [InlineData(25, 45, 35, 3)]        // 2.5 rounds away from zero
        [InlineData(1000, 35, 35, 10000)]  // 1000 / 0.1
        public void WarmingPower(double load, double inner, double outer, double expected)
        {
            Assert.Equal(expected, Calculator.calculateWarmingPower(load, inner, outer), 10);
        }

        // getPower: cooler = round(f1 + f2*outer + f3*(inner-35)) away from zero; air/water =
        // round(f(volume) * (inner - flow temperature)) away from zero, f1/f2/f3 at 100/200/400 l/h,
        // else f1; air/air, fan, heater = f1. Session: inner 36, outer 40, flow temperature 10.5.
        [Theory]
        [InlineData(TYPE.TYPE_COOLER, 1000, -10, 20.5, 0, 621)] // 1000 - 400 + 20.5 = 620.5
        [InlineData(TYPE.TYPE_AWCHANGER, 3, 20, 30, 100, 77)]  // 3 * 25.5 = 76.5
        [InlineData(TYPE.TYPE_AWCHANGER, 3, 20, 30, 200, 510)] // 20 * 25.5
        [InlineData(TYPE.TYPE_AWCHANGER, 3, 20, 30, 400, 765)] // 30 * 25.5
        [InlineData(TYPE.TYPE_AWCHANGER, 3, 20, 30, 300, 77)]  // other volume: f1
        [InlineData(TYPE.TYPE_AACHANGER, 35, 20, 30, 0, 35)]
        [InlineData(TYPE.TYPE_FAN, 550, 2, 30, 0, 550)]
        [InlineData(TYPE.TYPE_HEATING, 400, 20, 30, 0, 400)]
        public void PowerPerDeviceType(TYPE type, double f1, double f2, double f3, double volume, double expected)
        {
            SetSession(36, 40);
            SessionModel.Instance.AirWaterRecuperatorModel = new AirWaterRecuperatorModel { FlowTemp = 10.5, Volume = volume };
            Assert.Equal(expected, Device(type, 100, 100, 100, 1, f1, f2, f3).getPower(), 10);
        }

        // fitsInCase: wall devices (WandDach 1) on the front or, where the side is free (positions
        // 0-3), on the side; roof devices (2) only on the roof, either way round; fans as F2 in a
        // row, stacked or, from three on, in two rows.
        [Theory]
        [InlineData(1, 280, 450, 0, 400, 800, 300, 0, true)]   // fits the 400 x 800 front
        [InlineData(1, 500, 700, 0, 400, 800, 600, 0, true)]   // too wide for the front, fits the 600 x 800 side
        [InlineData(1, 500, 700, 0, 400, 800, 600, 3, true)]   // position 3: the side counts once
        [InlineData(1, 500, 700, 0, 400, 800, 600, 4, false)]  // positions 4-6: the side does not count
        [InlineData(2, 500, 350, 0, 600, 380, 350, 0, true)]   // 500 x 350 on the 600 x 350 roof
        [InlineData(2, 300, 500, 0, 600, 380, 350, 0, true)]   // only turned: 300 <= 350, 500 <= 600
        [InlineData(2, 500, 400, 0, 600, 380, 350, 0, false)]  // roof too shallow; the front is not tried
        [InlineData(1, 250, 250, 2, 400, 400, 100, 0, false)]  // 2 fans: 500 > 400 in a row and stacked
        [InlineData(1, 250, 250, 3, 600, 600, 100, 0, true)]   // 3 fans: 750 too long, 2 rows of 2: 500 x 500
        [InlineData(1, 250, 250, 5, 600, 600, 100, 0, false)]  // 5 fans: 2 rows of 3 need 750
        public void FitsInCase(int wandDach, double w, double hOrDepth, int fans, double caseW, double caseH, double caseD, int position, bool expected)
        {
            // Wall devices are w x h on a face; roof devices w x depth on the roof.
            var device = fans > 0
                ? Device(TYPE.TYPE_FAN, w, hOrDepth, 100, wandDach, 300, fans)
                : wandDach == 2 ? Device(TYPE.TYPE_AACHANGER, w, 300, hOrDepth, wandDach, 50) : Device(TYPE.TYPE_AACHANGER, w, hOrDepth, 100, wandDach, 50);
            var caseModel = new ChooseArticleModel { Case = Case(caseW, caseH, caseD) };
            Assert.Equal(expected, device.fitsInCase(caseModel, position));
        }

        // matchCursor: strong enough and fitting devices go to resultWall (WandDach 1) or resultRoof;
        // outdoors (position 8) roof devices are dropped; a negative need returns both lists empty,
        // except for heaters. W: wall 500 W; R: roof 500 W; S: wall 100 W; B: wall 900 W, too big.
        [Theory]
        [InlineData(TYPE.TYPE_COOLER, 0, 500, "R", "W")] // 500 W reaches a need of 500
        [InlineData(TYPE.TYPE_COOLER, 8, 500, "", "W")]
        [InlineData(TYPE.TYPE_COOLER, 0, -1, "", "")]
        [InlineData(TYPE.TYPE_HEATING, 0, -1, "R", "W,S")]
        public void MatchCursorSplitsAndFilters(TYPE type, int position, double need, string roof, string wall)
        {
            new Phone();
            geraete Row(string nr, double w, double h, double d, double wandDach, double f1) =>
                new geraete { Geraeteart = 5, Artnr = nr, Breite = w, Hoehe = h, Tiefe = d, WandDach = wandDach, F1 = f1, Comfortcontroller = "x" };
            var rows = new[] { Row("W", 280, 450, 160, 1, 500), Row("R", 500, 300, 350, 2, 500), Row("S", 200, 200, 100, 1, 100), Row("B", 700, 2100, 300, 1, 900) }.ToList();

            var result = Requests_geraete.Instance.matchCursor(rows, type, new ChooseArticleModel { Case = Case() }, position, need);

            Assert.Equal(roof, string.Join(",", result["resultRoof"].Select(a => a.getArtNr())));
            Assert.Equal(wall, string.Join(",", result["resultWall"].Select(a => a.getArtNr())));
        }

        // From 230 V / 60 Hz: any frequency is taken at 115 V or more, only 0 Hz at 24 or 48 V;
        // -1 is ignored.
        [Theory]
        [InlineData(2, 1, 1)]  // 115 V: 50 Hz taken
        [InlineData(1, 0, 0)]  // 48 V: 0 Hz taken
        [InlineData(1, 1, 2)]  // 48 V: 50 Hz dropped
        [InlineData(3, -1, 2)] // no selection ignored
        public void FrequencyAtLowVoltageOnlyZero(int voltage, int frequency, int expected)
        {
            SessionModel.Instance.ParameterModel = new ParameterModel();
            var vm = new ParameterViewModel();
            vm.PropertyChanged += (s, e) => { };
            vm.Voltage = 3;
            vm.Frequence = 2;
            vm.Voltage = voltage;
            vm.Frequence = frequency;
            Assert.Equal(expected, vm.Frequence);
            Assert.Equal(expected, SessionModel.Instance.ParameterModel.Frequence);
            Assert.Equal(voltage, SessionModel.Instance.ParameterModel.Voltage);
        }

        // Custom sizes: each entry must parse as a whole number, else it turns red and Next is
        // disabled; Next is enabled only once all three parse.
        [Theory]
        [InlineData("Width=600|Height=800|Deep=400", true, "")]
        [InlineData("Width=600|Height=800|Deep=400|Width=6.5", false, "Width")]
        [InlineData("Width=600|Height=800|Deep=400|Height=8.5", false, "Height")]
        [InlineData("Width=600|Height=800|Deep=400|Deep=x", false, "Deep")]
        [InlineData("Height=800|Width=600", false, "")]                 // depth never typed
        [InlineData("Width=600|Deep=400|Height=x|Height=800", true, "")] // corrected entry re-enables
        public void CustomSizesMustBeWholeNumbers(string typed, bool nextEnabled, string red)
        {
            new Phone();
            SessionModel.Instance.ParameterModel = new ParameterModel();
            var page = new Page3_1_Special(((App)Application.Current).NavPage);
            foreach (var step in typed.Split('|'))
            {
                var parts = step.Split('=');
                page.FindByName<InputWithIcon>(parts[0]).Entry.Text = parts[1];
            }
            Assert.Equal(nextEnabled, page.FindByName<RectangleButton>("_buttonNext").IsEnabled);
            foreach (var name in new[] { "Width", "Height", "Deep" })
            {
                Assert.Equal(name == red, page.FindByName<InputWithIcon>(name).Entry.TextColor == Color.Red);
            }
        }

        // Heat load: a whole number enables Next and is stored; anything else turns red, disables
        // Next and leaves the stored heat load alone.
        [Theory]
        [InlineData("2.5|250", true)]  // corrected: enabled again
        [InlineData("250|2.5", false)] // 250 stays stored
        public void HeatLoadMustBeWholeNumber(string typed, bool valid)
        {
            new Phone();
            SetSession(35, 40, "100");
            var page = new Page3_4_PowerDissipation(((App)Application.Current).NavPage);
            var entry = page.FindByName<InputWithIcon>("_inputPowerDissipation").Entry;
            foreach (var text in typed.Split('|'))
            {
                entry.Text = text;
            }
            Assert.Equal(valid, page.FindByName<RectangleButton>("_buttonNext").IsEnabled);
            Assert.Equal(valid ? Color.Black : Color.Red, entry.TextColor);
            Assert.Equal("250", SessionModel.Instance.PowerDissipationModel.Power);
        }

        // Device buttons: fan and air/air exchanger only while outer < inner, cooling unit only while
        // outer <= 55; air/water exchanger and heater always; shown buttons numbered 1, 2, ... in order.
        [Theory]
        [InlineData(35, 30, "1. Filter fan|2. Air/air heat exchanger|3. Cooling unit|4. Air/water heat exchanger|5. Heater")]
        [InlineData(55, 55, "1. Cooling unit|2. Air/water heat exchanger|3. Heater")]
        [InlineData(60, 56, "1. Filter fan|2. Air/air heat exchanger|3. Air/water heat exchanger|4. Heater")]
        [InlineData(35, 56, "1. Air/water heat exchanger|2. Heater")]
        public void DeviceButtonsByTemperature(int inner, int outer, string shown)
        {
            new Phone();
            SetSession(inner, outer);
            var page = new Page4Selection(((App)Application.Current).NavPage);
            var buttons = new[] { "_buttonFan", "_buttonAirHeat", "_buttonCooling", "_buttonWater", "_buttonHeating" }
                .Select(n => page.FindByName<RectangleIconButton>(n));
            Assert.Equal(shown, string.Join("|", buttons.Where(b => b.IsVisible).Select(b => b.Text)));
        }

        // Like the cooling unit page (FlowTests.CoolingUnit_WallAndRoofListsAndNoneErrorPopup):
        // without a wall device the page starts on the roof list, and its first device replaces the
        // one left from an earlier page.
        [Theory]
        [InlineData(TYPE.TYPE_HEATING)]
        [InlineData(TYPE.TYPE_AACHANGER)]
        public void DevicePageWithoutWallDeviceStartsOnRoof(TYPE type)
        {
            new Phone();
            SetSession(35, 40);
            var s = SessionModel.Instance;
            var roof = Device(type, 500, 300, 350, 2, 400);
            s.DeviceModel.L_ArtModelWall = new System.Collections.Generic.List<ArticleModelPHP>();
            s.DeviceModel.L_ArtModelRoof = new System.Collections.Generic.List<ArticleModelPHP> { roof };
            s.DeviceModel.Article = Device(TYPE.TYPE_COOLER, 280, 450, 160, 1, 500);
            var nav = ((App)Application.Current).NavPage;
            var page = type == TYPE.TYPE_HEATING ? (Page)new Page4_X_1(nav, type) : new Page4_5_AirAirRecuperator(nav);
            Assert.Same(roof, s.DeviceModel.Article);
        }

        [Theory]
        [InlineData("DEVICES_BUTTON_3", "{0}. Heater")]
        [InlineData("NO_SUCH_KEY", "NO_SUCH_KEY")] // absent key: the key itself
        [InlineData(null, "")]
        public void TranslateFallsBackToKey(string key, string expected)
        {
            new Phone();
            Assert.Equal(expected, new TranslateExtension { Text = key }.ProvideValue(null));
        }
    }
}
