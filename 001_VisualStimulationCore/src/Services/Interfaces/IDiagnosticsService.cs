/*
 * Contract for reporting errors and named events, each with optional string properties attached.
 */
using System;
using System.Collections.Generic;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IDiagnosticsService
    {
        void TrackError(Exception exception,
            IDictionary<string, string> properties = null);


        void TrackEvent(string name,
            IDictionary<string, string> properties = null);
    }
}
