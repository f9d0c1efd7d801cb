// Stand-in for Microsoft.AppCenter.Analytics: TrackEvent prints the event.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics;

public static class Analytics
{
    public static void TrackEvent(string name, IDictionary<string, string> properties = null)
    {
        // Prints even when AppCenter.Start never started Analytics, whereas the SDK drops the
        // event.
        Console.Out.WriteLine(AppCenter.WithProperties($"AppCenter Analytics: {name}", properties));
    }
}
