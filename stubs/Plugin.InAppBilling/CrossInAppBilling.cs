// Stand-in for Plugin.InAppBilling: the shared billing service, here the unpaid stand-in store.
using System;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling;

public static class CrossInAppBilling
{
    private static readonly Lazy<IInAppBilling> Instance = new Lazy<IInAppBilling>(() => new InAppBillingStandIn());

    public static IInAppBilling Current => Instance.Value;
}
