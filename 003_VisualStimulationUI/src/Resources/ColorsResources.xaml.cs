/*
 * Code-behind for a XAML resource dictionary compiled at build time; the constructor loads its
 * entries.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ColorsResources : ResourceDictionary
    {
        public ColorsResources()
        {
            InitializeComponent();
        }
    }
}
