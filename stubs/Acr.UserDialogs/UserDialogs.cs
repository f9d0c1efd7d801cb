// Stand-in for Acr.UserDialogs: the static entry point; Init creates the console-backed dialogs.
namespace Acr.UserDialogs;

public static class UserDialogs
{
    /// <summary>
    /// Null until <see cref="Init"/> is called.
    /// </summary>
    public static IUserDialogs Instance { get; set; }

    /// <summary>
    /// Called by the Android app with its activity; the console dialogs need nothing from it.
    /// </summary>
    public static void Init(object activity)
    {
        Instance = new ConsoleUserDialogs();
    }
}
