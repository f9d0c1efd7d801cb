using MvvmCross.Navigation;
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Core.ViewModels
{
    public class SettingsViewModel : BaseViewModel<EmptyNavParameters>
    {
        readonly IPreferencesService preferencesService;

        public SettingsViewModel(IPreferencesService preferencesService, IMvxNavigationService navigationService, ITranslateService translateService)
            : base("SettingsPageName", navigationService, translateService)
        {
            this.preferencesService = preferencesService;
        }

        public bool IsShuffleOn
        {
            get => preferencesService.GetBoolean("IsShuffleOnSetting", false);
            set
            {
                preferencesService.SetBoolean("IsShuffleOnSetting", value);
                RaisePropertyChanged();
            }
        }

        public bool IsSlideShowOn
        {
            get => preferencesService.GetBoolean("IsSlideShowOnSetting", false);
            set
            {
                preferencesService.SetBoolean("IsSlideShowOnSetting", value);
                RaisePropertyChanged();
                RaisePropertyChanged(() => SlideShowAppearanceTextOpacity);
            }
        }

        // The time in seconds that a given page will be rendered in the slide show appearance.
        public int SlideTimeAppearance => preferencesService.GetInt("SlideTimeAppearanceSetting", 5);

        public double SlideShowAppearanceTextOpacity => IsSlideShowOn ? 1 : 0.5;

        public string SlideTimeAppearenceFormatted => $"{SlideTimeAppearance} s.";

        public double SlideShowTimeMax => 30;

        public double SlideShowTimeMin => 5;

        public void SlideAppearanceTimeChange(int newValue)
        {
            preferencesService.SetInt("SlideTimeAppearanceSetting", newValue);
            RaisePropertyChanged(() => SlideTimeAppearenceFormatted);
        }
    }
}
