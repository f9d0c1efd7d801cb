// Stand-in for XamEffects TouchEffect: the attached touch colour of a view.
using Xamarin.Forms;

namespace XamEffects;

public static class TouchEffect
{
    public static readonly BindableProperty ColorProperty =
        BindableProperty.CreateAttached("Color", typeof(Color), typeof(TouchEffect), Color.Default);

    public static Color GetColor(BindableObject view) => (Color)view.GetValue(ColorProperty);

    public static void SetColor(BindableObject view, Color value) => view.SetValue(ColorProperty, value);
}
