/*
 * Checks that TranslateService gives a non-blank text for every key the app asks for: the
 * constants of Strings and two of its nested classes, every PurchaseError name and the page keys
 * listed here; it then pins three English texts exactly.
 */
using System;
using System.Linq;
using System.Reflection;
using Plugin.InAppBilling.Abstractions;
using VisualStimulation.Core.Common;
using VisualStimulation.UI.Services;
using Xunit;

namespace VisualStimulation.Tests
{
    public class TextTests
    {
        /// <summary>
        /// Keys the XAML and AboutPage translate that Strings does not hold.
        /// </summary>
        private static readonly string[] PageKeys =
        {
            "AppName", "SlideShow", "SlideAppearanceTime", "Shuffle", "PicturesAppearRandomly", "Preview", "Buy", "Download",
            "Author", "DesignAndArtWork", "Translations", "PolishLanguage", "PortugueseLanguage", "Version", "PrivacyPolicy"
        };

        [Fact]
        public void EveryKeyTheCodeAndPagesTranslateGivesItsEnglishText()
        {
            var translate = new TranslateService();
            // GetRawConstantValue reads const fields only, and only fields declared on these three
            // types are gathered.
            var codeKeys = new[] { typeof(Strings), typeof(Strings.ErrorMessages.InAppPurchase), typeof(Strings.Navigation) }
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .Select(f => (string)f.GetRawConstantValue());
            // Billing errors are looked up by their enum member name, so each new PurchaseError
            // member needs a text.
            var billingKeys = Enum.GetNames(typeof(PurchaseError));

            foreach (var key in codeKeys.Concat(billingKeys).Concat(PageKeys))
            {
                // The key is the failure message, naming the one that lacks a text.
                Assert.False(string.IsNullOrWhiteSpace(translate.Translate(key)), key);
            }

            Assert.Equal("Rate & Review", translate.Translate(Strings.Navigation.RateAndReviewPageName));
            Assert.Equal("Get more images", translate.Translate(Strings.InAppProductPreview));
            Assert.Equal("Unable to download. You don't own this product.", translate.Translate(nameof(PurchaseError.NotOwned)));
        }
    }
}
