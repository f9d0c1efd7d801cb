// Stand-in for the Android halves of the plugins the app's MainActivity and Setup use:
// MvvmCross.Forms.Platforms.Android (setup and activity), Plugin.InAppBilling's Android
// implementation and its security helper, XamEffects.Droid, FFImageLoading's and PanCardView's
// Android renderers.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Forms.Core;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MvvmCross.Forms.Platforms.Android.Core
{
    public abstract class MvxFormsAndroidSetup<TApplication, TFormsApplication> : MvxFormsSetup<TApplication, TFormsApplication>
        where TApplication : class, IMvxApplication, new()
        where TFormsApplication : Xamarin.Forms.Application, new()
    {
        protected Context ApplicationContext { get; private set; }

        public void PlatformInitialize(Activity activity) => ApplicationContext = activity.ApplicationContext;
    }
}

namespace MvvmCross.Forms.Platforms.Android.Views
{
    using MvvmCross.Forms.Platforms.Android.Core;

    /// <summary>
    /// Starts Forms, the setup, the MvvmCross app and the Forms app, then runs the app start.
    /// </summary>
    public class MvxFormsAppCompatActivity<TSetup, TApplication, TFormsApplication> : FormsAppCompatActivity
        where TSetup : MvxFormsAndroidSetup<TApplication, TFormsApplication>, new()
        where TApplication : class, IMvxApplication, new()
        where TFormsApplication : Xamarin.Forms.Application, new()
    {
        protected internal override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Xamarin.Forms.Forms.Init(this, bundle);
            var setup = new TSetup();
            setup.PlatformInitialize(this);
            setup.Initialize();
            LoadApplication(setup.FormsApplication);
            RunAppStart(setup);
        }

        private async void RunAppStart(TSetup setup) => await setup.StartAppAsync();
    }
}

namespace Plugin.InAppBilling
{
    public class InAppBillingImplementation
    {
        /// <summary>
        /// The billing stand-in answers without a store activity, so no activity result is due.
        /// </summary>
        public static void HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>
        /// Stand-in for the store's signature check. It cannot check a signature, so it refuses
        /// every purchase, and it decodes no key.
        /// </summary>
        public static class InAppBillingSecurity
        {
            public static string TransformString(string key, int i) => key;

            public static bool VerifyPurchase(string publicKey, string signedData, string signature) => false;
        }
    }
}

namespace XamEffects.Droid
{
    public static class Effects
    {
        /// <summary>
        /// Links the effects in; the stand-in platform runs Commands.Tap itself.
        /// </summary>
        public static void Init()
        {
        }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public class CachedImageRenderer
    {
        /// <summary>
        /// Links the renderer in; the stand-in platform draws a CachedImage as its source's name.
        /// </summary>
        public static void Init(bool? enableFastRenderers)
        {
        }
    }
}

namespace PanCardView.Droid
{
    public class CardsViewRenderer
    {
        /// <summary>
        /// Links the renderer in; the stand-in platform draws a CardsView as its current card.
        /// </summary>
        public static void Preserve()
        {
        }
    }
}
