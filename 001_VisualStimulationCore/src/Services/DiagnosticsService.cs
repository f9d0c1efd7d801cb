/*
 * Forwards error and event reports to App Center: exceptions go to Crashes.TrackError and named
 * events go to Analytics.TrackEvent, each with optional string properties. The other services here
 * call TrackError from their catch blocks instead of rethrowing.
 */
namespace VisualStimulation.Core.Services
{
    using Microsoft.AppCenter.Analytics;
    using Microsoft.AppCenter.Crashes;
    using System;
    using System.Collections.Generic;
    using VisualStimulation.Core.Services.Interfaces;

    /// <summary>
    /// <see cref="IDiagnosticsService"/> implementation provides recording of exceptions, custom events and diagnosing.
    /// </summary>
    public class DiagnosticsService : IDiagnosticsService
    {
        /// <inheritdoc/>
        public void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Crashes.TrackError(exception, properties);
        }

        /// <inheritdoc/>
        public void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Analytics.TrackEvent(name, properties);
        }
    }
}
