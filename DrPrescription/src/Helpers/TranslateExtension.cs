/*
 * A XAML markup extension that turns the resource key in Text into the string for the language
 * stored under "currentLanguage" in the application properties, looked up in the assembly's
 * AppResources, and falls back to the key itself.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Helpers
{

    [ContentProperty("Text")]
    class TranslateExtension : IMarkupExtension
    {

        private const string ResourceId = "DrPrescription.Resources.AppResources";

        static readonly Lazy<ResourceManager> resmgr = new Lazy<ResourceManager>(()
            => new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));
        CultureInfo ci;
        public TranslateExtension()
        {
            // Requires "currentLanguage" to be set in Application.Current.Properties before any
            // XAML that uses this extension is loaded.
            ci = new CultureInfo(Application.Current.Properties["currentLanguage"] as string);
        }

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return "";

            // The culture is rebuilt only when the stored code differs from the cached culture's
            // two-letter name, so a switch from "en" to "fr" takes effect on the next lookup.
            if (ci.TwoLetterISOLanguageName != Application.Current.Properties["currentLanguage"] as string)
            {
                ci = new CultureInfo(Application.Current.Properties["currentLanguage"] as string);
            }

            string translation = resmgr.Value.GetString(Text, ci);

            if (translation == null)
            {
                translation = Text; // falls back to the key
            }
            return translation;
        }
    }

}
