// Stand-in for XamEffects Commands: the attached command a tap on a view runs (the Android stand-in runs it).
using System.Windows.Input;
using Xamarin.Forms;

namespace XamEffects;

public static class Commands
{
    public static readonly BindableProperty TapProperty =
        BindableProperty.CreateAttached("Tap", typeof(ICommand), typeof(Commands), default(ICommand));

    public static ICommand GetTap(BindableObject view) => (ICommand)view.GetValue(TapProperty);

    public static void SetTap(BindableObject view, ICommand value) => view.SetValue(TapProperty, value);
}
