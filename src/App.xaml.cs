/*
 * Builds the app's root navigation. The constructor fills a code-built resource dictionary of
 * colors, per-platform font sizes and styles, then wraps the first page in a NavigationPage and
 * makes that the MainPage. Styles read earlier entries by key, so those entries must be added
 * first.
 */
using System;
using AlvaLor.Interfaces;
using Xamarin.Forms;

namespace AlvaLor
{
    public partial class App : Application, IContentPageExtension, IDisposable
    {
        private NavigationPage _NavPage;
        private bool disposedValue;

        public NavigationPage NavPage { get { return this._NavPage; } }

        public App()
        {
            InitializeComponent();

            var page1 = new Page1ProjectTitle();
            _NavPage = new NavigationPage(page1);
            page1.NavPage = _NavPage;
            // Hides the bar only for this first page.
            NavigationPage.SetHasNavigationBar(page1, false);
            MainPage = _NavPage;
        }

        public void setAnimation()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing; no other resources are released.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            this.Resources = resources;

            resources.Add("textColor", Color.White);
            resources.Add("backgroundColor", Color.Black);
            resources.Add("placeholderColor", Color.FromHex("#A0A5AA"));
            resources.Add("lighterGray", Color.FromHex("#A0A5AA"));
            resources.Add("lightGray", Color.FromHex("#757575"));
            resources.Add("mediumGray", Color.FromHex("#676B6D"));
            resources.Add("darkGray", Color.FromHex("#262626"));
            resources.Add("pink", Color.FromHex("#E3006A"));
            resources.Add("titaniumWhite", Color.FromHex("#DCE0E0"));

            resources.Add("fontSizeExtraExtraSmall", new OnPlatform<double> { iOS = 9d, Android = 10d });
            resources.Add("fontSizeExtraSmall", new OnPlatform<double> { iOS = 11d, Android = 13d });
            resources.Add("fontSizeSmall", new OnPlatform<double> { iOS = 12d, Android = 14d });
            resources.Add("fontSizeMedium", new OnPlatform<double> { iOS = 14d, Android = 16d });
            resources.Add("fontSizeLarge", new OnPlatform<double> { iOS = 16d, Android = 18d });
            resources.Add("fontSizeExtraLarge", new OnPlatform<double> { iOS = 18d, Android = 20d });
            resources.Add("standardFont", "Helvetica");

