// Stand-in for Plugin.InAppBilling: a plain, unpaid store with a catalogue file; it cannot sign, so only the verifier decides.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling;

/// <summary>
/// Products come from a JSON catalogue file named by an environment variable, and purchases live in
/// an in-memory list. Nothing reaches a real store, and itemType is ignored throughout.
/// </summary>
public class InAppBillingStandIn : IInAppBilling
{
    /// <summary>
    /// Environment variable naming the catalogue: a JSON array of <see cref="InAppBillingProduct"/>.
    /// </summary>
    public const string CatalogueVariable = "INAPPBILLING_CATALOGUE";

    private volatile bool connected;

    /// <summary>
    /// The purchases the store knows. The stand-in never adds to it on its own behalf: only a
    /// test's own code does, or a purchase that the given verifier accepted.
    /// </summary>
    public List<InAppBillingPurchase> Purchases { get; } = new List<InAppBillingPurchase>();

    /// <summary>
    /// Always succeeds without contacting any store.
    /// </summary>
    public Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase)
    {
        connected = true;
        return Task.FromResult(true);
    }

    public Task DisconnectAsync()
    {
        connected = false;
        return Task.CompletedTask;
    }

    public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
    {
        try
        {
            EnsureConnected();
            var wanted = productIds ?? new string[0];
            IEnumerable<InAppBillingProduct> products = ReadCatalogue()
                .Where(p => p != null && wanted.Contains(p.ProductId, StringComparer.Ordinal))
                .ToList();
            return Task.FromResult(products);
        }
        catch (Exception ex)
        {
            return Task.FromException<IEnumerable<InAppBillingProduct>>(ex);
        }
    }

    public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
    {
        try
        {
            EnsureConnected();
            IEnumerable<InAppBillingPurchase> copy = SnapshotPurchases();
            return Task.FromResult(copy);
        }
        catch (Exception ex)
        {
            return Task.FromException<IEnumerable<InAppBillingPurchase>>(ex);
        }
    }

    public async Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null)
    {
        EnsureConnected();

        if (!ReadCatalogue().Any(p => p != null && string.Equals(p.ProductId, productId, StringComparison.Ordinal)))
        {
            throw new InAppBillingPurchaseException(PurchaseError.ItemUnavailable, $"The product '{productId}' is not in the store's catalogue.");
        }

        if (SnapshotPurchases().Any(p => p != null && string.Equals(p.ProductId, productId, StringComparison.Ordinal)))
        {
            throw new InAppBillingPurchaseException(PurchaseError.AlreadyOwned, $"The product '{productId}' is already owned.");
        }

        var purchase = new InAppBillingPurchase
        {
            Id = $"standin.{Guid.NewGuid()}",
            ProductId = productId,
            State = PurchaseState.Purchased,
            Payload = payload
        };

        // The stand-in cannot sign, so the signature is empty; the verifier alone decides.
        var signedData = JsonConvert.SerializeObject(purchase);
        var signature = string.Empty;
        // A null verifier makes the purchase fail here, while in the plugin a null verifier skips
        // verification.
        var verified = verifyPurchase != null && await verifyPurchase.VerifyPurchase(signedData, signature, productId, purchase.Id);
        if (!verified)
        {
            throw new InAppBillingPurchaseException(PurchaseError.GeneralError, "The purchase could not be verified.");
        }

        lock (Purchases)
        {
            Purchases.Add(purchase);
        }

        return purchase;
    }

    private static List<InAppBillingProduct> ReadCatalogue()
    {
        var path = Environment.GetEnvironmentVariable(CatalogueVariable);
        // A missing variable or file gives an empty catalogue, so every purchase then fails as
        // ItemUnavailable.
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            return new List<InAppBillingProduct>();
        }

        return JsonConvert.DeserializeObject<List<InAppBillingProduct>>(File.ReadAllText(path))
            ?? new List<InAppBillingProduct>();
    }

    private List<InAppBillingPurchase> SnapshotPurchases()
    {
        lock (Purchases)
        {
            return Purchases.ToList();
        }
    }

    private void EnsureConnected()
    {
        if (!connected)
        {
            throw new InAppBillingPurchaseException(PurchaseError.ServiceUnavailable, "The billing service is not connected.");
        }
    }
}
