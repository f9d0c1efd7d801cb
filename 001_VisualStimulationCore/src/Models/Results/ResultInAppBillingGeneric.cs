/*
 * Billing result that also carries a typed payload in Result.
 */
namespace VisualStimulation.Core.Models.Results
{
    public class ResultInAppBillingGeneric<T> : ResultInAppBillingBase
    {
        public T Result { get; set; }
    }
}
