/*
 * Returns the app version as a string.
 */
namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IVersionService
    {
        string GetVersion();
    }
}