            var outerLayout = new Style(typeof(StackLayout));
            AddSetter(outerLayout, View.MarginProperty, new Thickness(0d, 10d, 0d, 0d));
            AddSetter(outerLayout, Layout.PaddingProperty, new Thickness(15d, 0d));
            AddSetter(outerLayout, View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
            resources.Add("outerLayout", outerLayout);

            var innerLayout = new Style(typeof(StackLayout));
            AddSetter(innerLayout, Layout.PaddingProperty, new Thickness(5d, 0d));
            AddSetter(innerLayout, View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
            resources.Add("innerLayout", innerLayout);

            var labelStyle = new Style(typeof(Label));
            AddSetter(labelStyle, Label.TextColorProperty, resources["titaniumWhite"]);
            AddSetter(labelStyle, Label.FontSizeProperty, resources["fontSizeSmall"]);
            AddSetter(labelStyle, Label.FontFamilyProperty, resources["standardFont"]);
            resources.Add("labelStyle", labelStyle);

            var labelSecondaryStyle = new Style(typeof(Label));
            AddSetter(labelSecondaryStyle, Label.TextColorProperty, resources["lighterGray"]);
            AddSetter(labelSecondaryStyle, Label.FontSizeProperty, resources["fontSizeMedium"]);
            AddSetter(labelSecondaryStyle, Label.FontFamilyProperty, resources["standardFont"]);
            resources.Add("labelSecondaryStyle", labelSecondaryStyle);

            var dropdownLabel = new Style(typeof(Label));
            AddSetter(dropdownLabel, Label.TextColorProperty, Color.FromHex("#000000"));
            AddSetter(dropdownLabel, View.MarginProperty, new Thickness(8d, 12d));
            AddSetter(dropdownLabel, Label.FontSizeProperty, resources["fontSizeSmall"]);
            AddSetter(dropdownLabel, Label.FontFamilyProperty, resources["standardFont"]);
            resources.Add("dropdownLabel", dropdownLabel);

            var labelAnnotationStyle = new Style(typeof(Label));
            AddSetter(labelAnnotationStyle, Label.TextColorProperty, resources["lighterGray"]);
            AddSetter(labelAnnotationStyle, Label.FontSizeProperty, resources["fontSizeExtraExtraSmall"]);
            AddSetter(labelAnnotationStyle, Label.FontFamilyProperty, resources["standardFont"]);
            resources.Add("labelAnnotationStyle", labelAnnotationStyle);

            var labelInfoStyle = new Style(typeof(Label));
            AddSetter(labelInfoStyle, Label.TextColorProperty, resources["titaniumWhite"]);
            AddSetter(labelInfoStyle, Label.FontSizeProperty, resources["fontSizeSmall"]);
            AddSetter(labelInfoStyle, Label.FontFamilyProperty, resources["standardFont"]);
            resources.Add("labelInfoStyle", labelInfoStyle);

            var labelLineHeading = new Style(typeof(Label));
            AddSetter(labelLineHeading, Label.FontSizeProperty, resources["fontSizeSmall"]);
            AddSetter(labelLineHeading, Label.FontFamilyProperty, resources["standardFont"]);
            resources.Add("labelLineHeading", labelLineHeading);

            var labelInstructionStyle = new Style(typeof(Label));
            AddSetter(labelInstructionStyle, Label.TextColorProperty, resources["titaniumWhite"]);
            AddSetter(labelInstructionStyle, Label.FontFamilyProperty, resources["standardFont"]);
            AddSetter(labelInstructionStyle, Label.FontSizeProperty, resources["fontSizeLarge"]);
            AddSetter(labelInstructionStyle, View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            resources.Add("labelInstructionStyle", labelInstructionStyle);

            var labelPopupInstructionStyle = new Style(typeof(Label));
            AddSetter(labelPopupInstructionStyle, Label.TextColorProperty, resources["titaniumWhite"]);
            AddSetter(labelPopupInstructionStyle, Label.FontFamilyProperty, resources["standardFont"]);
            AddSetter(labelPopupInstructionStyle, Label.FontSizeProperty, resources["fontSizeMedium"]);
            AddSetter(labelPopupInstructionStyle, View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            resources.Add("labelPopupInstructionStyle", labelPopupInstructionStyle);

            var labelPopupTextOnlyStyle = new Style(typeof(Label));
            AddSetter(labelPopupTextOnlyStyle, Label.TextColorProperty, resources["titaniumWhite"]);
            AddSetter(labelPopupTextOnlyStyle, Label.FontFamilyProperty, resources["standardFont"]);
            AddSetter(labelPopupTextOnlyStyle, Label.FontSizeProperty, resources["fontSizeSmall"]);
            AddSetter(labelPopupTextOnlyStyle, View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            resources.Add("labelPopupTextOnlyStyle", labelPopupTextOnlyStyle);

            var labelDropdownStyle = new Style(typeof(Label));
            AddSetter(labelDropdownStyle, Label.TextColorProperty, resources["titaniumWhite"]);
            AddSetter(labelDropdownStyle, Label.FontFamilyProperty, resources["standardFont"]);
            AddSetter(labelDropdownStyle, Label.FontSizeProperty, resources["fontSizeLarge"]);
            resources.Add("labelDropdownStyle", labelDropdownStyle);

            var labelHeader1Style = new Style(typeof(Label));
            AddSetter(labelHeader1Style, Label.TextColorProperty, Color.White);
            AddSetter(labelHeader1Style, Label.FontFamilyProperty, resources["standardFont"]);
            AddSetter(labelHeader1Style, Label.FontSizeProperty, resources["fontSizeExtraLarge"]);
            resources.Add("labelHeader1Style", labelHeader1Style);

            var labelHeader2Style = new Style(typeof(Label));
            AddSetter(labelHeader2Style, Label.TextColorProperty, resources["lighterGray"]);
            AddSetter(labelHeader2Style, Label.FontFamilyProperty, resources["standardFont"]);
            AddSetter(labelHeader2Style, Label.FontSizeProperty, resources["fontSizeLarge"]);
            resources.Add("labelHeader2Style", labelHeader2Style);

            var pickerStyle = new Style(typeof(Picker));
            AddSetter(pickerStyle, Picker.TextColorProperty, Color.Black);
            resources.Add("pickerStyle", pickerStyle);

            var halfLabelStyle = new Style(typeof(Label));
            AddSetter(halfLabelStyle, Label.TextColorProperty, Color.FromHex("#000000"));
            AddSetter(halfLabelStyle, View.VerticalOptionsProperty, LayoutOptions.Center);
            AddSetter(halfLabelStyle, Label.FontFamilyProperty, resources["standardFont"]);
            AddSetter(halfLabelStyle, Label.FontSizeProperty, resources["fontSizeSmall"]);
            resources.Add("halfLabelStyle", halfLabelStyle);

            var buttonStyle = new Style(typeof(Button));
            AddSetter(buttonStyle, VisualElement.BackgroundColorProperty, resources["mediumGray"]);
            AddSetter(buttonStyle, Button.BorderRadiusProperty, 0);
            AddSetter(buttonStyle, Button.BorderWidthProperty, 0d);
            AddSetter(buttonStyle, Button.TextColorProperty, Color.White);
            AddSetter(buttonStyle, Button.FontFamilyProperty, resources["standardFont"]);
            AddSetter(buttonStyle, Button.FontSizeProperty, resources["fontSizeLarge"]);
            AddSetter(buttonStyle, VisualElement.HeightRequestProperty, 56d);
            resources.Add("buttonStyle", buttonStyle);

            var buttonSecondaryStyle = new Style(typeof(Button));
            AddSetter(buttonSecondaryStyle, VisualElement.BackgroundColorProperty, resources["pink"]);
            AddSetter(buttonSecondaryStyle, Button.BorderRadiusProperty, 0);
            AddSetter(buttonSecondaryStyle, Button.BorderWidthProperty, 0d);
            AddSetter(buttonSecondaryStyle, Button.TextColorProperty, Color.White);
            AddSetter(buttonSecondaryStyle, Button.FontSizeProperty, resources["fontSizeLarge"]);
            AddSetter(buttonSecondaryStyle, Button.FontFamilyProperty, resources["standardFont"]);
            AddSetter(buttonSecondaryStyle, VisualElement.HeightRequestProperty, 56d);
            resources.Add("buttonSecondaryStyle", buttonSecondaryStyle);

            var buttonDeactivatedStyle = new Style(typeof(Button));
            AddSetter(buttonDeactivatedStyle, VisualElement.BackgroundColorProperty, resources["pink"]);
            AddSetter(buttonDeactivatedStyle, Button.BorderRadiusProperty, 0);
            AddSetter(buttonDeactivatedStyle, Button.BorderWidthProperty, 0d);
            AddSetter(buttonDeactivatedStyle, Button.TextColorProperty, Color.White);
            AddSetter(buttonDeactivatedStyle, Button.FontSizeProperty, resources["fontSizeLarge"]);
            AddSetter(buttonDeactivatedStyle, Button.FontFamilyProperty, resources["standardFont"]);
            AddSetter(buttonDeactivatedStyle, VisualElement.HeightRequestProperty, 56d);
            AddSetter(buttonDeactivatedStyle, VisualElement.OpacityProperty, 0.4);
            resources.Add("buttonDeactivatedStyle", buttonDeactivatedStyle);

            var buttonIconStyle = new Style(typeof(Button));
            AddSetter(buttonIconStyle, VisualElement.BackgroundColorProperty, resources["mediumGray"]);
            AddSetter(buttonIconStyle, Button.BorderRadiusProperty, 0);
            AddSetter(buttonIconStyle, Button.BorderWidthProperty, 0d);
            AddSetter(buttonIconStyle, Button.TextColorProperty, Color.White);
            AddSetter(buttonIconStyle, Button.FontSizeProperty, resources["fontSizeMedium"]);
            AddSetter(buttonIconStyle, Button.FontFamilyProperty, resources["standardFont"]);
            AddSetter(buttonIconStyle, VisualElement.HeightRequestProperty, 48d);
            resources.Add("buttonIconStyle", buttonIconStyle);

            var toggleButtonStyle = new Style(typeof(Button));
            AddSetter(toggleButtonStyle, VisualElement.BackgroundColorProperty, resources["mediumGray"]);
            AddSetter(toggleButtonStyle, Button.BorderRadiusProperty, 0);
            AddSetter(toggleButtonStyle, Button.BorderWidthProperty, 0d);
            AddSetter(toggleButtonStyle, Button.TextColorProperty, Color.White);
            AddSetter(toggleButtonStyle, Button.FontSizeProperty, resources["fontSizeMedium"]);
            AddSetter(toggleButtonStyle, Button.FontFamilyProperty, resources["standardFont"]);
            AddSetter(toggleButtonStyle, VisualElement.HeightRequestProperty, 48d);
            resources.Add("toggleButtonStyle", toggleButtonStyle);

            var toggleButtonStyleActive = new Style(typeof(Button));
            AddSetter(toggleButtonStyleActive, VisualElement.BackgroundColorProperty, Color.FromHex("#E81375"));
            AddSetter(toggleButtonStyleActive, Button.BorderRadiusProperty, 0);
            AddSetter(toggleButtonStyleActive, Button.BorderWidthProperty, 0d);
            AddSetter(toggleButtonStyleActive, Button.TextColorProperty, Color.White);
            AddSetter(toggleButtonStyleActive, Button.FontSizeProperty, resources["fontSizeMedium"]);
            AddSetter(toggleButtonStyleActive, Button.FontFamilyProperty, resources["standardFont"]);
            AddSetter(toggleButtonStyleActive, VisualElement.HeightRequestProperty, 48d);
            resources.Add("toggleButtonStyleActive", toggleButtonStyleActive);

            var toggleButtonStyleDeactivated = new Style(typeof(Button));
            AddSetter(toggleButtonStyleDeactivated, VisualElement.BackgroundColorProperty, resources["mediumGray"]);
            AddSetter(toggleButtonStyleDeactivated, Button.BorderRadiusProperty, 0);
            AddSetter(toggleButtonStyleDeactivated, Button.BorderWidthProperty, 0d);
            AddSetter(toggleButtonStyleDeactivated, Button.TextColorProperty, Color.White);
            AddSetter(toggleButtonStyleDeactivated, Button.FontSizeProperty, resources["fontSizeMedium"]);
            AddSetter(toggleButtonStyleDeactivated, Button.FontFamilyProperty, resources["standardFont"]);
            AddSetter(toggleButtonStyleDeactivated, VisualElement.HeightRequestProperty, 48d);
            AddSetter(toggleButtonStyleDeactivated, VisualElement.OpacityProperty, 0.4);
            resources.Add("toggleButtonStyleDeactivated", toggleButtonStyleDeactivated);

            var horzLineStyle = new Style(typeof(BoxView));
            AddSetter(horzLineStyle, VisualElement.BackgroundColorProperty, Color.FromHex("#53565A"));
            AddSetter(horzLineStyle, VisualElement.HeightRequestProperty, 1d);
            resources.Add("horzLineStyle", horzLineStyle);

            var vertLineStyle = new Style(typeof(BoxView));
            AddSetter(vertLineStyle, VisualElement.BackgroundColorProperty, Color.FromHex("#53565A"));
            AddSetter(vertLineStyle, VisualElement.WidthRequestProperty, 1d);
            resources.Add("vertLineStyle", vertLineStyle);

            this.Resources = resources;
        }

        private static void AddSetter(Style style, BindableProperty property, object value)
        {
            style.Setters.Add(new Setter { Property = property, Value = value });
        }
    }
}
