/*
 * XAML markup extension that turns the resource key in Text into localized text from the embedded
 * AppResources table. The culture is fetched once, at construction, from the platform ILocalize
 * service. Each ProvideValue call then builds a ResourceManager for this assembly and looks the
 * key up in that culture. When no entry exists, it falls back to the key itself.
 */
namespace AlvaLor
{
    using System;
    using System.Resources;
    using System.Reflection;
    using System.Globalization;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        private readonly CultureInfo ci;
        private const string ResourceId = "AlvaLor.Resx.AppResources";

        /// <summary>
        /// Initializes a new instance of the <see cref="T:AlvaLor.TranslateExtension"/> class.
        /// </summary>
        public TranslateExtension()
        {
            // On any other platform ci stays null, so GetString uses the current UI culture
            // instead.
            if (Device.OS == TargetPlatform.iOS || Device.OS == TargetPlatform.Android)
            {
                this.ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }

        /// <summary>
        /// Trys to provide the localised value.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="serviceProvider">Service provider.</param>
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // With no key set, the result is an empty string rather than null, so the bound
            // property never receives null.
            if (Text == null)
            {
                return "";
            }

            var resmgr = new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly);
            var translation = resmgr.GetString(Text, ci);

            // A key absent from the resources shows up on screen as the raw key, for example
            // BUTTON_OK, instead of as blank text.
            if (translation == null)
            {
                translation = Text; // returns the not translated text
            }

            return translation;
        }
    }
}
