/*
 * Provides string keys, each built with nameof, so every value is exactly the member's own name,
 * for example ErrorDialogTitle holds "ErrorDialogTitle". Renaming a member therefore changes the
 * text it carries, and any lookup, translation resource or stored value keyed by the old text
 * stops matching. The nested static classes only group the names in code; the grouping never
 * becomes part of the value.
 */
namespace VisualStimulation.Core.Common
{
    public class Strings
    {
        public const string ConfirmationDialogTitle = nameof(ConfirmationDialogTitle);

        public const string ErrorDialogTitle = nameof(ErrorDialogTitle);

        public const string InAppProductPreview = nameof(InAppProductPreview);

        public const string InAppPurchaseDownloadSizeConfirmation = nameof(InAppPurchaseDownloadSizeConfirmation);

        public const string InAppPurchaseErrorCouldNotRetrievePurchaseId = nameof(InAppPurchaseErrorCouldNotRetrievePurchaseId);

        public const string InAppPurchaseErrorDeferred = nameof(InAppPurchaseErrorDeferred);

        public const string InAppPurchaseErrorFailed = nameof(InAppPurchaseErrorFailed);

        public const string InAppPurchaseErrorFatalFailure = nameof(InAppPurchaseErrorFatalFailure);

        public const string InAppPurchaseErrorGeneric = nameof(InAppPurchaseErrorGeneric);

        public const string InAppPurchaseErrorImagesRetrievalFailure = nameof(InAppPurchaseErrorImagesRetrievalFailure);

        public const string InAppPurchaseErrorProcessing = nameof(InAppPurchaseErrorProcessing);

        public const string InAppPurchaseErrorRefund = nameof(InAppPurchaseErrorRefund);

        public const string InAppPurchaseErrorUserCanceled = nameof(InAppPurchaseErrorUserCanceled);

        public const string InApPurchaseDownloadPostponed = nameof(InApPurchaseDownloadPostponed);

        public const string InApPurchaseDownloadSucceeded = nameof(InApPurchaseDownloadSucceeded);

        public const string ProcessingYourInAppPurchase = nameof(ProcessingYourInAppPurchase);

        public const string ProductIdNotSpecified = nameof(ProductIdNotSpecified);

        public const string RetrievingInAppProducts = nameof(RetrievingInAppProducts);

        public const string RetrievingProductImages = nameof(RetrievingProductImages);

        public const string RetrievingProductImagesSize = nameof(RetrievingProductImagesSize);

        public const string RetrievingThumbnails = nameof(RetrievingThumbnails);

        public const string UnableToPurchaseErrorGeneric = nameof(UnableToPurchaseErrorGeneric);

        public const string UnableToPurchaseNoProductIdProvided = nameof(UnableToPurchaseNoProductIdProvided);

        public const string UnableToRetrieveInAppPurchaseProducts = nameof(UnableToRetrieveInAppPurchaseProducts);

        public const string UnableToRetrievePurchasesStatus = nameof(UnableToRetrievePurchasesStatus);

        /// <summary>
        /// Diagnostics.RateAndReviewFinished holds just "RateAndReviewFinished", with no prefix
        /// from this nested class.
        /// </summary>
        public static class Diagnostics
        {
            public const string RateAndReviewFinished = nameof(RateAndReviewFinished);
        }

        public static class ErrorMessages
        {
            /// <summary>
            /// These values drop both outer class names, so
            /// ErrorMessages.InAppPurchase.GeneralError is just "GeneralError", and a member with
            /// the same name anywhere else in Strings would yield an identical string.
            /// </summary>
            public static class InAppPurchase
            {
                public const string AlreadyOwned = nameof(AlreadyOwned);

                public const string AlreadyPurchasedThisProduct = nameof(AlreadyPurchasedThisProduct);

                public const string AppStoreUnavailable = nameof(AppStoreUnavailable);

                public const string BillingUnavailable = nameof(BillingUnavailable);

                public const string DeveloperError = nameof(DeveloperError);

                public const string GeneralError = nameof(GeneralError);

                public const string InvalidProduct = nameof(InvalidProduct);

                public const string ItemUnavailable = nameof(ItemUnavailable);

                public const string NotOwned = nameof(NotOwned);

                public const string PaymentInvalid = nameof(PaymentInvalid);

                public const string PaymentNotAllowed = nameof(PaymentNotAllowed);

                public const string ProductRequestFailed = nameof(ProductRequestFailed);

                public const string RestoreFailed = nameof(RestoreFailed);

                public const string ServiceUnavailable = nameof(ServiceUnavailable);

                public const string UserCancelled = nameof(UserCancelled);
            }
        }

        /// <summary>
        /// Each navigation name is again only the member name, for example "SettingsPageName", so
        /// code that compares these strings must use the exact same constant text.
        /// </summary>
        public static class Navigation
        {
            public const string AboutPageName = nameof(AboutPageName);

            public const string GetMorePageName = nameof(GetMorePageName);

            public const string RateAndReviewPageName = nameof(RateAndReviewPageName);

            public const string SettingsPageName = nameof(SettingsPageName);

            public const string StimulationPageName = nameof(StimulationPageName);
        }
    }
}
