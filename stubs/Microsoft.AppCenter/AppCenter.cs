// Stand-in for Microsoft.AppCenter: Start prints which services were started.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.AppCenter;

public static class AppCenter
{
    public static void Start(string appSecret, params Type[] services)
    {
        // The app secret is ignored here, and nothing connects to App Center.
        var names = (services ?? new Type[0]).Where(s => s != null).Select(s => s.Name);
        Console.Out.WriteLine($"AppCenter: started {string.Join(", ", names)}");
    }

    /// <summary>
    /// Appends " k=v" for each property.
    /// </summary>
    internal static string WithProperties(string text, IDictionary<string, string> properties)
    {
        var line = new StringBuilder(text);
        if (properties != null)
        {
            foreach (var pair in properties)
            {
                line.Append(' ').Append(pair.Key).Append('=').Append(pair.Value);
            }
        }

        return line.ToString();
    }
}
