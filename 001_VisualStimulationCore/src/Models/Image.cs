/*
 * Picture view model: changing Source raises a change notification, but BackgroundColor does not
 * notify.
 */
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace VisualStimulation.Core.Models
{
    public class Image : MvxViewModel
    {
        private ImageSource source;

        public Color BackgroundColor { get; set; }

        public ImageSource Source
        {
            get => source;
            set => SetProperty(ref source, value);
        }
    }
}
