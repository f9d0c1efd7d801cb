namespace VisualStimulation.UI.Resources {
    using global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TextResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TextResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VisualStimulation.UI.Resources.TextResources", typeof(TextResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        internal static string AboutPageName {
            get {
                return ResourceManager.GetString("AboutPageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You already own this product.
        /// </summary>
        internal static string AlreadyOwned {
            get {
                return ResourceManager.GetString("AlreadyOwned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "You already purchased this product".
        /// </summary>
        internal static string AlreadyPurchasedThisProduct {
            get {
                return ResourceManager.GetString("AlreadyPurchasedThisProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VisualStim.
        /// </summary>
        internal static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App store unavailable Please login to your iTunes, App store or Windows Phone Live account, or check your network settings.
        /// </summary>
        internal static string AppStoreUnavailable {
            get {
                return ResourceManager.GetString("AppStoreUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Author.
        /// </summary>
        internal static string Author {
            get {
                return ResourceManager.GetString("Author", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing operations are not available at this time.
        /// </summary>
        internal static string BillingUnavailable {
            get {
                return ResourceManager.GetString("BillingUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy.
        /// </summary>
        internal static string Buy {
            get {
                return ResourceManager.GetString("Buy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation.
        /// </summary>
        internal static string ConfirmationDialogTitle {
            get {
                return ResourceManager.GetString("ConfirmationDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design &amp; Art work.
        /// </summary>
        internal static string DesignAndArtWork {
            get {
                return ResourceManager.GetString("DesignAndArtWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This version of the app is not set up for in-app billing. Please check the Xamarin Evolve video for more details on how to set up the projects for in-app billing.
        /// </summary>
        internal static string DeveloperError {
            get {
                return ResourceManager.GetString("DeveloperError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download.
        /// </summary>
        internal static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string ErrorDialogTitle {
            get {
                return ResourceManager.GetString("ErrorDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred processing your request. Please try again at a later time.
        /// </summary>
        internal static string GeneralError {
            get {
                return ResourceManager.GetString("GeneralError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get more.
        /// </summary>
        internal static string GetMorePageName {
            get {
                return ResourceManager.GetString("GetMorePageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get more images.
        /// </summary>
        internal static string InAppProductPreview {
            get {
                return ResourceManager.GetString("InAppProductPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to download {0} from the app store? .
        /// </summary>
        internal static string InAppPurchaseDownloadSizeConfirmation {
            get {
                return ResourceManager.GetString("InAppPurchaseDownloadSizeConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve your purchase id. Please try again in at a later time..
        /// </summary>
        internal static string InAppPurchaseErrorCouldNotRetrievePurchaseId {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorCouldNotRetrievePurchaseId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment must be approved. Please try again at a later time..
        /// </summary>
        internal static string InAppPurchaseErrorDeferred {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorDeferred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to download product. Please try again at a later time..
        /// </summary>
        internal static string InAppPurchaseErrorFailed {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to complete the process at this time. Please try again at a later time..
        /// </summary>
        internal static string InAppPurchaseErrorFatalFailure {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorFatalFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred processing the request. Please try again at a later time..
        /// </summary>
        internal static string InAppPurchaseErrorGeneric {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorGeneric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve the product&apos;s image set. Please try again at a later time..
        /// </summary>
        internal static string InAppPurchaseErrorImagesRetrievalFailure {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorImagesRetrievalFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your current payment is being processed. Please try again at a later time..
        /// </summary>
        internal static string InAppPurchaseErrorProcessing {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item was refunded..
        /// </summary>
        internal static string InAppPurchaseErrorRefund {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user cancelled the process..
        /// </summary>
        internal static string InAppPurchaseErrorUserCanceled {
            get {
                return ResourceManager.GetString("InAppPurchaseErrorUserCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The download of additional content has been postponed..
        /// </summary>
        internal static string InApPurchaseDownloadPostponed {
            get {
                return ResourceManager.GetString("InApPurchaseDownloadPostponed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The download of additional content has succeeded..
        /// </summary>
        internal static string InApPurchaseDownloadSucceeded {
            get {
                return ResourceManager.GetString("InApPurchaseDownloadSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid product..
        /// </summary>
        internal static string InvalidProduct {
            get {
                return ResourceManager.GetString("InvalidProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This item is not available.
        /// </summary>
        internal static string ItemUnavailable {
            get {
                return ResourceManager.GetString("ItemUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to download. You don&apos;t own this product..
        /// </summary>
        internal static string NotOwned {
            get {
                return ResourceManager.GetString("NotOwned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The payment is invalid.
        /// </summary>
        internal static string PaymentInvalid {
            get {
                return ResourceManager.GetString("PaymentInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The purchase is not allowed.
        /// </summary>
        internal static string PaymentNotAllowed {
            get {
                return ResourceManager.GetString("PaymentNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pictures appear randomly.
        /// </summary>
        internal static string PicturesAppearRandomly {
            get {
                return ResourceManager.GetString("PicturesAppearRandomly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polish.
        /// </summary>
        internal static string PolishLanguage {
            get {
                return ResourceManager.GetString("PolishLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Portugese.
        /// </summary>
        internal static string PortugueseLanguage {
            get {
                return ResourceManager.GetString("PortugueseLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy policy.
        /// </summary>
        internal static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait. Processing your in app purchase..
        /// </summary>
        internal static string ProcessingYourInAppPurchase {
            get {
                return ResourceManager.GetString("ProcessingYourInAppPurchase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product id not specified..
        /// </summary>
        internal static string ProductIdNotSpecified {
            get {
                return ResourceManager.GetString("ProductIdNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In App purchase request has failed.
        /// </summary>
        internal static string ProductRequestFailed {
            get {
                return ResourceManager.GetString("ProductRequestFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate &amp; Review.
        /// </summary>
        internal static string RateAndReviewPageName {
            get {
                return ResourceManager.GetString("RateAndReviewPageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A past purchase could not be identified.
        /// </summary>
        internal static string RestoreFailed {
            get {
                return ResourceManager.GetString("RestoreFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving additional image categories.
        /// </summary>
        internal static string RetrievingInAppProducts {
            get {
                return ResourceManager.GetString("RetrievingInAppProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving additional images.
        /// </summary>
        internal static string RetrievingProductImages {
            get {
                return ResourceManager.GetString("RetrievingProductImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving additional images size.
        /// </summary>
        internal static string RetrievingProductImagesSize {
            get {
                return ResourceManager.GetString("RetrievingProductImagesSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving thumbnail images.
        /// </summary>
        internal static string RetrievingThumbnails {
            get {
                return ResourceManager.GetString("RetrievingThumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service is temporarily unavailable. 
        ///Please try again.
        /// </summary>
        internal static string ServiceUnavailable {
            get {
                return ResourceManager.GetString("ServiceUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        internal static string SettingsPageName {
            get {
                return ResourceManager.GetString("SettingsPageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shuffle.
        /// </summary>
        internal static string Shuffle {
            get {
                return ResourceManager.GetString("Shuffle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slide appearance time.
        /// </summary>
        internal static string SlideAppearanceTime {
            get {
                return ResourceManager.GetString("SlideAppearanceTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slideshow.
        /// </summary>
        internal static string SlideShow {
            get {
                return ResourceManager.GetString("SlideShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stimulation.
        /// </summary>
        internal static string StimulationPageName {
            get {
                return ResourceManager.GetString("StimulationPageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Translations.
        /// </summary>
        internal static string Translations {
            get {
                return ResourceManager.GetString("Translations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to purchase this item at this time. Please try again at a later time..
        /// </summary>
        internal static string UnableToPurchaseErrorGeneric {
            get {
                return ResourceManager.GetString("UnableToPurchaseErrorGeneric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sorry, we are unable to process your request at this time. Please try again later..
        /// </summary>
        internal static string UnableToPurchaseNoProductIdProvided {
            get {
                return ResourceManager.GetString("UnableToPurchaseNoProductIdProvided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve the item&apos;s information. Please try again.
        /// </summary>
        internal static string UnableToRetrieveInAppPurchaseProducts {
            get {
                return ResourceManager.GetString("UnableToRetrieveInAppPurchaseProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service is temporarily unavailable. 
        ///Please try again.
        /// </summary>
        internal static string UnableToRetrievePurchasesStatus {
            get {
                return ResourceManager.GetString("UnableToRetrievePurchasesStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User cancelled.
        /// </summary>
        internal static string UserCancelled {
            get {
                return ResourceManager.GetString("UserCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
    }
}
