/*
 * A resource dictionary whose entries come from its companion XAML markup, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.Resources {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DimensionResources : ResourceDictionary {
        
        public DimensionResources() {
            // Loads the XAML-defined entries; without this call the dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
