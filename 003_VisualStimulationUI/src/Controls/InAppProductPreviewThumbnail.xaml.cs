/*
 * Code-behind for a content view that builds its layout from XAML through InitializeComponent.
 */
using Xamarin.Forms;

namespace VisualStimulation.UI.Controls
{
    public partial class InAppProductPreviewThumbnail : ContentView
    {
        public InAppProductPreviewThumbnail() => InitializeComponent();
    }
}
