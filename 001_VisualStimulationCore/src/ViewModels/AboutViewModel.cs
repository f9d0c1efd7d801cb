/*
 * Backs the About page. The page name comes from a translated resource passed to the base
 * constructor. `Initialize` fills two `DetailsItem` entries for display. Four commands each hand a
 * fixed external address to the launcher service. `Version` is read from the version service each
 * time it is bound.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Models;
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.Services.Interfaces;
using Xamarin.Forms;

namespace VisualStimulation.Core.ViewModels
{
    public class AboutViewModel : BaseViewModel<EmptyNavParameters>
    {
        private readonly ILauncherService launcherService;
        private readonly IVersionService versionService;
        /// <summary>
        /// This field and the other `DetailsItem` field are written only through `SetProperty`, so
        /// bound views are notified when `Initialize` assigns them.
        /// </summary>
        private DetailsItem alviraArtDetails;

        private ICommand alicjasWebsiteTappedCommand;
        private ICommand feedbackEmailTappedCommand;
        private DetailsItem braderexsDetails;
        private ICommand privacyPolicyTappedCommand;
        private ICommand renatasTranslationTappedCommand;

        public AboutViewModel(IVersionService versionService, ILauncherService launcherService, IMvxNavigationService navigationService,
            ITranslateService translateService) : base(Strings.Navigation.AboutPageName, navigationService, translateService)
        {
            this.versionService = versionService;
            this.launcherService = launcherService;
        }

        public DetailsItem AlviraArtDetails
        {
            get => alviraArtDetails;
            set => SetProperty(ref alviraArtDetails, value);
        }

        /// <summary>
        /// Each command is created on first read and cached, so later reads and bindings get the
        /// same instance.
        /// </summary>
        public ICommand AlicjasWebsiteTappedCommand => alicjasWebsiteTappedCommand ?? (alicjasWebsiteTappedCommand =
                                                           new MvxCommand(ExecuteAlicjasWebsiteTappedCommand));

        public ICommand FeedbackEmailTappedCommand => feedbackEmailTappedCommand ?? (feedbackEmailTappedCommand =
                                                          new MvxCommand(ExecuteFeedbackEmailTappedCommand));

        public DetailsItem BraderexsDetails
        {
            get => braderexsDetails;
            set => SetProperty(ref braderexsDetails, value);
        }

        public ICommand PrivacyPolicyTappedCommand => privacyPolicyTappedCommand ?? (privacyPolicyTappedCommand =
                                                          new MvxCommand(ExecutePrivacyPolicyTappedCommand));

        public ICommand RenatasTranslationTappedCommand => renatasTranslationTappedCommand ?? (renatasTranslationTappedCommand =
                                                               new MvxCommand(ExecuteRenatasTranslationTappedCommand));

        /// <summary>
        /// The null-conditional makes this null when no version service was injected. There is no
        /// change notification, so the value is read once per binding evaluation.
        /// </summary>
        public string Version => versionService?.GetVersion();

        public override async Task Initialize()
        {
            await base.Initialize();
            // The base initialization runs first. On UWP the image path gets an `Assets/` prefix,
            // so a constant `x.png` becomes `Assets/x.png`. Other platforms use the constant
            // unchanged.
            BraderexsDetails = new DetailsItem
            {
                Image = Device.RuntimePlatform != Device.UWP ? Constants.BraderexsImageUri : "Assets/" + Constants.BraderexsImageUri,
                Title = Constants.BraderexsName,
                Details = "feedback@dortevia.net"
            };
            // Unlike the entry above, this image constant is used as-is on every platform.
            AlviraArtDetails = new DetailsItem
            {
                Image = Constants.AlviraArtImageUri,
                Title = Constants.AlviraArtName,
                Details = "http://alviraart.com"
            };
        }

        /// <summary>
        /// These handlers are `async void` because `MvxCommand` takes a plain action. The command
        /// returns before the launch completes, and the caller sees no result.
        /// </summary>
        private async void ExecuteAlicjasWebsiteTappedCommand()
        {
            await launcherService.OpenAsync("http://alviraart.com");
        }

        private async void ExecuteFeedbackEmailTappedCommand()
        {
            // A `mailto:` address makes the launcher hand off to the platform's mail handler
            // instead of a browser.
            await launcherService.OpenAsync("mailto:feedback@dortevia.net");
        }

        private async void ExecutePrivacyPolicyTappedCommand()
        {
            await launcherService.OpenAsync("https://dortevia.net/visual-stimulation-privacy-policy");
        }

        private async void ExecuteRenatasTranslationTappedCommand()
        {
            await launcherService.OpenAsync("https://instagram.com/example.translator/");
        }
    }
}
