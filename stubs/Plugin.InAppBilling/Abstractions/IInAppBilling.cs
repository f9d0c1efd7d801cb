// Stand-in for Plugin.InAppBilling: the billing service interface and the verifier it hands purchases to.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.InAppBilling.Abstractions;

/// <summary>
/// Billing service and verifier interfaces, a subset of the plugin's members.
/// </summary>
public interface IInAppBilling
{
    Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase);

    Task DisconnectAsync();

    Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);

    Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);

    Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null);
}

public interface IInAppBillingVerifyPurchase
{
    Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null);
}
