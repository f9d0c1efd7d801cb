/*
 * Exposes colors from the application's merged ColorsResources dictionary as static properties,
 * keyed by the ResourceNames constants. The lookups run when the type is first initialized, so
 * Application.Current and its merged dictionaries must already be loaded by then.
 */
using System.Linq;
using Xamarin.Forms;

namespace VisualStimulation.UI.Resources
{
    public class ResourceDictionaries
    {
        public static ResourceDictionary ColorResourcesDictionary { get; } =
            Application.Current.Resources.MergedDictionaries.OfType<ColorsResources>().FirstOrDefault();

        public static class Colors
        {
            /// <summary>
            /// The "as" yields null if the entry isn't OnPlatform&lt;Color&gt;.
            /// </summary>
            public static OnPlatform<Color> TopBarBackgroundColor { get; } = ColorResourcesDictionary[ResourceNames.GreyColor] as OnPlatform<Color>;

            /// <summary>
            /// The direct cast throws if the entry is not a plain Color, unlike the "as" above.
            /// </summary>
            public static Color TopBarTextColor { get; } = (Color)ColorResourcesDictionary[ResourceNames.WhiteColor];
        }

        public static class ResourceNames
        {
            public const string GreyColor = "Grey";

            public const string WhiteColor = "White";
        }
    }
}
