namespace VisualStimulation.Core.Services
{
    using System;
    using VisualStimulation.Core.Services.Interfaces;
    using Xamarin.Essentials;

    /// <summary>
    /// Provides methods to get device orientation and listening for orientation changes.
    /// </summary>
    public class DeviceOrientationService : IDeviceOrientationService
    {
        /// <summary>
        /// Constructor subscribers to device display info changed event and implement handler.
        /// </summary>
        public DeviceOrientationService() => DeviceDisplay.MainDisplayInfoChanged += this.HandleDeviceDisplayInfoChanged;

        /// <summary>
        /// Raised when the device display orientation changes.
        /// </summary>
        public event EventHandler<DisplayOrientation> DisplayOrientationChanged;

        /// <summary>
        /// Current display orientation from main device display.
        /// </summary>
        public DisplayOrientation DisplayOrientation => DeviceDisplay.MainDisplayInfo.Orientation;

        /// <summary>
        /// Orientation comes from the width and height comparison, so a square display reports
        /// Portrait.
        /// </summary>
        private void HandleDeviceDisplayInfoChanged(object sender, DisplayInfoChangedEventArgs e)
        {
            var displayOrientation = e.DisplayInfo.Width > e.DisplayInfo.Height ? DisplayOrientation.Landscape : DisplayOrientation.Portrait;
            this.DisplayOrientationChanged?.Invoke(this, displayOrientation);
        }
    }
}
