using Xamarin.Forms.Xaml;

using MvvmCross.Forms.Presenters.Attributes;

using VisualStimulation.Core.ViewModels;

namespace VisualStimulation.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxMasterDetailPagePresentation(
        MasterDetailPosition.Detail,
        Position = MasterDetailPosition.Detail,
        NoHistory = true)]
    public partial class AboutPage : BaseContentPage
    {
    }
}
