using Xamarin.Forms;

namespace VisualStimulation.UI.Resources
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using global::System.Windows.Input;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StylesAndTemplatesResources : ResourceDictionary
    {
        public StylesAndTemplatesResources()
        {
            // Loads the XAML entries. Without it, lookups of FontAwesomeFamily from this
            // dictionary find nothing.
            InitializeComponent();
        }
    }
}
