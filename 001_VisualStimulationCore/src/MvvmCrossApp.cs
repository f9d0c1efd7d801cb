/*
 * Sets up the app's dependency container and chooses its first screen. Each service interface is
 * bound to one implementation that is built once and then shared. After registration, the root
 * view model is marked as the start screen.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using VisualStimulation.Core.Services;
using VisualStimulation.Core.Services.Interfaces;
using VisualStimulation.Core.ViewModels;

namespace VisualStimulation.Core
{
    public class MvvmCrossApp : MvxApplication
    {
        public override void Initialize()
        {
            // Each lazy singleton is built on its first resolve, not here, so its own constructor
            // dependencies only need to be registered by then.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDiagnosticsService, DiagnosticsService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IPreferencesService, PreferencesService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IFileService, FileService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IBlobStorageService, BlobStorageService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDeviceOrientationService, DeviceOrientationService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IInAppPurchaseService, InAppPurchaseService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IStimulationService, StimulationService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ILauncherService, LauncherService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDrawerService, DrawerService>();

            // The factory returns the dialog library's shared static instance, so every consumer
            // gets the same dialog object.
            Mvx.IoCProvider.RegisterSingleton<IUserDialogs>(() => UserDialogs.Instance);

            // This comes last so the start view model can resolve the services registered above
            // when it is built.
            RegisterAppStart<RootViewModel>();
        }
    }
}
