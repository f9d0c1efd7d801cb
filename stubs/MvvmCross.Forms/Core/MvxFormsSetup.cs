// Stands in for MvvmCross.Forms's setup: builds the IoC container, the framework services, the
// MvvmCross app and the Forms app, then runs the app start.
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Forms.Core
{
    public abstract class MvxFormsSetup<TApp, TFormsApp>
        where TApp : class, IMvxApplication, new()
        where TFormsApp : Xamarin.Forms.Application, new()
    {
        public TFormsApp FormsApplication { get; private set; }

        public virtual MvxLogProviderType GetDefaultLogProviderType()
        {
            return MvxLogProviderType.None;
        }

        public void Initialize()
        {
            Mvx.IoCProvider = new MvxIoCProvider();
            MvxLog.Provider = GetDefaultLogProviderType();
            InitializeIoC();

            var app = new TApp();
            Mvx.IoCProvider.RegisterSingleton<IMvxApplication>(app);
            app.Initialize();

            FormsApplication = new TFormsApp();
        }

        public Task StartAppAsync()
        {
            return Mvx.IoCProvider.Resolve<IMvxAppStart>().StartAsync();
        }

        /// <summary>
        /// Only these three services are registered here; the MvvmCross setup also registers
        /// others, such as the view-model loader.
        /// </summary>
        protected virtual void InitializeIoC()
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxViewsContainer>(new MvxViewsContainer());
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxFormsPagePresenter());
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxNavigationService, MvxNavigationService>();
        }
    }
}
