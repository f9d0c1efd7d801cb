/*
 * Code-behind for a master-detail page that MvvmCross presents at the app root, without wrapping
 * it in a navigation page.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Root, WrapInNavigationPage = false)]    
    public partial class RootPage : MvxMasterDetailPage
    {
        public RootPage()
        {
            // Builds the page from its XAML markup, which is compiled ahead of time.
            InitializeComponent();
        }
    }
}
