/*
 * Navigation parameter for destinations that take no data.
 */
using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Core.Models.Navigation
{
    public class EmptyNavParameters : INavigationParameters
    {
    }
}
