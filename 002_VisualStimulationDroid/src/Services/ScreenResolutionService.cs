/*
 * Reads the screensize string resource and parses it into a ScreenResolutionSize, ignoring case.
 */
using System;

using Android.Content;

using VisualStimulation.Core.Common;
using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Droid.Services
{
    public class ScreenResolutionService : IScreenResolutionService
    {
        private readonly Context context;

        public ScreenResolutionService(Context context)
        {
            this.context = context;
        }

        public ScreenResolutionSize RetrieveDeviceScreenResolutionSize()
        {
            var screenSize = context.GetString(Resource.String.screensize);
            // If the text matches no member, TryParse leaves the enum's default value, zero, and
            // that is returned.
            Enum.TryParse(screenSize, ignoreCase: true, out ScreenResolutionSize screenResolutionSize);
            return screenResolutionSize;
        }
    }
}
