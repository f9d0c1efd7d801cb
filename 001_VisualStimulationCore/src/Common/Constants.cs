/*
 * Keeps the app's fixed values in one place: preference keys, the landscape file-name affix,
 * display names and links, slide-show bounds, storage settings, and per-platform keys in nested
 * static classes. Every member is a compile-time const, so its value is built into each assembly
 * that uses it, and changing it means rebuilding those assemblies. Keys written with nameof store
 * the member's own name as their text, so renaming such a member also changes the key that
 * preferences are saved and read under.
 */
namespace VisualStimulation.Core.Common
{
    public class Constants
    {
        public const string AlviraArtImageUri = "alviraart_logo.png";

        public const string AlviraArtName = "Alvira Art";

        public const string AlviraArtWebsiteUrl = "http://alviraart.example";

        public const string BlobStorageAccountName = "<storage-account-name>";

        public const string BlobStorageKey1 = "<storage-key-part-1>";

        public const string BlobStorageKey2 = "<storage-key-part-2>";

        public const string FeedbackEmail = "feedback@dortevia.example";

        /// <summary>
        /// Preference keys; the two files keys follow a product id.
        /// </summary>
        public const string InAppProductsBought = nameof(InAppProductsBought);

        public const string InAppProductsFiles = nameof(InAppProductsFiles);

        public const string InAppProductsFilesAreFilesDownloaded = nameof(InAppProductsFilesAreFilesDownloaded);

        /// <summary>
        /// StimulationService reads this key and the slide-show key below as booleans, each
        /// defaulting to false when nothing is stored.
        /// </summary>
        public const string IsShuffleOnSettingKey = "IsShuffleOnSetting";

        public const string IsSlideShowOnSettingKey = "IsSlideShowOnSetting";

        public const string BraderexsImageUri = "braderex_face.png";

        public const string BraderexsName = "Braderex Brivavex";

        public const string PrivacyPolicyUrl = "https://dortevia.example/visual-stimulation-privacy-policy";

        public const string RenatasInstagramUrl = "https://instagram.com/example.profile/";

        public const string ResolutionGroupName = "VisualStimulationEffects";

        /// <summary>
        /// Marks the landscape variant of a picture, before its extension.
        /// </summary>
        public const string RotatedFileAffix = "_rotated";

        public const int SlideShowTimeMax = 30;

        public const int SlideShowTimeMin = 5;

        /// <summary>
        /// Holds a whole number of seconds: StimulationService reads it with a default of 5 and
        /// multiplies by 1000, so a stored 12 becomes 12000 milliseconds.
        /// </summary>
        public const string SlideTimeAppearanceSettingKey = "SlideTimeAppearanceSetting";

        public static class AppCenter
        {
            public const string DroidAppCenterSecret = "<android-app-center-secret>";

            public const string iOSAppCenterSecret = "<ios-app-center-secret>";

            public const string UwpAppCenterSecret = "<uwp-app-center-secret>";
        }

        public static class Application
        {
            public const string Name = "Visual Stimulation";
        }

        /// <summary>
        /// The stored text is only the member name, "FirstTimeAppLaunch", not the nested path, so
        /// it must stay distinct from every other key kept in the same preferences.
        /// </summary>
        public static class PreferencesKeys
        {
            public const string FirstTimeAppLaunch = nameof(FirstTimeAppLaunch);
        }

        public static class Resources
        {
            public static class Images
            {
                public const string HamburgerMenuIcon = "hamburger.png";
            }
        }
    }
}
