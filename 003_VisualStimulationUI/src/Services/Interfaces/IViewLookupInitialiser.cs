/*
 * Contract for a service whose single method sets up the view lookup.
 */
namespace VisualStimulation.UI.Services.Interfaces
{
    public interface IViewLookupInitialiser
    {
        void InitializeViewLookup();
    }
}
