/*
 * Lists product identifiers as a plain sequence.
 */
using System.Collections.Generic;

namespace VisualStimulation.Core.Models.InAppPurchase
{
    public class InAppPurchaseToc
    {
        public IEnumerable<string> Products { get; set; }
    }
}
