/*
 * Settings page backed directly by preferences. Every getter reads the stored value with a default
 * (false for the toggles, 5 seconds for the slide time), and every setter writes straight through.
 * After a write it raises change notifications for the property and for any values derived from
 * it, such as the text opacity and the formatted time.
 */
using MvvmCross.Navigation;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Core.ViewModels
{
    public class SettingsViewModel : BaseViewModel<EmptyNavParameters>
    {
        readonly IPreferencesService preferencesService;

        public SettingsViewModel(IPreferencesService preferencesService, IMvxNavigationService navigationService, ITranslateService translateService)
            : base(Strings.Navigation.SettingsPageName, navigationService, translateService)
        {
            this.preferencesService = preferencesService;
        }

        public bool IsShuffleOn
        {
            get => preferencesService.GetBoolean(Constants.IsShuffleOnSettingKey, false);
            set
            {
                preferencesService.SetBoolean(Constants.IsShuffleOnSettingKey, value);
                RaisePropertyChanged();
            }
        }

        public bool IsSlideShowOn
        {
            get => preferencesService.GetBoolean(Constants.IsSlideShowOnSettingKey, false);
            set
            {
                preferencesService.SetBoolean(Constants.IsSlideShowOnSettingKey, value);
                RaisePropertyChanged();
                // SlideShowAppearanceTextOpacity is derived from IsSlideShowOn and has no setter
                // of its own, so its change must be raised here.
                RaisePropertyChanged(() => SlideShowAppearanceTextOpacity);
            }
        }

        // The time in seconds that a given page will be rendered in the slide show appearance.
        public int SlideTimeAppearance => preferencesService.GetInt(Constants.SlideTimeAppearanceSettingKey, 5);

        /// <summary>
        /// Full opacity when the slide show is on, half when it is off.
        /// </summary>
        public double SlideShowAppearanceTextOpacity => IsSlideShowOn ? 1 : 0.5;

        public string SlideTimeAppearenceFormatted => $"{SlideTimeAppearance} s.";

        public double SlideShowTimeMax => Constants.SlideShowTimeMax;

        public double SlideShowTimeMin => Constants.SlideShowTimeMin;

        /// <summary>
        /// The value is stored as given, without checking it against SlideShowTimeMin or
        /// SlideShowTimeMax. Only the formatted text is re-raised; for example, 8 shows as "8 s.".
        /// </summary>
        public void SlideAppearanceTimeChange(int newValue)
        {
            preferencesService.SetInt(Constants.SlideTimeAppearanceSettingKey, newValue);
            RaisePropertyChanged(() => SlideTimeAppearenceFormatted);
        }
    }
}
