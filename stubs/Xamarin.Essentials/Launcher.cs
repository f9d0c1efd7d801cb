// Stand-in for Xamarin.Essentials Launcher: prints the URI it is asked to open.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials;

public static class Launcher
{
    public static Task<bool> CanOpenAsync(string uri) =>
        Task.FromResult(Uri.TryCreate(uri, UriKind.Absolute, out _));

    /// <summary>
    /// Throws for a null or malformed URI, as the device would.
    /// </summary>
    public static Task OpenAsync(string uri)
    {
        var target = new Uri(uri, UriKind.Absolute);
        Console.Out.WriteLine($"Launcher: open {target.OriginalString}");
        return Task.CompletedTask;
    }
}
