/*
 * Checks two Android services that take the application Context. Rate & Review must start a VIEW
 * intent for the market page of the app's package without opening any page, so the menu stays open
 * on Stimulation. The screen resolution service must map each ANDROID_STANDIN_SCREENSIZE value,
 * normal, large and xlarge, to its ScreenResolutionSize.
 */
using System;
using MvvmCross;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Services.Interfaces;
using Xunit;

namespace VisualStimulation.Tests
{
    /// <summary>
    /// The Droid services that take the application Context Setup registers.
    /// </summary>
    public class RateAndReviewTests
    {
        [Fact]
        public void RateAndReviewStartsTheStorePageOfTheAppsPackageAndLeavesTheMenuAsItWas()
        {
            using (var app = new TestApp())
            {
                app.Tap("\"Rate & Review\"");
                Assert.Contains(
                    "startActivity: Intent { act=android.intent.action.VIEW dat=market://details?id=net.dortevia.visualstimulation flg=0x10000000 }",
                    app.Output.ToString());
                // No page is opened: the menu is still open, StimulationPage is still shown and
                // Stimulation is still the selected item.
                Assert.Contains("[1] menu hamburger.png open", app.Screen);
                Assert.Contains("StimulationPage", app.Screen);
                Assert.Equal(new[] { "Stimulation" }, MenuTests.Selected(app));
            }
        }

        [Fact]
        public void TheScreenSizeClassOfTheDeviceGivesItsScreenResolutionSize()
        {
            // Saved so that the finally block can restore it, because the variable is process-wide
            // and other tests read it too.
            var size = Environment.GetEnvironmentVariable("ANDROID_STANDIN_SCREENSIZE");
            using (var app = new TestApp())
            {
                var service = Mvx.IoCProvider.Resolve<IScreenResolutionService>();
                try
                {
                    foreach (var (screen, expected) in new[]
                    {
                        ("normal", ScreenResolutionSize.Normal),
                        ("large", ScreenResolutionSize.Large),
                        ("xlarge", ScreenResolutionSize.XLarge)
                    })
                    {
                        // Set before each call; since one service instance gives all three
                        // results, the size class is read afresh on every call.
                        Environment.SetEnvironmentVariable("ANDROID_STANDIN_SCREENSIZE", screen);
                        Assert.Equal(expected, service.RetrieveDeviceScreenResolutionSize());
                    }
                }
                finally
                {
                    Environment.SetEnvironmentVariable("ANDROID_STANDIN_SCREENSIZE", size);
                }
            }
        }
    }
}
