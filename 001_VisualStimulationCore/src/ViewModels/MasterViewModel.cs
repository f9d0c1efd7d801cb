/*
 * Builds the side menu. The constructor adds five menu items, each with a translated title, an
 * icon glyph and a delegate that runs when the item is chosen. Four delegates are
 * NavigateToDetailsPage bound to a view model type; it moves the selection highlight to the chosen
 * item and then navigates. The rate entry calls the rate-and-review service instead and leaves the
 * selection unchanged.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.Services.Interfaces;
using Xamarin.Forms.Internals;

namespace VisualStimulation.Core.ViewModels
{
    public class MasterViewModel : BaseViewModel<EmptyNavParameters>
    {
        readonly IRateAndReviewService rateAndReviewService;

        ObservableCollection<MenuItem> menuItems = new ObservableCollection<MenuItem>();

        public MasterViewModel(
            IMvxNavigationService navigationService,
            IRateAndReviewService rateAndReviewService,
            ITranslateService translateService) :
            base(navigationService, translateService)
        {
            this.rateAndReviewService = rateAndReviewService;

            // Configure the Menu view
            this.MenuItems.Add(new MenuItem
            {
                Title = TranslateService.Translate(Strings.Navigation.StimulationPageName),
                Icon = "\uf06e",
                NavigateToAsync = NavigateToDetailsPage<StimulationViewModel>,
                IsSelected = true
            });

            this.MenuItems.Add(new MenuItem
            {
                Title = TranslateService.Translate(Strings.Navigation.SettingsPageName),
                Icon = "\uf013",
                NavigateToAsync = NavigateToDetailsPage<SettingsViewModel>
            });

            this.MenuItems.Add(new MenuItem
            {
                Title = TranslateService.Translate(Strings.Navigation.GetMorePageName),
                Icon = "\uf217",
                NavigateToAsync = NavigateToDetailsPage<InAppPurchasesViewModel>
            });

            this.MenuItems.Add(new MenuItem
            {
                Title = TranslateService.Translate(Strings.Navigation.RateAndReviewPageName),
                Icon = "\uf005",
                NavigateToAsync = RateAndReview
            });

            this.MenuItems.Add(new MenuItem
            {
                Title = TranslateService.Translate(Strings.Navigation.AboutPageName),
                Icon = "\uf05a",
                NavigateToAsync = NavigateToDetailsPage<AboutViewModel>
            });
        }

        /// <summary>
        /// Setter only: it stores no value, and any assignment just raises PropertyChanged for
        /// IsNavigating so the view can react.
        /// </summary>
        public bool IsNavigating
        {
            set => RaisePropertyChanged();
        }

        public ObservableCollection<MenuItem> MenuItems
        {
            get => menuItems;
            set => SetProperty(ref menuItems, value);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
        }

        async Task NavigateToDetailsPage<T>(MenuItem self)
            where T : IMvxViewModel
        {
            // Clearing every item first keeps exactly one item selected; a null self leaves none
            // selected.
            MenuItems.ForEach(i => i.IsSelected = false);
            if (self != null)
            {
                self.IsSelected = true;
            }

            IsNavigating = true;
            await NavigationService.Navigate<T>();
        }

        /// <summary>
        /// The menu item argument is ignored, and no navigation or selection change happens.
        /// </summary>
        async Task RateAndReview(MenuItem menuItem)
        {
            await rateAndReviewService.RateAndReview();
        }
    }
}
