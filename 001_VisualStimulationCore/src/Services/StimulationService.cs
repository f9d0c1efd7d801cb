/*
 * Builds the list of pictures for the stimulation screen and exposes its playback settings.
 * RetrieveImages first copies the built-in pictures, then adds the saved files of every bought
 * product, skipping duplicates and landscape variants, and finally shuffles the list if that
 * setting is on. A path-keyed dictionary is filled alongside the list and used to spot duplicates.
 * Both collections are fields that get cleared and refilled on each call. All three settings are
 * read from preferences each time they are accessed, never cached.
 */
using System.Collections.Generic;
using System.Linq;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Extensions;
using VisualStimulation.Core.Models;
using VisualStimulation.Core.Services.Interfaces;
using Xamarin.Forms;

namespace VisualStimulation.Core.Services
{
    public class StimulationService : IStimulationService
    {
        private readonly IDiagnosticsService diagnosticsService;
        private readonly IInitialImagesService initialImagesService;
        private readonly IPreferencesService preferencesService;
        /// <summary>
        /// The same list instance is returned by every call, so a later RetrieveImages clears and
        /// refills the list an earlier caller still holds.
        /// </summary>
        private readonly List<Models.Image> images = new List<Models.Image>();
        /// <summary>
        /// Indexes pictures by file path so that product files already present as built-in pictures
        /// are not added a second time.
        /// </summary>
        private readonly IDictionary<string, Models.Image> imagesDict = new Dictionary<string, Models.Image>();

        public StimulationService(IInitialImagesService initialImagesService,
            IPreferencesService preferencesService,
            IDiagnosticsService diagnosticsService)
        {
            this.initialImagesService = initialImagesService;
            this.preferencesService = preferencesService;
            this.diagnosticsService = diagnosticsService;
        }

        public bool IsShuffleOn =>
            preferencesService.GetBoolean(Constants.IsShuffleOnSettingKey, false);

        public bool IsSlideShowOn =>
            preferencesService.GetBoolean(Constants.IsSlideShowOnSettingKey, false);

        /// <summary>
        /// The stored value is in seconds, 5 by default; for example, 5 gives 5000.
        /// </summary>
        public int SlideAppearanceInMilliseconds =>
            preferencesService.GetInt(Constants.SlideTimeAppearanceSettingKey, 5) * 1000;

        public List<Models.Image> RetrieveImages()
        {
            images.Clear();
            imagesDict.Clear();

            // Copies: the view model turns its pictures' sources in place, and the built-in
            // pictures are shared (InitialImageService keeps them).
            var availableImages = initialImagesService.RetrieveImages().Select(i => i.Copy());
            foreach (var image in availableImages)
            {
                images.Add(image);

                // Only file-based pictures are indexed; a null entry stays in the list but is not
                // placed in the dictionary.
                if (image?.Source is FileImageSource fsource)
                {
                    imagesDict.Add(fsource.File, image);
                }
            }

            // Runs after the built-in pictures are indexed, so built-in paths take priority over
            // product files with the same path.
            LoadInAppPurchaseProductImages();

            // Shuffling comes last, so bought pictures are mixed in with the built-in ones rather
            // than kept at the end.
            if (IsShuffleOn)
            {
                images.Shuffle();
            }

            return images;
        }

        /// <summary>
        /// Adds the saved image files of each bought product, reading them from preferences under
        /// the product id followed by Constants.InAppProductsFiles.
        /// </summary>
        private void LoadInAppPurchaseProductImages()
        {
            try
            {
                // A missing list of bought products reads as null and is treated as none bought.
                var productIds = preferencesService.Get<List<string>>(Constants.InAppProductsBought)
                    ?? new List<string>();
                foreach (var productId in productIds)
                {
                    // Each product has its own try, so a failure reading one product's file list
                    // is tracked and the remaining products still load.
                    try
                    {
                        // For example, a product "pack1" is read from the key
                        // "pack1InAppProductsFiles".
                        var files = preferencesService.Get<IEnumerable<Models.File>>(productId + Constants.InAppProductsFiles)?.ToArray();
                        if (files != null && files.Any())
                        {
                            foreach (var file in files)
                            {
                                // Landscape variants are left out, so only the base picture is
                                // listed; Rotate can later switch to the variant by its name.
                                if (!file.Path.Contains(Constants.RotatedFileAffix)
                                    && !imagesDict.ContainsKey(file.Path))
                                {
                                    var image = new Models.Image
                                    {
                                        Source = file.Path
                                    };

                                    images.Add(image);

                                    imagesDict.Add(file.Path, image);
                                }
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        diagnosticsService.TrackError(e);
                    }
                }
            }
            catch (System.Exception e)
            {
                diagnosticsService.TrackError(e);
            }
        }
    }
}
