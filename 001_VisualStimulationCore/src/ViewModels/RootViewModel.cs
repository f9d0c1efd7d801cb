/*
 * Opens the app's initial pages. On the first appearance it navigates to the menu
 * (MasterViewModel) and then to the stimulation page, and hasNavigated stops later appearances
 * from navigating again.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Core.ViewModels
{
    public class RootViewModel : BaseViewModel<EmptyNavParameters>
    {
        bool hasNavigated = false;

        public RootViewModel(IMvxNavigationService navigationService, ITranslateService translateService) :
            base(navigationService, translateService)
        {
        }

        public async Task ShowDetailViewModel()
        {
            await NavigationService.Navigate<StimulationViewModel>();
        }

        public async Task ShowInitialViewModel()
        {
            await NavigationService.Navigate<MasterViewModel>();
        }

        public override async void ViewAppeared()
        {
            if (hasNavigated == false)
            {
                await ShowInitialViewModel();
                await ShowDetailViewModel();
                // Set only after both navigations finish, so if either one throws the flag stays
                // false and the next appearance tries again.
                hasNavigated = true;
            }
        }
    }
}
