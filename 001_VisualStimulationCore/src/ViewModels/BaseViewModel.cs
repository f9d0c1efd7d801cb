/*
 * Common base for the app's view models. It keeps the navigation and translation services and
 * stores the navigation parameter that MvvmCross passes to `Prepare`. It also offers a cached back
 * command and a bindable page name.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using VisualStimulation.Core.Services.Interfaces;
using VisualStimulation.Core.ViewModels.Interfaces;

namespace VisualStimulation.Core.ViewModels
{
    public class BaseViewModel<TParameters> : MvxViewModel<TParameters>, IBaseViewModel
        where TParameters : INavigationParameters
    {
        private ICommand goBackCommand;
        private string pageName;

        protected IMvxNavigationService NavigationService { get; }
        /// <summary>
        /// Assigned only in `Prepare`, which MvvmCross calls before `Initialize`. Until then it
        /// holds the type's default value.
        /// </summary>
        protected TParameters Parameter { get; private set; }
        protected ITranslateService TranslateService { get; }

        public BaseViewModel(IMvxNavigationService navigationService, ITranslateService translateService)
        {
            NavigationService = navigationService;
            TranslateService = translateService;
        }

        public BaseViewModel(string pageNameTextResource, IMvxNavigationService navigationService, ITranslateService translateService)
            : this(navigationService, translateService)
        {
            // The resource key is translated and then upper-cased. If translation returns null,
            // the page name stays null.
            PageName = translateService.Translate(pageNameTextResource)?.ToUpper();
        }

        public ICommand GoBackCommand => goBackCommand ?? (goBackCommand = new MvxCommand(GoBack));

        public string PageName
        {
            get => pageName;
            set
            {
                pageName = value;
                // A change notification is raised on every set, even when the value is unchanged.
                RaisePropertyChanged(() => PageName);
            }
        }

        public override void Prepare(TParameters parameter)
        {
            Parameter = parameter;
        }

        /// <summary>
        /// Closes this view model through the navigation service, which removes its page from the
        /// navigation stack.
        /// </summary>
        private async void GoBack()
        {
            await NavigationService.Close(this);
        }
    }
}
