using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.WindowsAzure.Storage;
using MvvmCross;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using Plugin.InAppBilling.Abstractions;
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.Services;
using VisualStimulation.Core.ViewModels;
using VisualStimulation.UI.Services;
using Xunit;

namespace VisualStimulation.Tests
{
    /// <summary>
    /// Get more and Preview against Azurite (AZURE_STORAGE_CONNECTION_STRING, set by
    /// stubs/azurite/with-azurite.sh) and the unpaid billing stand-in with a catalogue file.
    /// </summary>
    public class GetMoreTests
    {
        /// <summary>
        /// A decimal megabyte, so MegaByte + 200000 gives a 1.2 MB file, above the 1 MB size the
        /// download asks about, while the 10-byte files stay below it.
        /// </summary>
        private const int MegaByte = 1000000;

        [Fact]
        public void GetMoreListsThePacksWithStoreInfoAndTheUnpaidStoreRefusesBuy()
        {
            // Two packs with no files: the catalogue gives Shapes the description "Shapes
            // pictures" and both packs a 0,99 EUR price, which the screen checks below look for.
            Seed(("animals", "Animals", new Dictionary<string, int>()), ("shapes", "Shapes", new Dictionary<string, int>()));
            using (var app = new TestApp())
            {
                app.Tap("\"Get more\"");

                Assert.Contains("title bar: Get more", app.Screen);
                Assert.Contains("\"Animals\"", app.Screen);
                Assert.Contains("\"Shapes pictures\"", app.Screen);
                Assert.Contains("\"0,99 EUR\"", app.Screen);
                Assert.Contains("Loading: Retrieving additional image categories", app.Output.ToString());

                // The unpaid store refuses the purchase, so an alert is printed, no purchase is
                // recorded and Buy is still shown.
                app.Tap("button \"Buy\"");

                Assert.Contains("Alert: An error occurred processing your request", app.Output.ToString());
                Assert.Empty(TestApp.Store.Purchases);
                Assert.Contains("button \"Buy\"", app.Screen);
            }
        }

        [Fact]
        public void ABoughtPackDownloadsAskingAbove1MbAndJoinsStimulation()
        {
            // The small pack holds a picture and its _rotated variant, 10 bytes each; the large
            // pack holds one 1.2 MB picture.
            Seed(("small", "Small", new Dictionary<string, int> { ["a.png"] = 10, ["a_rotated.png"] = 10 }),
                ("large", "Large", new Dictionary<string, int> { ["b.png"] = MegaByte + 200000 }));
            // Both packs count as bought already, so the list shows tick.png, Purchased and a
            // Download button for each.
            TestApp.Store.Purchases.Add(new InAppBillingPurchase { Id = "1", ProductId = "small", State = PurchaseState.Purchased });
            TestApp.Store.Purchases.Add(new InAppBillingPurchase { Id = "2", ProductId = "large", State = PurchaseState.Purchased });
            using (var app = new TestApp())
            {
                app.Tap("\"Get more\"");
                Assert.Contains("image tick.png", app.Screen);
                Assert.Contains("\"Purchased\"", app.Screen);

                // This first Download needs no answer, while the second, for Large, reads the
                // "yes" set just before it; two success alerts follow, one for each pack.
                app.Tap("button \"Download\"");
                Console.SetIn(new StringReader("yes" + Environment.NewLine));
                app.Tap("button \"Download\"");

                var output = app.Output.ToString();
                // Split gives one more part than there are occurrences, so Length - 1 counts the
                // success alerts.
                Assert.Equal(2, output.Split("Alert: The download of additional content has succeeded.").Length - 1);
                Assert.Contains("Confirm: Confirmation: Are you sure you want to download Large", output);
                Assert.DoesNotContain("button \"Download\"", app.Screen);
                // The large pack's picture is stored under the data folder in files/<pack id>.
                Assert.True(File.Exists(Path.Combine(app.DataFolder, "files", "large", "b.png")));

                // "tap 1" taps entry [1], the menu hamburger, which opens the menu so Stimulation
                // can be tapped.
                app.Input("tap 1");
                app.Tap("\"Stimulation\"");
                // Two more cards than the 10 shown with no packs, so the downloaded pictures have
                // joined the set.
                Assert.Contains("cards 1 of 12", app.Screen);
            }
        }

        [Fact]
        public void APostponedDownloadKeepsThePackBoughtOnceAndNotDownloaded()
        {
            Seed(("large", "Large", new Dictionary<string, int> { ["b.png"] = MegaByte + 200000 }));
            TestApp.Store.Purchases.Add(new InAppBillingPurchase { Id = "2", ProductId = "large", State = PurchaseState.Purchased });
            using (var app = new TestApp())
            {
                app.Tap("\"Get more\"");
                // An empty line instead of "yes" answers the confirmation, so the download is
                // postponed.
                Console.SetIn(new StringReader(Environment.NewLine));
                app.Tap("button \"Download\"");
                // Pulls the entry that app.Number finds for "list"; the pack must still offer
                // Download afterwards.
                app.Input("pull " + app.Number("list"));

                Assert.Contains("Alert: The download of additional content has been postponed.", app.Output.ToString());
                Assert.Contains("button \"Download\"", app.Screen);
                // Reads the stored preferences directly: the pack id must be recorded once, and
                // passing true as the default means a missing downloaded flag would fail the check
                // just as a true one would.
                var preferences = new PreferencesService(new DiagnosticsService());
                Assert.Equal(new[] { "large" }, preferences.Get<List<string>>("InAppProductsBought"));
                Assert.False(preferences.GetBoolean("largeInAppProductsFilesAreFilesDownloaded", true));
            }
        }

