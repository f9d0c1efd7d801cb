// Stand-in for Microsoft.AppCenter.Crashes: TrackError prints the error.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes;

public static class Crashes
{
    public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
    {
        if (exception == null)
        {
            return;
        }

        // Printed even if Crashes was never started; nothing is stored or sent.
        var text = $"AppCenter Crashes: {exception.GetType().Name}: {exception.Message}";
        Console.Out.WriteLine(AppCenter.WithProperties(text, properties));
    }
}
