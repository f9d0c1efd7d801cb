// Stand-in for Xamarin.Essentials: the stand-in device's data folder, where preferences and app files live.
using System;
using System.IO;

namespace Xamarin.Essentials;

internal static class DeviceData
{
    private const string FolderVariable = "ANDROID_STANDIN_DATA";

    /// <summary>
    /// The device's data folder: ANDROID_STANDIN_DATA, read on every call, else ~/.android-standin.
    /// </summary>
    public static string Folder
    {
        get
        {
            var folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".android-standin");
            }

            return folder;
        }
    }
}
