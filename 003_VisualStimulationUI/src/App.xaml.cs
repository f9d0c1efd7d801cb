/*
 * Sets up the Xamarin.Forms application: the constructor loads its XAML, and on start it launches
 * App Center crash reporting and analytics. The App Center key depends on the running platform.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VisualStimulation.UI
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Picks the key from DeviceInfo.Platform; any platform other than Android, iOS or UWP
        /// yields null.
        /// </summary>
        private string AppCenterSecret
        {
            get
            {
                if (DeviceInfo.Platform == DevicePlatform.Android)
                    return "YOUR_ANDROID_APP_CENTER_SECRET";
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                    return "YOUR_IOS_APP_CENTER_SECRET";
                if (DeviceInfo.Platform == DevicePlatform.UWP)
                    return "YOUR_UWP_APP_CENTER_SECRET";
                return null;
            }
        }

        protected override void OnResume()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnStart()
        {
            // Passes the platform-selected key together with the Crashes and Analytics services.
            AppCenter.Start(AppCenterSecret, typeof(Crashes), typeof(Analytics));
        }
    }
}
