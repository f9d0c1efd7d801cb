using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross;
using PanCardView;
using VisualStimulation.Core.Services;
using VisualStimulation.Core.Services.Interfaces;
using VisualStimulation.Core.ViewModels;
using VisualStimulation.Droid.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using File = VisualStimulation.Core.Models.File;

namespace VisualStimulation.Tests
{
    public class StimulationTests
    {
        [Fact]
        public void StimulationShowsTheBuiltInAndBoughtPicturesSlidesWhileTheMenuIsClosedAndTurnsWithTheDevice()
        {
            using (var app = new TestApp())
            {
                // A saved pack and the slideshow, through the app's own preferences; the menu (open
                // on the first launch) opens Stimulation anew, which reads them, and closes.
                var preferences = Mvx.IoCProvider.Resolve<IPreferencesService>();
                // Ten built-in pictures plus this pack's owl.png make 11 cards; owl_rotated.png is
                // its landscape twin, not a card of its own.
                preferences.Set("InAppProductsBought", new List<string> { "pack" });
                preferences.Set("packInAppProductsFiles", new[] { new File("/data/pack/owl.png"), new File("/data/pack/owl_rotated.png") });
                preferences.SetBoolean("IsSlideShowOnSetting", true);
                // The slide time is stored in seconds: 3 here becomes the 3000 ms
                // SlideShowDuration checked next.
                preferences.SetInt("SlideTimeAppearanceSetting", 3);
                app.Tap("\"Stimulation\"");

                var slide = TimeSpan.FromMilliseconds(Cards().SlideShowDuration);
                Assert.Equal(TimeSpan.FromSeconds(3), slide);
                app.Device.Elapse(slide);
                Assert.Contains("cards 2 of 11", app.Screen);
                Assert.Contains("image check_black_white.png", app.Screen);
                // Nine more slides go from card 2 to card 11, the bought owl, and the next one
                // wraps back to card 1.
                app.Device.Elapse(slide * 9);
                Assert.Contains("image /data/pack/owl.png", app.Screen);
                app.Device.Elapse(slide);
                Assert.Contains("cards 1 of 11", app.Screen);

                // Item [1] on the screen is the menu button, so this opens the menu; while it is
                // open two slides' time passes without the card moving, and the second tap closes
                // it.
                app.Input("tap 1");
                app.Device.Elapse(slide * 2);
                Assert.Contains("cards 1 of 11", app.Screen);
                app.Input("tap 1");

                // Landscape swaps every shown picture, bought ones included, for its _rotated
                // twin; rotating back restores the plain names.
                app.Input("rotate");
                Assert.Contains("image plasma_rotated.png", app.Screen);
                Assert.All(Shown(), f => Assert.Contains("_rotated.png", f));
                app.Input("rotate");
                Assert.Contains("image plasma.png", app.Screen);
                Assert.DoesNotContain(Shown(), f => f.Contains("_rotated"));
            }
        }

        [Fact]
        public void BoughtPicturesFollowTheBuiltInOnesWithoutRotatedOrRepeatedFilesAndAreShuffledOnlyWhenShuffleIsOn()
        {
            // The device gives Forms its platform and the preferences their folder.
            using (new TestApp())
            {
                var preferences = new PreferencesService(new DiagnosticsService());
                // Expected 12: the 10 built-ins, then owl.png from "pack" and bee.png from
                // "pack2"; "broken" holds only a file with no path, and owl_rotated.png and both
                // repeats of owl.png are left out.
                preferences.Set("InAppProductsBought", new List<string> { "broken", "pack", "pack2" });
                preferences.Set("brokenInAppProductsFiles", new[] { new File(null) });
                preferences.Set("packInAppProductsFiles", new[] { new File("/p/owl.png"), new File("/p/owl_rotated.png"), new File("/p/owl.png") });
                preferences.Set("pack2InAppProductsFiles", new[] { new File("/p/owl.png"), new File("/p/bee.png") });
                var service = new StimulationService(new InitialImageService(), preferences, new DiagnosticsService());

                var inOrder = service.RetrieveImages().Select(Name).ToList();
                Assert.Equal(12, inOrder.Count);
                Assert.Equal("plasma.png", inOrder[0]);
                // Index 9 is the last built-in, waves.png, so the bought pictures follow the
                // built-ins in pack order.
                Assert.Equal(new[] { "waves.png", "/p/owl.png", "/p/bee.png" }, inOrder.Skip(9));

                preferences.SetBoolean("IsShuffleOnSetting", true);
                var shuffled = service.RetrieveImages().Select(Name).ToList();
                Assert.NotEqual(inOrder, shuffled);
                // Shuffling reorders but keeps the same 12 names, as the sorted lists show.
                Assert.Equal(inOrder.OrderBy(f => f), shuffled.OrderBy(f => f));
            }
        }

