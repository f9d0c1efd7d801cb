/*
 * Reports the current display orientation and raises an event whenever it changes.
 */
using System;
using Xamarin.Essentials;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IDeviceOrientationService
    {
        event EventHandler<DisplayOrientation> DisplayOrientationChanged;

        DisplayOrientation DisplayOrientation { get; }
    }
}
