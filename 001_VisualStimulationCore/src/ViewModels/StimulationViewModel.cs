/*
 * Holds the stimulation images shown on screen and keeps their files matched to the device
 * orientation and the drawer state. Initialize loads the images from the stimulation service and
 * immediately applies the current orientation. While the view is visible, orientation changes and
 * drawer open/close events arrive through subscriptions made in ViewAppearing and released in
 * ViewDisappearing. In landscape each image file name carries the rotated affix; in portrait the
 * affix is removed. Slideshow timing is exposed through IsSlideShowOnTest and
 * SlideAppearanceInMilliseconds, which report the slideshow as off while the drawer is open.
 */
namespace VisualStimulation.Core.ViewModels
{
    using MvvmCross.Navigation;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reactive.Disposables;
    using System.Threading.Tasks;
    using VisualStimulation.Core.Common;
    using VisualStimulation.Core.Models;
    using VisualStimulation.Core.Models.Navigation;
    using VisualStimulation.Core.Services;
    using VisualStimulation.Core.Services.Interfaces;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Image = VisualStimulation.Core.Models.Image;

    /// <summary>
    /// Stimulation view model provide the images to be drawn and update on device orientation change
    /// </summary>
    public class StimulationViewModel : BaseViewModel<EmptyNavParameters>
    {
        private const int SwitchOffSlideAppearanceInMilliseconds = 0;
        private readonly IDrawerService drawerService;
        private readonly IDeviceOrientationService orientationService;
        private readonly IPreferencesService preferencesService;
        private readonly IStimulationService stimulationService;
        /// <summary>
        /// A new subscription is created on each ViewAppearing and disposed on each
        /// ViewDisappearing.
        /// </summary>
        private IDisposable isDrawerPresentedSubscription;

        public StimulationViewModel(IMvxNavigationService navigationService,
                                    IStimulationService stimulationService,
                                    IDeviceOrientationService orientationService,
                                    IPreferencesService preferencesService,
                                    IDrawerService drawerService,
                                    ITranslateService translateService) : base(navigationService, translateService)
        {
            this.stimulationService = stimulationService;
            this.orientationService = orientationService;
            this.preferencesService = preferencesService;
            this.drawerService = drawerService;
        }

        public ObservableCollection<Image> StimulationImages { get; } = new ObservableCollection<Image>();

        /// <summary>
        /// Indicates is slideshow enabled for current test. Slide show is false if the drawer menu is on top of the screen.
        /// </summary>
        public bool IsSlideShowOnTest => this.stimulationService.IsSlideShowOn && !this.IsDrawerPresented;

        /// <summary>
        /// Retrieve the apperance time in milliseconds when is slide show enabled for this test otherwise 0.
        /// </summary>
        public int SlideAppearanceInMilliseconds => !this.IsSlideShowOnTest ? SwitchOffSlideAppearanceInMilliseconds : this.stimulationService.SlideAppearanceInMilliseconds;

        /// <summary>
        /// Set only from the drawer subscription; starts closed.
        /// </summary>
        private bool IsDrawerPresented { get; set; } = false;

        /// <summary>
        /// The orientation the image file names currently match. It starts at the enum default,
        /// Unknown, so the first real orientation is never skipped as a repeat.
        /// </summary>
        private DisplayOrientation StimulationDisplayOrientation { get; set; }

        public void HandleOrientationChanged(DisplayOrientation displayOrientation)
        {
            // Repeats and Unknown are ignored, so an affix is never inserted twice in a row.
            if (displayOrientation == this.StimulationDisplayOrientation || displayOrientation == DisplayOrientation.Unknown)
            {
                return;
            }

            this.StimulationDisplayOrientation = displayOrientation;
            var stimulationImagesCopy = new List<Image>();
            foreach (var image in this.StimulationImages)
            {
                var fileImageSource = image.Source as FileImageSource;

                // An image without a file source ends the method before the collection is rebuilt.
                if (fileImageSource == null)
                {
                    return;
                }

                ImageSource imageSource = null;

                if (displayOrientation == DisplayOrientation.Landscape)
                {
                    // If a name already carries the affix, the method returns without rebuilding
                    // the collection.
                    if (fileImageSource.File.Contains(Constants.RotatedFileAffix))
                    {
                        return;
                    }

                    // Inserts the affix before the extension; with affix R, cat.png becomes
                    // catR.png. The name must contain a dot, because LastIndexOf returns -1
                    // otherwise and Insert rejects that index.
                    var insertIndex = fileImageSource.File.LastIndexOf('.');
                    // The string converts implicitly to a file-based ImageSource.
                    imageSource = fileImageSource.File.Insert(insertIndex, Constants.RotatedFileAffix);
                }
                else
                {
                    if (!fileImageSource.File.Contains(Constants.RotatedFileAffix))
                    {
                        return;
                    }

                    // Removes every occurrence of the affix, turning catR.png back into cat.png.
                    imageSource = fileImageSource.File.Replace(Constants.RotatedFileAffix, string.Empty);
                }

                if (imageSource == null)
                {
                    return;
                }

                image.Source = imageSource;
                stimulationImagesCopy.Add(image);
            }

            // Clearing and refilling raises collection change notifications, so bound views reload
            // the images whose Source was changed above.
            this.StimulationImages.Clear();
            stimulationImagesCopy.ForEach(i => this.StimulationImages.Add(i));
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            this.LoadImages();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            this.orientationService.DisplayOrientationChanged += this.HandleDisplayOrientationChanged;
            // The BehaviorSubject delivers the current drawer state immediately, so
            // IsDrawerPresented is correct as soon as the view appears.
            this.isDrawerPresentedSubscription = this.drawerService.IsPresented.Subscribe(this.HandleIsDrawerPresentedChanged);
        }

        public override void ViewDisappearing()
        {
            this.orientationService.DisplayOrientationChanged -= this.HandleDisplayOrientationChanged;
            this.isDrawerPresentedSubscription?.Dispose();

            base.ViewDisappearing();
        }

        private void HandleIsDrawerPresentedChanged(bool isDrawerPresented)
        {
            this.IsDrawerPresented = isDrawerPresented;
            // Both derived properties depend on IsDrawerPresented, so both are raised again.
            this.RaisePropertyChanged(nameof(this.SlideAppearanceInMilliseconds));
            this.RaisePropertyChanged(nameof(this.IsSlideShowOnTest));
        }

        private void HandleDisplayOrientationChanged(object sender, DisplayOrientation e)
        {
            this.HandleOrientationChanged(e);
        }

        private void LoadImages()
        {
            this.StimulationImages.Clear();
            this.stimulationService.RetrieveImages().ForEach(i => this.StimulationImages.Add(i));
            // Applies the current orientation right after loading to bring the file names in line
            // with it. In portrait with unrotated names, nothing changes.
            this.HandleOrientationChanged(this.orientationService.DisplayOrientation);
        }
    }
}
