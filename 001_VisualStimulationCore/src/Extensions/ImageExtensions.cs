/*
 * Extension helpers for the app's own Image view model, not the Xamarin.Forms Image control. Copy
 * builds a separate instance, so one picture can change without touching a shared original. Rotate
 * switches a picture's file source to its landscape variant in place.
 */
using VisualStimulation.Core.Common;
using Xamarin.Forms;

namespace VisualStimulation.Core.Extensions
{
    using Models;

    public static class ImageExtensions
    {
        public static Image Copy(this Image image)
        {
            if (image == null)
            {
                return null;
            }
            
            // Only file sources carry over: any other kind of ImageSource gives a copy whose
            // Source is null, and BackgroundColor is always copied.
            var imageSource = image.Source as FileImageSource;

            return new Image
            {
                BackgroundColor = image.BackgroundColor,
                Source = imageSource != null
                    ? new FileImageSource
                    {
                        File = imageSource.File
                    } : null
            };
        }

        public static Image Rotate(this Image image)
        {
            if (image?.Source is FileImageSource imageSource)
            {
                // This makes the call idempotent, so a second Rotate leaves "sky_rotated.png" as
                // it is.
                if (imageSource.File.Contains(Constants.RotatedFileAffix))
                {
                    return image;
                }

                var lastDotIndex = imageSource.File.LastIndexOf('.');
                // The affix goes in before the last dot, so "sky.png" becomes "sky_rotated.png";
                // the string is implicitly converted to an ImageSource, and the same instance is
                // returned.
                image.Source = imageSource.File.Insert(lastDotIndex, Constants.RotatedFileAffix);
            }

            return image;
        }
    }
}
