// Stand-in for Plugin.Multilingual: the app's current culture, the UI culture unless set.
using System;
using System.Globalization;

namespace Plugin.Multilingual;

public interface IMultilingual
{
    CultureInfo CurrentCultureInfo { get; set; }
}

public static class CrossMultilingual
{
    private static readonly Lazy<IMultilingual> Instance = new Lazy<IMultilingual>(() => new MultilingualStandIn());

    public static IMultilingual Current => Instance.Value;
}

internal sealed class MultilingualStandIn : IMultilingual
{
    private CultureInfo culture;

    /// <summary>
    /// CultureInfo.CurrentUICulture until a culture is set; setting null returns to it.
    /// </summary>
    public CultureInfo CurrentCultureInfo
    {
        get => culture ?? CultureInfo.CurrentUICulture;
        set => culture = value;
    }
}
