/*
 * Classifies the device screen into one ScreenResolutionSize.
 */
using VisualStimulation.Core.Common;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IScreenResolutionService
    {
        ScreenResolutionSize RetrieveDeviceScreenResolutionSize();
    }
}
