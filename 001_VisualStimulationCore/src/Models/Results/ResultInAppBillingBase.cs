/*
 * Adds the billing plugin's PurchaseError reason to the basic result.
 */
using Plugin.InAppBilling.Abstractions;

namespace VisualStimulation.Core.Models.Results
{
    public class ResultInAppBillingBase : ResultBase
    {
        public PurchaseError FailureReason { get; set; }
    }
}
