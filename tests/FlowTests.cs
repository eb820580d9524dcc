/*
 * Flow tests: one per thing the app does for its user. Each starts App as the head starts it
 * (new Phone()), drives it as a user does (typing, picking, tapping, selecting popup rows) and
 * checks what the user sees or gets. The session is a process-wide singleton, so every test sets
 * the inputs it relies on.
 */
using System.Linq;
using System.Text.RegularExpressions;
using AlvaLor.Logic.ProjectTitleLogic;
using AlvaLor.Logic.SessionModel;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace AlvaLor.Tests
{
    public class FlowTests
    {
        /// <summary>
        /// Reads the singleton on every access, so an assertion sees whatever the pages stored
        /// during the commands just run. Tests in the assembly run one at a time, because Phone.cs
        /// turns off xUnit parallelization, so no other test changes the session or the popup stack
        /// meanwhile.
        /// </summary>
        private static SessionModel Session => SessionModel.Instance;

        /// <summary>
        /// Starts the app and walks title, parameters (outside/inside °C, 230 V, 50 Hz), casing SR,
        /// first case SR 3060.2000 (or the group and row given), placement 0 and heat load until
        /// page T is shown.
        /// </summary>
        private static Phone Open<T>(int outside = 40, int inside = 35, string power = "500", string title = "Demo", int group = 2, int enclosure = 0) where T : Page
        {
            // Each Phone starts the app from scratch on the project title page. The session is not
            // reset, so values from earlier tests stay in it.
            var phone = new Phone();
            // Holds one row of commands per page, in the order the pages appear: title,
            // parameters, casing, enclosure list, placement, heat load. Each row fills its page
            // and ends with Next. A row only makes sense on its own page, because Phone.Do asserts
            // that no command prints an error.
            var steps = new[]
            {
                new[] { "type _BracketEntry " + title, "tap _buttonNext" },
                new[] { "pick _outerTemperature " + outside, "pick _innerTemperature " + inside, "pick _voltage 3", "pick _frequency 1", "tap _buttonNext" },
                new[] { "pick _dropdownSystem " + group, "tap _buttonNext" },
                new[] { "tap _dropdownSortableArticle", "select " + enclosure, "tap _buttonNext" },
                new[] { "tap _dropdownPositionWithImage", "select 0", "tap _buttonNext" },
                new[] { "type _inputPowerDissipation " + power, "tap _buttonNext" },
            };
            // TakeWhile checks the current page before each row, and the row runs inside the loop
            // body before the next check. So the walk stops on the first page of type T. For
            // example, Open<Page3_2_ChooseArticle>() runs the title, parameters and casing rows
            // and stops before the enclosure list row. For Page4Selection, all six rows run.
            foreach (var step in steps.TakeWhile(s => !(phone.Activity.CurrentPage is T)))
            {
                phone.Do(step);
            }
            // Fails the test instead of returning a phone on another page. This happens when T
            // lies beyond the six rows, or when a chosen group or enclosure keeps a Next button
            // from moving on.
            Assert.IsType<T>(phone.Activity.CurrentPage);
            return phone;
        }

        /// <summary>The rows of the list in the top popup, as the screen shows them.</summary>
        private static string[] Rows(string screen)
        {
            // LastIndexOf takes the last popup section of the screen, which is the topmost popup.
            // If no popup is shown, it returns -1 and Substring throws, so call this only while a
            // list popup is open.
            var popup = screen.Substring(screen.LastIndexOf("=== popup"));
            // In multiline mode, each line that is indented and starts with a number and a colon
            // is one row. For example, "  0: SR 3060.2000 600 x 2000 x 500mm" yields the text
            // after "0: ". Trim also removes a trailing carriage return that (.*) captures before
            // the line end.
            return Regex.Matches(popup, @"^\s+\d+: (.*)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value.Trim()).ToArray();
        }

        /// <summary>
        /// Null means no popup is open. A non-null value is the type name of the popup pushed last.
        /// </summary>
        private static string TopPopup => PopupNavigation.PopupStack.LastOrDefault()?.GetType().Name;

        [Fact]
        public void ProjectTitle_TypedTitleGoesToSessionAndNextOpensParameters()
        {
            var phone = new Phone();
            Assert.IsType<Page1ProjectTitle>(phone.Activity.CurrentPage);
            // The title is checked only after Next, which stores it in the session and opens the
            // parameters page.
            phone.Do("type _BracketEntry Cabinet 7", "tap _buttonNext");
            Assert.Equal("Cabinet 7", Session.TitleModel.Title);
            Assert.IsType<Page2Parameter>(phone.Activity.CurrentPage);
        }

        [Fact]
        public void SiteParameters_StartValuesSessionValuesLowVoltageAndNext()
        {
            Session.ParameterModel = null; // a freshly started app has no site parameters yet
            // Open stops right after the title row, so the page shows its own start values.
            var phone = Open<Page2Parameter>();
            var screen = phone.Do();
            foreach (var start in new[] { "picker: 40 °C", "picker: 35 °C", "picker: 230 V", "picker: 50 Hz" })
                Assert.Contains(start, screen);
            phone.Do("pick _outerTemperature 30", "pick _innerTemperature 20", "pick _voltage 4", "pick _frequency 2");
            // MaxTempOut holds the outside temperature and MinTempOut the inside one. Voltage and
            // frequency are stored as the picked positions, as the 0/0 pair below shows for 24 V.
            Assert.Equal((30, 20, 4, 2), (Session.ParameterModel.MaxTempOut, Session.ParameterModel.MinTempOut, Session.ParameterModel.Voltage, Session.ParameterModel.Frequence));
            // Keeping a reference to the picker lets the test read its items after the voltage
            // change rebuilds them.
            var frequency = ((Page2Parameter)phone.Activity.CurrentPage).FindByName<LabelAndPicker>("_frequency").PickerControl;
            // Position 1 is 48 V. At that voltage the frequency list is cut to the single 0 Hz
            // entry.
            phone.Do("pick _voltage 1");
            Assert.Equal(new[] { "0 Hz" }, frequency.Items);
            Assert.Equal((1, 0), (Session.ParameterModel.Voltage, Session.ParameterModel.Frequence)); // the 0 Hz shown is used
            // Header goes back one page. Going back to the title page and tapping Next builds a
            // new parameters page, which must read its pickers from the session.
            phone.Do("pick _voltage 3", "tap Header", "tap _buttonNext"); // a new parameters page shows the session's values
            screen = phone.Do();
            Assert.Contains("picker: 30 °C", screen);
            Assert.Contains("picker: 20 °C", screen);
            // Position 0 of each picker is used here, so a stored 0 must come back as the first
            // entry and not as an empty picker.
            screen = phone.Do("pick _outerTemperature 0", "pick _voltage 0", "tap Header", "tap _buttonNext"); // first entries too
            Assert.Contains("picker: 0 °C", screen);
            Assert.Contains("picker: 24 V", screen);
            // Frequency is 0 because 24 V, like 48 V, allows only 0 Hz.
            Assert.Equal((0, 0, 0), (Session.ParameterModel.MaxTempOut, Session.ParameterModel.Voltage, Session.ParameterModel.Frequence));
            phone.Do("tap _buttonNext");
            Assert.IsType<Page3Casing>(phone.Activity.CurrentPage);
        }

        [Fact]
        public void EnclosureSystem_GroupsInLanguageNextDisabledForSO()
        {
            // Open stops after the parameters row, before any group is picked.
            var phone = Open<Page3Casing>();
            var screen = phone.Do("pick _dropdownSystem 1");
            Assert.Contains("picker: SO Custom size", screen);
            Assert.Contains("button: Select enclosure (disabled)", screen);
            screen = phone.Do("pick _dropdownSystem 0");
            Assert.Contains("picker: KG Compact enclosure", screen);
            Assert.DoesNotContain("(disabled)", screen);
            phone.Do("tap _buttonNext");
            Assert.IsType<Page3_2_ChooseArticle>(phone.Activity.CurrentPage);
            screen = phone.Do("tap _dropdownSortableArticle");
            // Only the four KG enclosures are listed after group KG is picked, so the list follows
            // the group chosen on the casing page.
            Assert.Equal(4, Rows(screen).Length);
            Assert.All(Rows(screen), r => Assert.StartsWith("KG ", r));
            // Cancel closes the list popup. The first Header returns to the casing page, the
            // second to the parameters page, and Next builds a new casing page.
            screen = phone.Do("tap _buttonCancel", "tap Header", "tap Header", "tap _buttonNext"); // a new casing page keeps KG
            Assert.Contains("picker: KG Compact enclosure", screen);
            ((Page3Casing)phone.Activity.CurrentPage).FindByName<Dropdown>("_dropdownSystem").PickerControl.SelectedIndex = -1;
            // Clearing the selection from code disables the button again, so its state follows
            // SelectedIndex and not only picks made by the user.
            Assert.Contains("button: Select enclosure (disabled)", phone.Do());
        }

        [Fact]
        public void CustomSize_WholeNumbersOnlyAndNextOpensPositionWithThatCase()
        {
            var phone = Open<Page3Casing>();
            phone.Do("tap _buttonManualInput");
            var page = Assert.IsType<Page3_1_Special>(phone.Activity.CurrentPage);
            // "8x0" does not parse as a whole number. Its entry turns red, and Next stays disabled
            // even though width and depth are valid.
            var screen = phone.Do("type Width 600", "type Height 8x0", "type Deep 300");
            Assert.Equal(Color.Red, page.FindByName<InputWithIcon>("Height").Entry.TextColor);
            Assert.Contains("button: Continue to placement (disabled)", screen);
            // Retyping a valid height clears the red colour. K-factor position 0 is shown as "3,5"
            // and stored as 3.5, as the tuple below checks.
            screen = phone.Do("type Height 800", "pick _dropdownKFactor 0");
            Assert.Equal(Color.Black, page.FindByName<InputWithIcon>("Height").Entry.TextColor);
            Assert.Contains("picker: 3,5", screen);
            phone.Do("tap _buttonNext");
            Assert.IsType<Page3_3_Position>(phone.Activity.CurrentPage);
            // The session case is built from the typed sizes and the k-factor, not taken from the
            // catalogue.
            var c = Session.ChooseArticleModel.Case;
            Assert.Equal((600d, 800d, 300d, 3.5), (c.Breite, c.Hoehe, c.Tiefe, c.KFaktor));
            Assert.Contains("Custom-sized enclosure", phone.Do());
            // From the placement page, Header goes to the custom page, a second Header goes to the
            // casing page, and manual input opens a new custom page.
            Assert.Contains("picker: 3,5", phone.Do("tap Header", "tap Header", "tap _buttonManualInput")); // a new custom page keeps it
        }

        [Fact]
        public void ChooseEnclosure_SortedByDepthAndHeightPickedGoesToSession()
        {
            // Open stops after the casing row, which picks the SR group.
            var phone = Open<Page3_2_ChooseArticle>();
            phone.Do("tap _dropdownSortableArticle");
            // Depths 400, 500 and 600 mm give this ascending order.
            Assert.Equal(new[] { "SR 3120.2200 1200 x 2200 x 400mm", "SR 3060.2000 600 x 2000 x 500mm", "SR 3080.1800 800 x 1800 x 600mm" },
                Rows(phone.Do("tap _buttonSortByDepth")));
            // After the list is sorted again, the session case is the new top row.
            Assert.Equal("31202200", Session.ChooseArticleModel.Case._id); // the case shown is the one chosen
            // Heights 1800, 2000 and 2200 mm reverse the depth order.
            Assert.Equal(new[] { "SR 3080.1800 800 x 1800 x 600mm", "SR 3060.2000 600 x 2000 x 500mm", "SR 3120.2200 1200 x 2200 x 400mm" },
                Rows(phone.Do("tap _buttonSortByHeight")));
            // Row 2 of the height order is 3120.2200, the same case as before. Selecting it closes
            // the popup.
            phone.Do("select 2");
            Assert.Null(TopPopup);
            Assert.Equal("31202200", Session.ChooseArticleModel.Case._id);
            Assert.Contains("SR 3120.2200", phone.Do("tap _buttonNext"));
            Assert.IsType<Page3_3_Position>(phone.Activity.CurrentPage);
        }

        [Fact]
        public void Placement_SevenPlacementsPickedGoesToSession()
        {
            var phone = Open<Page3_3_Position>();
            // The seven rows match placement indices 0 to 6.
            var rows = Rows(phone.Do("tap _dropdownPositionWithImage"));
            Assert.Equal(7, rows.Length);
            Assert.Equal("Enclosure within a row, wall-mounted, roof covered", rows[6]);
            // Selecting row 3 stores both its index and its name, and the placement label shows
            // that name.
            var screen = phone.Do("select 3");
            Assert.Null(TopPopup);
            Assert.Equal(3, Session.PositionModel.Index);
            Assert.Equal("First or last enclosure in a row, wall-mounted", Session.PositionModel.PositionName);
            Assert.Contains("[_lbl_Text] First or last enclosure in a row, wall-mounted", screen);
        }

        [Fact]
        public void HeatLoad_WholeNumberAndPopupComputesFromTemperatures()
        {
            var phone = Open<Page3_4_PowerDissipation>();
            var page = (Page3_4_PowerDissipation)phone.Activity.CurrentPage;
            // 12.5 is not a whole number, so the entry turns red and Next is disabled.
            var screen = phone.Do("type _inputPowerDissipation 12.5");
            Assert.Contains("button: Continue to device type (disabled)", screen);
            Assert.Equal(Color.Red, page.FindByName<InputWithIcon>("_inputPowerDissipation").Entry.TextColor);
            phone.Do("tap _buttonCalculate");
            Assert.Equal("PopupPowerDissipation", TopPopup);
            // 4.4 m² * 5.5 W/m²K * (45 - 30) K = 363 W
            screen = phone.Do("type _outerTemperature 30", "type _innerTemperature 45", "tap _buttonCalculate");
            // The popup's own calculate button closes the popup and writes the result into the
            // heat load entry. A whole-number result enables Next and stores the value in the
            // session as text.
            Assert.Null(TopPopup);
            Assert.Contains("entry: 363", screen);
            Assert.DoesNotContain("(disabled)", screen);
            Assert.Equal("363", Session.PowerDissipationModel.Power);
            phone.Do("tap _buttonNext");
            Assert.IsType<Page4Selection>(phone.Activity.CurrentPage);
        }

        [Fact]
        public void DeviceChoice_CaseNeededPowerNumberedButtonsAndSummary()
        {
            // The need is 500 W minus the surface term: 500 - 4.4 * 5.5 * (35 - 40) = 500 + 121 =
            // 621 W, because the hotter outside adds heat.
            var phone = Open<Page4Selection>(40, 35, "500");
            var screen = phone.Do();
            Assert.Contains("SR 3060.2000", screen);
            Assert.Contains("Required cooling capacity: 621 W", screen);
            // The visible buttons are numbered in order. With outside 40 above inside 35 and at
            // most 55, only the cooling unit, the air/water exchanger and the heater are shown.
            Assert.Contains("1. Cooling unit", screen);
            Assert.Contains("2. Air/water heat exchanger", screen);
            Assert.Contains("3. Heater", screen);
            Assert.DoesNotContain("Filter fan", screen); // outside not below inside: no fan, no air/air
            Assert.DoesNotContain("Air/air", screen);
            screen = phone.Do("tap _infoButton");
            Assert.Equal("PopupParameterSummary", TopPopup);
            Assert.Contains("Effective surface area: 4.4 m²", screen);
            Assert.Contains("Heat still to be removed: 621 W", screen);
            // Tapping the popup itself closes it.
            phone.Do("tap PopupParameterSummary");
            Assert.Null(TopPopup);
        }

        [Fact]
        public void CoolingUnit_WallAndRoofListsAndNoneErrorPopup()
        {
            var phone = Open<Page4Selection>(40, 35, "500");
            // The cooling page repeats the 621 W need from the selection page.
            Assert.Contains("Required cooling capacity: 621 W", phone.Do("tap _buttonCooling"));
            Assert.IsType<Page4_1_CoolingDevice>(phone.Activity.CurrentPage);
            // Both wall units reach 621 W. The list shows each unit with its capacity.
            Assert.Equal(new[] { "CU-W1000 - 870 W", "CU-W2000 - 1750 W" }, Rows(phone.Do("tap _dropdownCoolingDevice")));
            Assert.Equal(new[] { "CU-R1000 - 870 W" }, Rows(phone.Do("tap _buttonRoof")));
            Assert.Equal("CU-R1000", Session.DeviceModel.Article.getArtNr()); // the device shown is the one chosen
            // Selecting closes the list. Reopening it and switching back to wall makes the first
            // wall unit the session device.
            phone.Do("select 0", "tap _dropdownCoolingDevice", "tap _buttonWall");
            Assert.Equal("CU-W1000", Session.DeviceModel.Article.getArtNr());
            // Cancel closes the list. Header returns to the selection page, and a second Header
            // returns to the heat load page. With 2000 W the need becomes 2121 W, which no listed
            // unit reaches, so Cooling leaves the app on the selection page with an error popup.
            var screen = phone.Do("tap _buttonCancel", "tap Header", "tap Header", "type _inputPowerDissipation 2000", "tap _buttonNext", "tap _buttonCooling");
            Assert.IsType<Page4Selection>(phone.Activity.CurrentPage);
            Assert.Equal("PopupTextOnly", TopPopup);
            Assert.Contains("No cooling unit matches your data.", screen);
            // KG 2060.0380 is too low for every wall unit: the page starts on the roof list.
            Assert.Contains("[_lbl_Text] CU-R0500 - 435 W", Open<Page4Selection>(40, 35, "300", group: 0, enclosure: 2).Do("tap _buttonCooling"));
            // Open started a new phone. The session device is now the first roof unit, because the
            // page opened on the roof list.
            Assert.Equal("CU-R0500", Session.DeviceModel.Article.getArtNr());
        }

        [Fact]
        public void AirWaterExchanger_MatchingListsAndNoneErrorPopup()
        {
            var phone = Open<Page4Selection>(40, 35, "1000");
            // The heat load of 1000 W gives a need of 1000 + 121 = 1121 W.
            phone.Do("tap _buttonWater", "tap _buttonNext"); // start selection 10 °C, 200 l/h: F2 * (35 - 10)
            Assert.IsType<Page4_X_1>(phone.Activity.CurrentPage);
            Assert.Equal(new[] { "AW-W1600 - 1600 W" }, Rows(phone.Do("tap _dropdownDevice")));
            // The roof list again replaces the session device with its first row.
            Assert.Equal(new[] { "AW-R1300 - 1300 W" }, Rows(phone.Do("tap _buttonRoof")));
            Assert.Equal("AW-R1300", Session.DeviceModel.Article.getArtNr());
            // Cancel and Header return to the flow page. With the new flow temperature no
            // exchanger reaches the need, so Next keeps the app on the air/water page and shows
            // the error.
            var screen = phone.Do("tap _buttonCancel", "tap Header", "pick _dropdownFlowTemperature 20", "tap _buttonNext");
            Assert.IsType<Page4_2_AirWaterRecuperator>(phone.Activity.CurrentPage);
            Assert.Contains("No air/water heat exchanger matches your data.", screen);
        }

        [Fact]
        public void Heater_CoversSurfaceLossAndNoneErrorPopup()
        {
            var phone = Open<Page4Selection>(40, 35, "500");
            // 4.4 m² * 5.5 W/m²K * (10 - 5) K = 121 W: HE-W0050 is too weak
            phone.Do("tap _buttonHeating", "pick _dropdownOuterTemperature 35", "pick _dropdownInnerTemperature 20", "tap _buttonNext");
            // The heater list uses the same device page type as the air/water exchanger, opened
            // for its own device type.
            Assert.IsType<Page4_X_1>(phone.Activity.CurrentPage);
            Assert.Equal(new[] { "HE-W0150 - 150 W", "HE-W0400 - 400 W", "HE-W1000 - 1000 W" }, Rows(phone.Do("tap _dropdownDevice")));
            Assert.Equal(new[] { "HE-R0250 - 250 W", "HE-R0800 - 800 W" }, Rows(phone.Do("tap _buttonRoof")));
            // With the new temperature pair no heater covers the loss, so Next stays on the heater
            // page and shows the error.
            var screen = phone.Do("tap _buttonCancel", "tap Header", "pick _dropdownOuterTemperature 0", "pick _dropdownInnerTemperature 40", "tap _buttonNext");
            Assert.IsType<Page4_3_Heating>(phone.Activity.CurrentPage);
            Assert.Contains("No heater matches your data.", screen);
        }

        [Fact]
        public void Fan_AltitudeAndAirFlowListsAndNoneErrorPopup()
        {
            var phone = Open<Page4Selection>(25, 35, "1000");
            // Outside 25 is below inside 35, so the filter fan button appears first.
            Assert.Contains("1. Filter fan", phone.Do());
            // air flow = factor * (1000 - 242) W / 10 K: 3.1 -> 235 m³/h at the start selection 0-99 m, 4.1 -> 311 m³/h at 1500-1999 m
            phone.Do("tap _buttonFan", "tap _buttonNext");
            // Every listed wall fan reaches the 235 m³/h needed at the start altitude.
            Assert.Equal(new[] { "FA-W0250 - 250 m³/h", "FA-W0550 - 550 m³/h", "FA-W0800 - 800 m³/h" }, Rows(phone.Do("tap _dropdownDevice")));
            Assert.Equal(new[] { "FA-R0300 - 300 m³/h", "FA-R0700 - 700 m³/h" }, Rows(phone.Do("tap _buttonRoof")));
            phone.Do("tap _buttonCancel", "tap Header", "pick _dropdownAltitude 7", "tap _buttonNext", "tap _dropdownDevice");
            // At the higher altitude, the 300 m³/h roof fan drops out and only the 700 m³/h one
            // remains.
            Assert.Equal(new[] { "FA-R0700 - 700 m³/h" }, Rows(phone.Do("tap _buttonRoof")));
            // Three Headers go from the fan list to the altitude page, then to the selection page,
            // then to the heat load page. At 5000 W no fan delivers the air flow, so Next stays on
            // the altitude page and shows the error.
            var screen = phone.Do("tap _buttonCancel", "tap Header", "tap Header", "tap Header", "type _inputPowerDissipation 5000", "tap _buttonNext", "tap _buttonFan", "tap _buttonNext");
            Assert.IsType<Page4_4_FanAltitude>(phone.Activity.CurrentPage);
            Assert.Contains("No filter fan matches your data.", screen);
        }

        [Fact]
        public void AirAirExchanger_NeededWattPerKelvinAndNoneErrorPopup()
        {
            var phone = Open<Page4Selection>(25, 35, "500");
            phone.Do("tap _buttonAirHeat");
            Assert.IsType<Page4_5_AirAirRecuperator>(phone.Activity.CurrentPage);
            // 500 W / (35 - 25) K = 50 W/K
            Assert.Equal(new[] { "AA-W050 - 50 W/K" }, Rows(phone.Do("tap _dropdownAADevice")));
            // Wall and roof lists are filtered by the same W/K need.
            Assert.Equal(new[] { "AA-R050 - 50 W/K" }, Rows(phone.Do("tap _buttonRoof")));
            Assert.Equal("AA-R050", Session.DeviceModel.Article.getArtNr());
            // Select 0 closes the list, and Next shows the chosen exchanger on the recommendation
            // page.
            Assert.Contains("[_labelDeviceName] AA-R050 - 50 W/K", phone.Do("select 0", "tap _buttonNext"));
            // Three Headers go from the recommendation page to the exchanger page, then to the
            // selection page, then to the heat load page.
            phone.Do("tap Header", "tap Header", "tap Header", "type _inputPowerDissipation 450", "tap _buttonNext", "tap _buttonAirHeat");
            Assert.Equal(new[] { "AA-W050 - 50 W/K" }, Rows(phone.Do("tap _dropdownAADevice"))); // 45 W/K: the stronger one
            // 600 W / 10 K = 60 W/K, which is more than the strongest listed 50 W/K. Tapping the
            // button therefore stays on the selection page and shows the error.
            var screen = phone.Do("tap _buttonCancel", "tap Header", "tap Header", "type _inputPowerDissipation 600", "tap _buttonNext", "tap _buttonAirHeat");
            Assert.IsType<Page4Selection>(phone.Activity.CurrentPage);
            Assert.Contains("No air/air heat exchanger matches your data.", screen);
        }

        [Fact]
        public void Recommendation_DeviceStandardPowerAndExplanation()
        {
            var phone = Open<Page4Selection>(40, 35, "500");
            // Row 1 of the wall list is the 1750 W unit.
            var screen = phone.Do("tap _buttonCooling", "tap _dropdownCoolingDevice", "select 1", "tap _buttonNext");
            Assert.IsType<Page5Recommendation>(phone.Activity.CurrentPage);
            Assert.Contains("[_labelDeviceName] CU-W2000 - 1750 W", screen);
            Assert.Contains("Cooling capacity L35/L35: 2000 W", screen); // 3750 - 50 * 35
            screen = phone.Do("tap _infoButton");
            Assert.Equal("PopupTextOnly", TopPopup);
            // The info popup repeats the title, the enclosure and the need from earlier pages.
            Assert.Contains("Project: Demo", screen);
            Assert.Contains("Enclosure: SR 3060.2000", screen);
            Assert.Contains("Required cooling capacity: 621 W", screen);
            phone.Do("tap PopupTextOnly");
            Assert.Null(TopPopup);
        }

        [Fact]
        public void SendByMail_MailWithTitleAndBodyOrNoMailPopup()
        {
            var phone = Open<Page4Selection>(40, 35, "500", "Cabinet 7");
            // The heater need is 4.4 * 5.5 * (10 - 5) = 121 W. The first Next opens the heater
            // list, and the second opens the recommendation with its first device.
            phone.Do("tap _buttonHeating", "pick _dropdownOuterTemperature 35", "pick _dropdownInnerTemperature 20", "tap _buttonNext", "tap _buttonNext");
            // Next on the recommendation sends the mail, which the phone prints with a "mail:"
            // prefix.
            var printed = phone.Do("tap _buttonNext");
            Assert.Contains("mail: Project: Cabinet 7", printed);
            Assert.Contains("Article number: HE-W0150", printed);
            Assert.Contains("Required heating power: 121 W", printed);
            Assert.Contains("This email was created with the AlvaLor app.", printed);
            var messenger = CrossMessaging.Current.EmailMessenger;
            // The messenger is process-wide. The finally block turns sending back on, so later
            // tests can still send mail even if an assertion here fails.
            messenger.CanSendEmail = false;
            try
            {
                // With no mail account, the same Next prints no mail and shows a text popup
                // instead.
                printed = phone.Do("tap _buttonNext");
                Assert.DoesNotContain("mail:", printed);
                Assert.Equal("PopupTextOnly", TopPopup);
                Assert.Contains("No email account is set up on this phone", printed);
            }
            finally
            {
                messenger.CanSendEmail = true;
            }
        }

        [Fact]
        public void CommonChrome_BackFooterOpenWebsiteAndPopupsClose()
        {
            var phone = Open<Page4Selection>(40, 35, "500");
            // Info on a device page opens the website popup and not a summary.
            phone.Do("tap _buttonCooling", "tap _infoButton");
            Assert.Equal("Helvetica", ((Page)phone.Activity.CurrentPage).FindByName<Label>("_lbl_TopSubheader").FontFamily);
            Assert.Equal("PopupOpenURL", TopPopup);
            // Opening the website prints an "open" line and closes the popup.
            Assert.Contains("open http://www.thermvendor.example/", phone.Do("tap _buttonOpenURL"));
            Assert.Null(TopPopup);
            // The footer opens the legal notice as a text popup on any page.
            var screen = phone.Do("tap Footer");
            Assert.Equal("PopupTextOnly", TopPopup);
            Assert.Contains("Legal notice", screen);
            Assert.Contains("Example Company Ltd", screen);
            phone.Do("tap PopupTextOnly");
            Assert.Null(TopPopup);
            // Header on the cooling page returns to the device choice page.
            phone.Do("tap Header");
            Assert.IsType<Page4Selection>(phone.Activity.CurrentPage);
        }

        [Fact]
        public void TitleCheck_TypedTitleValidUnlessNullOrEmpty()
        {
            // No page calls the title check; it is applied to what the user typed.
            var phone = new Phone();
            var entry = ((Page1ProjectTitle)phone.Activity.CurrentPage).FindByName<BracketEntry>("_BracketEntry").Entry;
            phone.Do("type _BracketEntry Cabinet 7");
            Assert.True(ProjectTitleLogic.Instance.GetTitleModel(entry.Text).Valid);
            // A type command without text clears the entry, and an empty title is invalid.
            phone.Do("type _BracketEntry");
            Assert.False(ProjectTitleLogic.Instance.GetTitleModel(entry.Text).Valid);
            Assert.False(ProjectTitleLogic.Instance.GetTitleModel(null).Valid);
            Assert.True(ProjectTitleLogic.Instance.GetTitleModel(" ").Valid); // only null or empty is invalid
        }

        [Fact]
        public void OtherControls_BuildFromXamlAndDropdownOpensListPopup()
        {
            // Starting a phone sets up the app. The test page is then pushed onto the app's own
            // navigation, and its controls are reached by type name because they have no x:Name.
            var phone = new Phone();
            var dropdown = new ImageAndTextDropdown();
            var page = new ContentPage { Content = new StackLayout { Children = { dropdown, new PickerWithIcon(), new LabelAndInput { LabelText = "Width" } } } };
            phone.Activity.CurrentPage.Navigation.PushAsync(page);
            var screen = phone.Do("type PickerWithIcon 12", "type LabelAndInput 34");
            // The bracketed names are the controls' inner elements, so this shows that each
            // control builds its own parts from XAML.
            Assert.Contains("[Input] entry: 12", screen);
            Assert.Contains("[Label] Width", screen);
            Assert.Contains("[Entry] entry: 34", screen);
            phone.Do("tap ImageAndTextDropdown");
            var popup = Assert.IsType<PopupImageAndTextDropdown>(PopupNavigation.PopupStack.Last());
            // The dropdown and its popup share a single ListView instance, so rows set on the
            // dropdown are the rows the popup shows.
            Assert.Same(popup.ListView, dropdown.ListView);
            phone.Do("tap _buttonCancel");
            Assert.Null(TopPopup);
            // The popup is pushed directly, without any page asking for it. Tapping OK must close
            // it.
            PopupNavigation.PushAsync(new PopupTitleBody { BodyText = "Body text" });
            screen = phone.Do();
            Assert.Contains("Body text", screen);
            Assert.Contains("button: OK", screen);
            phone.Do("tap _buttonOk");
            Assert.Null(TopPopup);
        }
    }
}