        [Fact]
        public void TappingAPackPreviewsItsThumbnailsAndBackReturns()
        {
            Seed(("animals", "Animals", new Dictionary<string, int>()));
            Upload("thumbnails", "animals/cat.png", 10);
            using (var app = new TestApp())
            {
                app.Tap("\"Get more\"");
                // Tapping the pack's row opens its preview, which has a back arrow and shows the
                // pack's thumbnail from the thumbnails container.
                app.Tap("row");

                Assert.Contains("title bar: Get more images (back arrow)", app.Screen);
                Assert.Contains("/thumbnails/animals/cat.png", app.Screen);

                app.Input("back");
                Assert.Contains("title bar: Get more", app.Screen);
                Assert.Contains("\"Animals\"", app.Screen);
            }
        }

        [Fact]
        public void APreviewWithoutProductIdAlerts()
        {
            using (var app = new TestApp())
            {
                // Navigates straight to the preview with empty parameters, so no product id is
                // given and an alert is expected.
                app.Device.Run(async () => await Mvx.IoCProvider.Resolve<IMvxNavigationService>()
                    .Navigate<InAppProductPreviewViewModel, InAppProductNavParams>(new InAppProductNavParams()));

                Assert.Contains("Alert: Product id not specified.", app.Output.ToString());
            }
        }

        /// <summary>
        /// An empty product list and a toc that is not JSON both give the retrieve error, while an
        /// id missing from the catalogue gives the processing error; no row is shown in any case.
        /// </summary>
        [Theory]
        [InlineData("{\"Products\":[]}", "Alert: Error: Unable to retrieve the item's information. Please try again")]
        [InlineData("not json", "Alert: Error: Unable to retrieve the item's information. Please try again")]
        [InlineData("{\"Products\":[\"unknown\"]}", "Alert: An error occurred processing your request. Please try again at a later time")]
        public void EmptyOrUnknownProductsAlert(string toc, string alert)
        {
            // Seed with no packs writes an empty catalogue and an empty toc, and the upload that
            // follows replaces that toc with the case's own text.
            Seed();
            Upload("inapppurchases", "toc.json", toc);
            using (var app = new TestApp())
            {
                app.Tap("\"Get more\"");

                Assert.Contains(alert, app.Output.ToString());
                Assert.DoesNotContain("row", app.Screen);
            }
        }

        [Fact]
        public void EveryPurchaseErrorHasItsOwnMessage()
        {
            var translate = new TranslateService();
            // Only RetrievePurchaseErrorMessage is called here, so null is passed as the first
            // dependency.
            var service = new InAppPurchaseService(null, new DiagnosticsService(), translate);

            // Each PurchaseError value must give the translation of its own name.
            foreach (PurchaseError error in Enum.GetValues(typeof(PurchaseError)))
            {
                Assert.Equal(translate.Translate(error.ToString()), service.RetrievePurchaseErrorMessage(error));
            }
        }

        /// <summary>
        /// Writes the toc, each pack's pictures for the normal screen size and the store catalogue.
        /// </summary>
        private static void Seed(params (string Id, string Name, Dictionary<string, int> Files)[] packs)
        {
            // The toc has the shape {"Products":[ids]}, which the theory's hand-written tocs also
            // follow.
            Upload("inapppurchases", "toc.json", JsonConvert.SerializeObject(new { Products = packs.Select(p => p.Id) }));
            foreach (var pack in packs)
            {
                foreach (var file in pack.Files)
                {
                    Upload("inapppurchases", $"{pack.Id}/normal/{file.Key}", file.Value);
                }
            }

            // A new temporary file on each call; the environment variable is process-wide, so the
            // latest Seed decides the catalogue for every TestApp started after it.
            var catalogue = Path.GetTempFileName();
            File.WriteAllText(catalogue, JsonConvert.SerializeObject(packs.Select(p => new InAppBillingProduct
            {
                ProductId = p.Id, Name = p.Name, Description = p.Name + " pictures", LocalizedPrice = "0,99", CurrencyCode = "EUR"
            })));
            Environment.SetEnvironmentVariable("INAPPBILLING_CATALOGUE", catalogue);
        }

        /// <summary>
        /// The content is size zero bytes, since these tests vary only the size.
        /// </summary>
        private static void Upload(string container, string name, int size) => Upload(container, name, new byte[size]);

        private static void Upload(string container, string name, string text) => Upload(container, name, System.Text.Encoding.UTF8.GetBytes(text));

        private static void Upload(string container, string name, byte[] content)
        {
            // The connection string comes from the environment, and the calls block on their tasks
            // because the tests are synchronous; CreateIfNotExists lets repeated seeding reuse a
            // container.
            var blobs = CloudStorageAccount.Parse(Environment.GetEnvironmentVariable("AZURE_STORAGE_CONNECTION_STRING")).CreateCloudBlobClient();
            var reference = blobs.GetContainerReference(container);
            reference.CreateIfNotExistsAsync().GetAwaiter().GetResult();
            reference.GetBlockBlobReference(name).UploadFromByteArrayAsync(content, 0, content.Length).GetAwaiter().GetResult();
        }
    }
}
