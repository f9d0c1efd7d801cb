/*
 * Checks whether a URI can be opened, and opens it.
 */
using System.Threading.Tasks;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface ILauncherService
    {
        Task<bool> CanOpenAsync(string uri);

        Task OpenAsync(string uri);
    }
}
