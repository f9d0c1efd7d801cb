/*
 * Changes settings in one TestApp, then starts a second TestApp on the same data folder to check
 * that they were kept and that Stimulation uses them. The first run records the card order shown
 * before anything is changed. The second run expects an 8-second slideshow and a shuffled order
 * made of the same cards.
 */
using System;
using System.Linq;
using Xunit;

namespace VisualStimulation.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsKeepTheSlideshowWholeSecondsAndShuffleAcrossRestartsAndStimulationUsesThem()
        {
            string folder;
            string[] builtInOrder;
            using (var app = new TestApp())
            {
                folder = app.DataFolder;
                builtInOrder = StimulationTests.Shown().ToArray();
                app.Tap("\"Settings\"");
                // With the slideshow off, its duration label is grey at half opacity and the
                // slider is disabled at the default 5.
                Assert.Contains("\"5 s.\" #FF999999 (opacity 0.5)", app.Screen);
                Assert.Contains("slider 5 (2 to 30) (disabled)", app.Screen);

                app.Tap("checkbox off"); // slideshow
                Assert.DoesNotContain("(opacity", app.Screen);
                // 7.6 becomes 8, since the setting keeps whole seconds, as both the label and the
                // slider show.
                app.Input($"slide {app.Number("slider")} 7.6");
                Assert.Contains("\"8 s.\"", app.Screen);
                Assert.Contains("slider 8 (2 to 30)", app.Screen);
                // Slideshow's checkbox is now on, so the same text finds the shuffle checkbox, the
                // only one still off.
                app.Tap("checkbox off"); // shuffle
                Assert.DoesNotContain("checkbox off", app.Screen);
            }

            // Same data folder, so the settings written by the first run are read back here.
            using (var app = new TestApp(folder))
            {
                app.Input("tap 1");
                app.Tap("\"Settings\"");
                Assert.DoesNotContain("checkbox off", app.Screen);
                Assert.Contains("\"8 s.\"", app.Screen);
                Assert.Contains("slider 8 (2 to 30)", app.Screen);

                app.Input("tap 1");
                app.Tap("\"Stimulation\"");
                var slide = TimeSpan.FromMilliseconds(StimulationTests.Cards().SlideShowDuration);
                Assert.Equal(TimeSpan.FromSeconds(8), slide);
                // Advancing the device clock by exactly one slide duration moves the cards from 1
                // to 2.
                app.Device.Elapse(slide);
                Assert.Contains("cards 2 of 10", app.Screen);
                var shown = StimulationTests.Shown();
                // Shuffled means a different order of exactly the same file names.
                Assert.NotEqual(builtInOrder, shown);
                Assert.Equal(builtInOrder.OrderBy(f => f), shown.OrderBy(f => f));
            }
        }
    }
}
