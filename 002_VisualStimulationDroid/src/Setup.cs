/*
 * Configures MvvmCross for the Forms Android app: console logging, and an IoC container that holds
 * the application context plus lazily built singletons for each platform service. After the
 * services are registered, the view lookup initialiser is resolved and run. That step must follow
 * its own registration.
 */
using Android.Content;

using MvvmCross;
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.IoC;
using MvvmCross.Logging;

using Plugin.InAppBilling.Abstractions;

using VisualStimulation.Core;
using VisualStimulation.Core.Services.Interfaces;
using VisualStimulation.Droid.Services;
using VisualStimulation.Shared.Services;
using VisualStimulation.UI;
using VisualStimulation.UI.Services;
using VisualStimulation.UI.Services.Interfaces;

namespace VisualStimulation.Droid
{
    public class Setup : MvxFormsAndroidSetup<MvvmCrossApp, App>
    {
        public override MvxLogProviderType GetDefaultLogProviderType() => MvxLogProviderType.Console;

        protected override void InitializeIoC()
        {
            base.InitializeIoC();
            // Registers a factory that returns ApplicationContext. Services whose constructors
            // take a Context, such as RateAndReviewService and ScreenResolutionService, can then
            // be built by the container.
            Mvx.IoCProvider.RegisterType(() => ApplicationContext);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IViewLookupInitialiser, FormsViewLookupInitializer>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IRateAndReviewService, RateAndReviewService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IInitialImagesService, InitialImageService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IInAppBillingVerifyPurchase, InAppBillingVerifyService>();
            // VersionService is built by an explicit factory that passes the application context
            // directly.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IVersionService>(() => new VersionService(ApplicationContext));
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IScreenResolutionService, ScreenResolutionService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ITranslateService, TranslateService>();
            Mvx.IoCProvider.Resolve<IViewLookupInitialiser>().InitializeViewLookup();
        }
    }
}
