/*
 * Checks the signature on in-app purchase data for the billing plugin. VerifyPurchase rebuilds a
 * key by transforming three stored parts, each with its own index. It joins the parts in order and
 * passes the key, the signed data and the signature to the plugin's check. The check's result
 * comes back as an already completed task.
 */
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using static Plugin.InAppBilling.InAppBillingImplementation;
using System.Threading.Tasks;

namespace VisualStimulation.Shared.Services
{
    public class InAppBillingVerifyService : IInAppBillingVerifyPurchase
    {
        private const string Key1 = "LHHCHk@OCfjpijhF8v1C@PDG@@NB@P9@LHHCBfJB@PD@u9n29LVLhggkWJ6HgPgxe6JrEjJSht[vy{RyCJuHuvhlFnU0bop6evwBSqkOscQOFQUrL@6X8o`UQJIuGsSPCm*yIg";
        private const string Key2 = "TWZLhlFV2xqD)Sn{N:d2{7Ukr4KM{PpU5;Hok)0fqthfzU[JWLke:l4Vl[FwgF{koUswWfD-MxLsdoERxkn-EvI4UKn[WtAziivoaV341O[hi3gCFZf5sFL[wEt2fPE4@O{FCj[J`AjmrHqPV:rkczI5ENix@dAp34WLj-w:[:Xe-xlFHV3DJtkE2tfUig7)Tvd41{lpTtxFA[I`wSoA";
        private const string Key3 = "UIsTN:F31KyBmqf[mrw4v23NF2i@LYBhu06ABRUtJGBRBA";

        public Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null)
        {
            var key1 = InAppBillingSecurity.TransformString(Key1, 1);
            var key2 = InAppBillingSecurity.TransformString(Key2, 2);
            var key3 = InAppBillingSecurity.TransformString(Key3, 3);

            // The parts are joined as 1, 2, 3, which is the same order as the index each one was
            // transformed with.
            var result = InAppBillingSecurity.VerifyPurchase(key1 + key2 + key3, signedData, signature);

            return Task.FromResult<bool>(result);
        }
    }
}