        [Fact]
        public void LandscapeShowsEveryPicturesRotatedTwinAndPortraitThePlainOneEvenOnAPageOpenedAnew()
        {
            using (var app = new TestApp())
            {
                // The dot in "pack.v2" checks that _rotated goes before the ".png" extension,
                // giving /data/pack.v2/owl_rotated.png rather than a name split at the folder's
                // dot.
                var service = Service(p => p.Set("packInAppProductsFiles", new[] { new File("/data/pack.v2/owl.png") }));
                var page = Open(service, new DrawerService());
                var plain = Files(page);

                page.HandleOrientationChanged(DisplayOrientation.Landscape);
                var rotated = Files(page);
                Assert.Equal("plasma_rotated.png", rotated[0]);
                // Index 10 is the first bought picture, after the ten built-ins.
                Assert.Equal("/data/pack.v2/owl_rotated.png", rotated[10]);
                Assert.All(rotated, f => Assert.EndsWith("_rotated.png", f));

                // A second Landscape adds no second suffix, and Unknown leaves the landscape list
                // in place.
                page.HandleOrientationChanged(DisplayOrientation.Landscape);
                page.HandleOrientationChanged(DisplayOrientation.Unknown);
                Assert.Equal(rotated, Files(page));

                // Opened anew with the device in landscape, on the same service, as in the app.
                app.Input("rotate");
                // The new view model gets no orientation call, yet starts with the rotated list.
                Assert.Equal(rotated, Files(Open(service, new DrawerService())));

                page.HandleOrientationChanged(DisplayOrientation.Portrait);
                Assert.Equal(plain, Files(page));
            }
        }

        [Fact]
        public void TheSlideshowRunsOnlyWhileItIsOnAndTheMenuIsClosed()
        {
            using (new TestApp())
            {
                var drawer = new DrawerService();
                // The menu is open before the page exists, so the slideshow starts off although
                // the saved setting is on.
                drawer.UpdateIsPresented(true);
                var page = Open(Service(p => p.SetInt("SlideTimeAppearanceSetting", 3)), drawer);
                page.ViewAppearing();
                Assert.Equal((false, 0), (page.IsSlideShowOnTest, page.SlideAppearanceInMilliseconds));

                var changed = new List<string>();
                page.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
                // Closing the menu turns it on with the 3 s slide time, raising the duration's
                // change before the flag's.
                drawer.UpdateIsPresented(false);
                Assert.Equal((true, 3000), (page.IsSlideShowOnTest, page.SlideAppearanceInMilliseconds));
                Assert.Equal(new[] { "SlideAppearanceInMilliseconds", "IsSlideShowOnTest" }, changed);

                // A separate PreferencesService instance switching the setting off reaches the
                // page at once, with no drawer change.
                new PreferencesService(new DiagnosticsService()).SetBoolean("IsSlideShowOnSetting", false);
                Assert.Equal((false, 0), (page.IsSlideShowOnTest, page.SlideAppearanceInMilliseconds));
            }
        }

        /// <summary>
        /// The cards of the Stimulation page shown now, and the pictures its view model holds.
        /// </summary>
        internal static CardsView Cards() => (CardsView)((Grid)Page().Content).Children[0];

        internal static List<string> Shown() => Files((StimulationViewModel)Page().BindingContext);

        /// <summary>
        /// The main page is a MasterDetailPage whose Detail is a NavigationPage; each cast throws
        /// if that shape differs.
        /// </summary>
        private static ContentPage Page() =>
            (ContentPage)((NavigationPage)((MasterDetailPage)Application.Current.MainPage).Detail).CurrentPage;

        private static List<string> Files(StimulationViewModel page) => page.StimulationImages.Select(Name).ToList();

        private static string Name(Core.Models.Image image) => ((FileImageSource)image.Source).File;

        private static StimulationViewModel Open(IStimulationService service, IDrawerService drawer)
        {
            var page = new StimulationViewModel(null, service, new DeviceOrientationService(), null, drawer, null);
            page.Initialize().Wait();
            return page;
        }

        /// <summary>
        /// A stimulation service on the device's preferences, with the slideshow on and "pack" bought.
        /// </summary>
        private static StimulationService Service(Action<PreferencesService> set)
        {
            var preferences = new PreferencesService(new DiagnosticsService());
            preferences.Set("InAppProductsBought", new List<string> { "pack" });
            preferences.SetBoolean("IsSlideShowOnSetting", true);
            set(preferences);
            return new StimulationService(new InitialImageService(), preferences, new DiagnosticsService());
        }
    }
}
