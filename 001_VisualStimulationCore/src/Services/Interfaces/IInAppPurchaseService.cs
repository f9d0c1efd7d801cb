/*
 * Contract for store billing: buying one product, fetching product details for several ids,
 * listing purchases, and turning a PurchaseError into message text. Each call wraps its outcome in
 * a result object with a success flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;
using VisualStimulation.Core.Models.Results;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IInAppPurchaseService
    {
        Task<ResultInAppBillingGeneric<InAppBillingPurchase>> Purchase(string productId);

        Task<ResultInAppBillingGeneric<IEnumerable<InAppBillingProduct>>>
            RetrieveProductsInformation(string[] productIds);

        string RetrievePurchaseErrorMessage(PurchaseError purchaseError);

        Task<ResultInAppBillingGeneric<IEnumerable<InAppBillingPurchase>>> RetrievePurchases();
    }
}
