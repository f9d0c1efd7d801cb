// Stand-in for Plugin.InAppBilling: products, purchases and their enums.
namespace Plugin.InAppBilling.Abstractions;

/// <summary>
/// Item kinds, purchase states, and product and purchase records with fewer fields than the
/// plugin's.
/// </summary>
public enum ItemType
{
    InAppPurchase,
    Subscription
}

public class InAppBillingProduct
{
    public string ProductId { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public string LocalizedPrice { get; set; }

    public long MicrosPrice { get; set; }

    public string CurrencyCode { get; set; }
}

public class InAppBillingPurchase
{
    public string Id { get; set; }

    public string ProductId { get; set; }

    public PurchaseState State { get; set; }

    public string Payload { get; set; }
}

public enum PurchaseState
{
    Purchased,
    Canceled,
    Refunded,
    Purchasing,
    Failed,
    Deferred,
    FreeTrial,
    PaymentPending,
    Unknown
}
