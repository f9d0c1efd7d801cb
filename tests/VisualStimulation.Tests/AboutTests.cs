/*
 * Opens About from the menu and checks the credits, translators and version shown on screen. It
 * then taps each credit or link in turn and expects the output printed by that tap alone to be one
 * Launcher open line with the matching URI. Last, it runs the page's back command on the device
 * thread and expects a close request to be the final line printed, while the About title is still
 * shown.
 */
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace VisualStimulation.Tests
{
    public class AboutTests
    {
        [Fact]
        public void AboutShowsTheCreditsAndVersionAndOpensEachLinkThatIsTapped()
        {
            using (var app = new TestApp())
            {
                app.Tap("\"About\"");
                Assert.Contains("title bar: ABOUT", app.Screen);
                Assert.Contains("\"Author\" #FFFFFFFF image braderex_face.png \"Braderex Brivavex\" #FFFFFFFF \"feedback@dortevia.net\"", app.Screen);
                Assert.Contains("\"Design & Art work\" #FFFFFFFF image alviraart_logo.png \"Alvira Art\" #FFFFFFFF \"http://alviraart.com\"", app.Screen);
                // The second translation line accepts any one-word language, so only its
                // translator's name is fixed by the pattern.
                Assert.Matches("\"Translations\".*\\s+\\[\\d+\\] \"Polish: Braderex Brivavex\"\\s+\\[\\d+\\] \"\\w+: Dorlerio Evtedex Mivovel\"", app.Screen);
                Assert.Matches("\"Version\".*\\s+\"1\\.0\"", app.Screen);

                // The Polish entry is found by the start of its screen text, and it opens the same
                // mail link as the author entry.
                foreach (var (text, uri) in new[]
                {
                    ("\"Author\"", "mailto:feedback@dortevia.net"),
                    ("\"Design & Art work\"", "http://alviraart.com"),
                    ("\"Polish: ", "mailto:feedback@dortevia.net"),
                    ("Dorlerio Evtedex Mivovel", "https://instagram.com/example.translator/"),
                    ("\"Privacy policy\"", "https://dortevia.net/visual-stimulation-privacy-policy")
                })
                {
                    // Taking the output length before the tap means only what this tap printed is
                    // compared, and Trim drops its trailing line break, so the tap must print
                    // exactly that one line.
                    var printed = app.Output.ToString().Length;
                    app.Tap(text);
                    Assert.Equal("Launcher: open " + uri, app.Output.ToString().Substring(printed).Trim());
                }

                // Its back command closes it through the navigation service, which has no page
                // under About to return to.
                app.Device.Run(() => ((BaseViewModel<EmptyNavParameters>)((MasterDetailPage)Application.Current.MainPage)
                    .Detail.Navigation.NavigationStack[0].BindingContext).GoBackCommand.Execute(null));
                // EndsWith requires the close request to be the last thing printed after the
                // command ran.
                Assert.EndsWith("mvx: close AboutViewModel", app.Output.ToString().Trim());
                Assert.Contains("title bar: ABOUT", app.Screen);
            }
        }
    }
}
