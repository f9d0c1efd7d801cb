/*
 * Builds the fixed set of built-in stimulation images in the order of imageNames, each with a
 * white background.
 */
namespace VisualStimulation.Core.Services
{
    using System.Collections.Generic;
    using VisualStimulation.Core.Models;
    using VisualStimulation.Core.Services.Interfaces;
    using Xamarin.Forms;
    using Image = VisualStimulation.Core.Models.Image;

    /// <summary>
    /// <see cref="IInitialImagesService"/> implementation provides retrieval of initial stimulation images.
    /// </summary>
    public class InitialImagesServiceBase : IInitialImagesService
    {
        private readonly string[] imageNames = { "plasma.png", "check_black_white.png", "circle_black_white.png", "circle_fade.png", "cat.png", "dots_illusion.png", "dots_illusion_2.png", "screw.png", "square_black_white.png", "waves.png" };

        /// <summary>
        /// Retrieve the initial stimulation images.
        /// </summary>
        /// <returns>Collection of images.</returns>
        public virtual Image[] RetrieveImages()
        {
            // On UWP the bundled files are addressed under Assets/, so cat.png becomes
            // Assets/cat.png; other platforms use the bare name.
            var isUWP = Device.RuntimePlatform == Device.UWP;
            var images = new List<Image>();

            foreach (var imageName in this.imageNames)
            {
                // A new Image is created per name on every call, so callers may change the
                // returned objects without affecting later calls.
                images.Add(new Image
                {
                    Source = isUWP ? imageName.Insert(0, "Assets/") : imageName,
                    BackgroundColor = Color.White,
                });
            }

            return images.ToArray();
        }
    }
}
