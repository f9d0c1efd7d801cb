/*
 * Starts the app as its launcher activity and hosts a Xamarin.Forms UI through MvvmCross, using
 * Setup, MvvmCrossApp and App. OnCreate applies the main theme, runs the base setup, then starts
 * the dialog, image, effects, card-view and current-activity plugins before hiding any action bar.
 * Activity results are also passed on to the in-app billing plugin.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Plugin.InAppBilling;
using XamEffects.Droid;
using Acr.UserDialogs;
using FFImageLoading.Forms.Platform;
using MvvmCross.Forms.Platforms.Android.Views;
using PanCardView.Droid;
using Plugin.CurrentActivity;
using VisualStimulation.Core;
using VisualStimulation.Droid.Common;
using VisualStimulation.UI;

namespace VisualStimulation.Droid
{
    [Activity(Label = "Visual Stimulation",
        Icon = Constants.Application.Icon,
        Theme = Constants.Application.Theme,
        MainLauncher = true,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : MvxFormsAppCompatActivity<Setup, MvvmCrossApp, App>
    {
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Passes the result on so the billing plugin can finish a purchase flow that returned
            // through this activity.
            InAppBillingImplementation.HandleActivityResult(requestCode, resultCode, data);
        }

        protected override void OnCreate(Bundle bundle)
        {
            // The theme is set before base.OnCreate so that it is already in place when the base
            // class builds its views.
            SetTheme(Resource.Style.MainTheme);
            base.OnCreate(bundle);
            Init(bundle);
            ActionBar?.Hide();
            SupportActionBar?.Hide();
        }

        void Init(Bundle bundle)
        {
            UserDialogs.Init(this);
            CachedImageRenderer.Init(false);
            Effects.Init();
            CardsViewRenderer.Preserve();
            CrossCurrentActivity.Current.Init(this, bundle);
        }
    }
}
