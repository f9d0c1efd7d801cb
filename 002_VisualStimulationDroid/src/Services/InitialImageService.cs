/*
 * Caches the images from the base class: the first call fills the field, and later calls return
 * that same array.
 */
using VisualStimulation.Core.Models;
using VisualStimulation.Core.Services;

namespace VisualStimulation.Droid.Services
{
    public class InitialImageService : InitialImagesServiceBase
    {
        private Image[] images;

        public override Image[] RetrieveImages()
        {
            return images ?? (images = base.RetrieveImages());
        }
    }
}
