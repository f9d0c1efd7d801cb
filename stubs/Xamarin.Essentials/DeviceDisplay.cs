// Stand-in for Xamarin.Essentials DeviceDisplay: the stand-in device's screen, which the Android stand-in can rotate.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Android")]

namespace Xamarin.Essentials;

public static class DeviceDisplay
{
    private static readonly object Gate = new object();
    /// <summary>
    /// A fixed portrait screen; Xamarin.Essentials reads the running device's display instead.
    /// </summary>
    private static DisplayInfo mainDisplayInfo =
        new DisplayInfo(1080, 1920, 3, DisplayOrientation.Portrait, DisplayRotation.Rotation0);

    public static event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;

    public static DisplayInfo MainDisplayInfo
    {
        get
        {
            lock (Gate)
            {
                return mainDisplayInfo;
            }
        }
    }

    /// <summary>
    /// Called by the Android stand-in when the device's screen changes (e.g. it is rotated).
    /// </summary>
    internal static void SetMainDisplayInfo(DisplayInfo info)
    {
        lock (Gate)
        {
            mainDisplayInfo = info;
        }

        MainDisplayInfoChanged?.Invoke(null, new DisplayInfoChangedEventArgs(info));
    }
}

public readonly struct DisplayInfo
{
    public DisplayInfo(double width, double height, double density, DisplayOrientation orientation, DisplayRotation rotation)
    {
        Width = width;
        Height = height;
        Density = density;
        Orientation = orientation;
        Rotation = rotation;
    }

    public double Width { get; }

    public double Height { get; }

    public double Density { get; }

    public DisplayOrientation Orientation { get; }

    public DisplayRotation Rotation { get; }

    public override string ToString() =>
        $"Width: {Width}, Height: {Height}, Density: {Density}, Orientation: {Orientation}, Rotation: {Rotation}";
}

public class DisplayInfoChangedEventArgs : EventArgs
{
    public DisplayInfoChangedEventArgs(DisplayInfo displayInfo)
    {
        DisplayInfo = displayInfo;
    }

    public DisplayInfo DisplayInfo { get; }
}

public enum DisplayOrientation
{
    Unknown,
    Portrait,
    Landscape
}

public enum DisplayRotation
{
    Unknown,
    Rotation0,
    Rotation90,
    Rotation180,
    Rotation270
}
