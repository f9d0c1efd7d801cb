// Stand-in for Xamarin.Essentials FileSystem: the app's data directory inside the stand-in device's data folder.
using System.IO;

namespace Xamarin.Essentials;

public static class FileSystem
{
    /// <summary>
    /// <data>/files, created on access.
    /// </summary>
    public static string AppDataDirectory
    {
        get
        {
            var path = Path.Combine(DeviceData.Folder, "files");
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
