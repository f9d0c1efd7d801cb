/*
 * Code-behind for a page that MvvmCross shows as the detail of a master-detail layout.
 */
using System.Runtime.CompilerServices;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

using FFImageLoading.Forms;

namespace VisualStimulation.UI.Pages
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  [MvxMasterDetailPagePresentation(MasterDetailPosition.Detail, NoHistory = true)]
  public partial class StimulationPage : BaseContentPage
  {
    public StimulationPage()
    {
      // Builds the compiled XAML controls before any page setting is applied.
      InitializeComponent();

      // The navigation bar stays on UWP and is hidden on every other platform.
      if (Device.RuntimePlatform != Device.UWP)
      {
        NavigationPage.SetHasNavigationBar(this, false);
      }
    }
  }
}
