/*
 * Android resource references for the application's icon drawable and splash-screen theme.
 */
namespace VisualStimulation.Droid.Common
{
    public class Constants
    {
        public static class Application
        {
            public const string Icon = "@drawable/logo_white_red";
            public const string Theme = "@style/Theme.Splash";
        }
    }
}
