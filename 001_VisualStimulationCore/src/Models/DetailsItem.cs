/*
 * Bindable record that holds a title, an image name and details text.
 */
using MvvmCross.ViewModels;

namespace VisualStimulation.Core.Models
{
    public class DetailsItem : MvxViewModel
    {
        public string Details { get; set; }
        public string Image { get; set; }
        public string Title { get; set; }
    }
}
