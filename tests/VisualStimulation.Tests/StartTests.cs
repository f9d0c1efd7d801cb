/*
 * Launches the app twice on one data folder: the first launch, on a fresh folder, opens with the
 * menu showing its five translated titles, the Stimulation page on card 1 of 10 and the AppCenter
 * start line; the second launch finds the menu closed.
 */
using Xunit;

namespace VisualStimulation.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheTranslatedMenuAndStimulationAndOpensTheMenuOnTheFirstLaunchOnly()
        {
            string folder;
            using (var app = new TestApp())
            {
                folder = app.DataFolder;
                Assert.Contains("[1] menu hamburger.png open", app.Screen);
                foreach (var title in new[] { "Stimulation", "Settings", "Get more", "Rate & Review", "About" })
                {
                    Assert.Contains($"\"{title}\"", app.Screen);
                }

                Assert.Contains("StimulationPage", app.Screen);
                Assert.Contains("cards 1 of 10", app.Screen);
                Assert.Contains("image plasma.png", app.Screen);
                Assert.Contains("AppCenter: started Crashes, Analytics", app.Output.ToString());
            }

            // Passing the kept folder makes this a second launch over the state the first one
            // saved, after the first TestApp has been disposed.
            using (var app = new TestApp(folder))
            {
                Assert.Contains("[1] menu hamburger.png closed", app.Screen);
                Assert.DoesNotContain("\"Settings\"", app.Screen);
            }
        }
    }
}
