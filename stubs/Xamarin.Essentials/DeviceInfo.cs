// Stand-in for Xamarin.Essentials DeviceInfo: the stand-in device is an Android one.
using System;

namespace Xamarin.Essentials;

public static class DeviceInfo
{
    /// <summary>
    /// This stub always gives Android, whereas Xamarin.Essentials reports the platform the app is
    /// actually running on.
    /// </summary>
    public static DevicePlatform Platform => DevicePlatform.Android;
}

public readonly struct DevicePlatform : IEquatable<DevicePlatform>
{
    private readonly string name;

    private DevicePlatform(string name)
    {
        this.name = name;
    }

    public static DevicePlatform Android { get; } = new DevicePlatform("Android");

    public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

    public static DevicePlatform UWP { get; } = new DevicePlatform("UWP");

    public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

    public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

    public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);

    public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);

    public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

    public override int GetHashCode() => name == null ? 0 : name.GetHashCode();

    public override string ToString() => name ?? string.Empty;
}
