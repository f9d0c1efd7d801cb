/*
 * Wraps the cross-platform in-app billing plugin to purchase products, read product details and
 * list purchases. Each of the three billing operations connects through EnsureConnected, makes one
 * plugin call and disconnects in a finally block, so no connection is held between calls. Results
 * come back in ResultInAppBillingGeneric objects whose IsSuccess, Result and Error the method
 * fills in. Exceptions are caught, reported to diagnostics and not rethrown. Localized failure
 * messages are translated once in the constructor and later looked up by purchase error.
 */
namespace VisualStimulation.Core.Services
{
    using Plugin.InAppBilling;
    using Plugin.InAppBilling.Abstractions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using VisualStimulation.Core.Extensions;
    using VisualStimulation.Core.Models.Results;
    using VisualStimulation.Core.Services.Interfaces;

    /// <summary>
    /// <see cref="IInAppPurchaseService"/> implementation provides methods to initiate in app purchases, retrieve products information, verify purchases and consume purchases.
    /// </summary>
    public class InAppPurchaseService : IInAppPurchaseService
    {
        private readonly IDiagnosticsService diagnosticsService;
        private readonly IInAppBillingVerifyPurchase inAppBillingVerifyPurchase;
        /// <summary>
        /// Maps each handled PurchaseError to a user-facing message. It is filled only in the
        /// constructor and read by RetrievePurchaseErrorMessage.
        /// </summary>
        private readonly Dictionary<PurchaseError, string> inAppPurchaseFailureUserMessagesDict = new Dictionary<PurchaseError, string>();
        private readonly ITranslateService translateService;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="inAppBillingVerifyPurchase">In app purchase verification implementation</param>
        /// <param name="diagnosticsService">Diagnostics service implementation</param>
        /// <param name="translateService">Translate service implementation</param>
        public InAppPurchaseService(IInAppBillingVerifyPurchase inAppBillingVerifyPurchase, IDiagnosticsService diagnosticsService, ITranslateService translateService)
        {
            this.inAppBillingVerifyPurchase = inAppBillingVerifyPurchase;
            this.diagnosticsService = diagnosticsService;
            this.translateService = translateService;

            // Each translation key is the enum member's name; for example,
            // PurchaseError.UserCancelled is looked up as UserCancelled.
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.AlreadyOwned] = this.translateService.Translate(nameof(PurchaseError.AlreadyOwned));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.AppStoreUnavailable] = this.translateService.Translate(nameof(PurchaseError.AppStoreUnavailable));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.BillingUnavailable] = this.translateService.Translate(nameof(PurchaseError.BillingUnavailable));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.DeveloperError] = this.translateService.Translate(nameof(PurchaseError.DeveloperError));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.GeneralError] = this.translateService.Translate(nameof(PurchaseError.GeneralError));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.InvalidProduct] = this.translateService.Translate(nameof(PurchaseError.InvalidProduct));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.ItemUnavailable] = this.translateService.Translate(nameof(PurchaseError.ItemUnavailable));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.NotOwned] = this.translateService.Translate(nameof(PurchaseError.NotOwned));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.PaymentInvalid] = this.translateService.Translate(nameof(PurchaseError.PaymentInvalid));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.PaymentNotAllowed] = this.translateService.Translate(nameof(PurchaseError.PaymentNotAllowed));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.UserCancelled] = this.translateService.Translate(nameof(PurchaseError.UserCancelled));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.RestoreFailed] = this.translateService.Translate(nameof(PurchaseError.RestoreFailed));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.ServiceUnavailable] = this.translateService.Translate(nameof(PurchaseError.ServiceUnavailable));
            this.inAppPurchaseFailureUserMessagesDict[PurchaseError.ProductRequestFailed] = this.translateService.Translate(nameof(PurchaseError.ProductRequestFailed));
        }

        public async Task<ResultInAppBillingGeneric<InAppBillingPurchase>> Purchase(string productId)
        {
            var res = new ResultInAppBillingGeneric<InAppBillingPurchase>();

            // An empty id returns the fresh result before any connection is made, so no disconnect
            // runs either.
            if (string.IsNullOrEmpty(productId))
            {
                return res;
            }

            try
            {
                var isConnected = await this.EnsureConnected();
                // If connecting fails, the purchase is skipped and res is returned as created.
                if (isConnected?.IsSuccess == true)
                {
                    // The injected verifier goes to the plugin for purchase verification. A null
                    // purchase leaves the result unset.
                    var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase, "apppayload", this.inAppBillingVerifyPurchase);
                    if (purchase != null)
                    {
                        res.Result = purchase;
                        res.IsSuccess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                var properties = new Dictionary<string, string>();
                res.Error = ex.Message;
                // Only InAppBillingPurchaseException carries a PurchaseError. It is stored as
                // FailureReason so the caller can pass it to RetrievePurchaseErrorMessage, and it
                // is also attached to the error report.
                if (ex is InAppBillingPurchaseException purchaseEx)
                {
                    res.FailureReason = purchaseEx.PurchaseError;
                    properties.Add(nameof(purchaseEx.PurchaseError), res.FailureReason.ToString());
                }

                this.diagnosticsService.TrackError(ex, properties);
            }
            finally
            {
                // Runs whether the purchase succeeded, threw or was skipped, including when
                // ConnectAsync returned false.
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return res;
        }

        public async Task<ResultInAppBillingGeneric<IEnumerable<InAppBillingProduct>>> RetrieveProductsInformation(string[] productIds)
        {
            var res = new ResultInAppBillingGeneric<IEnumerable<InAppBillingProduct>>();
            // A null or empty id array returns without connecting.
            if (productIds?.Any() != true)
            {
                return res;
            }

            try
            {
                var isConnected = await this.EnsureConnected();
                if (isConnected?.IsSuccess == true)
                {
                    // Materialized to an array so that the Any check and the stored Result share
                    // one enumeration of the plugin's sequence.
                    var products = (await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.InAppPurchase, productIds))?.ToArray();
                    // An empty product list is not counted as success, so IsSuccess stays unset.
                    if (products?.Any() == true)
                    {
                        res.IsSuccess = true;
                        res.Result = products;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Error = ex.Message;
                this.diagnosticsService.TrackError(ex);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return res;
        }

        /// <summary>
        /// Errors without a dictionary entry give null, so callers need their own fallback text.
        /// </summary>
        public string RetrievePurchaseErrorMessage(PurchaseError purchaseError) => this.inAppPurchaseFailureUserMessagesDict.TryGetValue(purchaseError, out var res) ? res : null;

        public async Task<ResultInAppBillingGeneric<IEnumerable<InAppBillingPurchase>>> RetrievePurchases()
        {
            var res = new ResultInAppBillingGeneric<IEnumerable<InAppBillingPurchase>>();

            try
            {
                var isConnected = await this.EnsureConnected();
                if (isConnected?.IsSuccess == true)
                {
                    var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);
                    // Unlike product info, a null or empty purchase list still counts as success,
                    // with Result set to an empty sequence.
                    res.Result = purchases ?? Enumerable.Empty<InAppBillingPurchase>();
                    res.IsSuccess = true;
                }
            }
            catch (Exception ex)
            {
                res.Error = ex.Message;
                this.diagnosticsService.TrackError(ex);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return res;
        }

        /// <summary>
        /// Never throws. The boolean from ConnectAsync becomes IsSuccess, while an exception
        /// becomes Error plus a tracked report and leaves IsSuccess unset.
        /// </summary>
        private async Task<ResultBase> EnsureConnected()
        {
            var res = new ResultBase();
            try
            {
                var connectionResult = await CrossInAppBilling.Current.ConnectAsync(ItemType.InAppPurchase);
                res.IsSuccess = connectionResult;
            }
            catch (Exception ex)
            {
                res.Error = ex.Message;
                this.diagnosticsService.TrackError(ex);
            }

            return res;
        }
    }
}
