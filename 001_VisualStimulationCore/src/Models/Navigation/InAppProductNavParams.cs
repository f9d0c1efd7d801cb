/*
 * Navigation parameter carrying one in-app product identifier.
 */
using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Core.Models.Navigation
{
    public class InAppProductNavParams : INavigationParameters
    {
        public string InAppProductId { get; set; }
    }
}
