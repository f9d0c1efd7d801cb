using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace VisualStimulation.Tests
{
    public class MenuTests
    {
        [Fact]
        public void TappingAnItemOpensItsPageMarksOnlyItSelectedAndClosesTheMenu()
        {
            using (var app = new TestApp())
            {
                app.Tap("\"Settings\"");
                Assert.Contains("[1] menu hamburger.png closed", app.Screen);
                Assert.Contains("title bar: SETTINGS", app.Screen);
                // The item colours can only be read while the menu is open, so it is reopened
                // first.
                app.Input("tap 1");
                Assert.Equal(new[] { "Settings" }, Selected(app));

                app.Tap("\"About\"");
                Assert.Contains("[1] menu hamburger.png closed", app.Screen);
                Assert.Contains("title bar: ABOUT", app.Screen);
                app.Input("tap 1");
                Assert.Equal(new[] { "About" }, Selected(app));

                app.Tap("\"Stimulation\"");
                Assert.Contains("[1] menu hamburger.png closed", app.Screen);
                // With no packs, Stimulation starts on the first of 10 cards.
                Assert.Contains("cards 1 of 10", app.Screen);
                app.Input("tap 1");
                Assert.Equal(new[] { "Stimulation" }, Selected(app));
            }
        }

        /// <summary>
        /// The titles of the menu items shown selected: icon and title both red.
        /// </summary>
        internal static string[] Selected(TestApp app) => app.Screen.Split('\n')
            .Select(l => Regex.Match(l, @"^\s*\[\d+\] ""\\u\w{4}"" (#\w+) ""(.+)"" (#\w+)\s*$"))
            .Where(m => m.Success && (m.Groups[1].Value == "#FFFF0000" || m.Groups[3].Value == "#FFFF0000"))
            .Select(m => m.Groups[1].Value == m.Groups[3].Value ? m.Groups[2].Value : "half " + m.Groups[2].Value)
            .ToArray();
    }
}
