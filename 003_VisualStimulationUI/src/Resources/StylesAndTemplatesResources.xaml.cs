/*
 * Code-behind for a XAML-compiled resource dictionary, whose constructor calls InitializeComponent
 * to load the entries declared in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StylesAndTemplatesResources : ResourceDictionary
    {
        public StylesAndTemplatesResources()
        {
            InitializeComponent();
        }
    }
}
