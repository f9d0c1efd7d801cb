// Stand-in for Plugin.InAppBilling: billing errors and the exception that carries them.
using System;

namespace Plugin.InAppBilling.Abstractions;

/// <summary>
/// Error codes and an exception carrying one, with a default message naming it.
/// </summary>
public enum PurchaseError
{
    /// <summary>No specific reason.</summary>
    GeneralError,
    AlreadyOwned,
    AppStoreUnavailable,
    BillingUnavailable,
    DeveloperError,
    InvalidProduct,
    ItemUnavailable,
    NotOwned,
    PaymentInvalid,
    PaymentNotAllowed,
    ProductRequestFailed,
    RestoreFailed,
    ServiceUnavailable,
    UserCancelled
}

public class InAppBillingPurchaseException : Exception
{
    public InAppBillingPurchaseException(PurchaseError error, string message = null)
        : base(message ?? $"In-app billing error: {error}.")
    {
        PurchaseError = error;
    }

    public PurchaseError PurchaseError { get; }
}
