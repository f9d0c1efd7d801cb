using System.Linq;
using Xamarin.Forms;

namespace VisualStimulation.UI.Resources
{
    public class ResourceDictionaries
    {
        /// <summary>
        /// Evaluated once on first use, so Application.Current must already hold a merged
        /// ColorsResources; otherwise this is null and the lookups below throw.
        /// </summary>
        public static ResourceDictionary ColorResourcesDictionary { get; } =
            System.Linq.Enumerable.FirstOrDefault<ColorsResources>((System.Collections.Generic.IEnumerable<ColorsResources>)System.Linq.Enumerable.OfType<ColorsResources>((System.Collections.IEnumerable)Application.Current.Resources.MergedDictionaries));

        public static class Colors
        {
            /// <summary>
            /// The key must match ResourceNames.GreyColor. The "as" yields null if the entry isn't
            /// OnPlatform&lt;Color&gt;.
            /// </summary>
            public static OnPlatform<Color> TobBarBackgroundColor { get; } = ResourceDictionaries.ColorResourcesDictionary["Grey"] as OnPlatform<Color>;

            public static Color TobBarTextColor { get; } = (Color)ResourceDictionaries.ColorResourcesDictionary["White"];
        }

        public static class ResourceNames
        {
            public const string GreyColor = "Grey";

            public const string WhiteColor = "White";
        }
    }
}
