// Stand-in for Xamarin.Forms.Platform.Android (the Android half of Xamarin.Forms): Forms.Init with
// the platform services that run Forms on the stand-in device's UI thread, FormsAppCompatActivity
// and the renderer types. Renderers registered with [assembly: ExportRenderer] are created through
// Forms' own Registrar.
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices(activity);
            // The idiom is always Phone here, whereas Xamarin.Forms picks Phone or Tablet from the
            // device's screen size.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new AndroidDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            // Only ExportRenderer attributes are registered here; Xamarin.Forms also registers its
            // cell, image source handler and font export attributes.
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// Always empty here, unlike Xamarin.Forms, which fills in the Device.Styles text
            /// styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>
        /// Runs Forms on the device's UI thread and timers.
        /// </summary>
        private class AndroidPlatformServices : IPlatformServices
        {
            private readonly Context context;

            public AndroidPlatformServices(Context context) => this.context = context;

            public bool IsInvokeRequired => !global::Android.StandIn.Device.Current.IsUiThread;

            /// <summary>
            /// Always Light here, whereas Xamarin.Forms reads the device's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => global::Android.StandIn.Device.Current.Post(action);

            public Ticker CreateTicker() => new DeviceTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                {
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// useOldSizes is ignored, and Body, Caption, Header, Subtitle and Title all fall to 14
            /// here, unlike Xamarin.Forms, which gives each its own size.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro:
                        return 10;
                    case NamedSize.Small:
                        return 14;
                    case NamedSize.Medium:
                        return 17;
                    case NamedSize.Large:
                        return 22;
                    default:
                        return 14;
                }
            }

            /// <summary>
            /// Always zero here; Xamarin.Forms measures the native view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

            /// <summary>
            /// The cancellation token is ignored here.
            /// </summary>
            public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri);

            public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorage();

            /// <summary>
            /// Only printed here; Xamarin.Forms starts a view intent for the URI.
            /// </summary>
            public void OpenUriAction(Uri uri) => Console.WriteLine("open " + uri);

            public void QuitApplication() => (context as Activity)?.Finish();

            public void StartTimer(TimeSpan interval, Func<bool> callback) => global::Android.StandIn.Device.Current.StartTimer(interval, callback);
        }

        private class AndroidDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width, Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height);

            public override Size ScaledScreenSize => new Size(PixelScreenSize.Width / ScalingFactor, PixelScreenSize.Height / ScalingFactor);

            public override double ScalingFactor => Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;
        }

        /// <summary>
        /// The app's isolated storage: a folder under the device's app data.
        /// </summary>
        private class IsolatedStorage : IIsolatedStorageFile
        {
            private static string Root => System.IO.Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, ".isolated");

            public Task CreateDirectoryAsync(string path) => Task.FromResult(System.IO.Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(System.IO.Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(System.IO.File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(Full(path))));

            public Task<System.IO.Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access) =>
                Task.FromResult<System.IO.Stream>(System.IO.File.Open(Full(path), mode, access));

            public Task<System.IO.Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share) =>
                Task.FromResult<System.IO.Stream>(System.IO.File.Open(Full(path), mode, access, share));

            private static string Full(string path) => System.IO.Path.Combine(Root, path);
        }

        private class DeviceTicker : Ticker
        {
            private bool enabled;

            protected override void DisableTimer() => enabled = false;

            protected override void EnableTimer()
            {
                enabled = true;
                global::Android.StandIn.Device.Current.StartTimer(TimeSpan.FromMilliseconds(16), () =>
                {
                    if (enabled)
                    {
                        SendSignals();
                    }

                    return enabled;
                });
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }

        global::Android.Views.View View { get; }

        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs
        where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; }

        public TElement OldElement { get; }
    }

    public abstract class VisualElementRenderer<TElement> : global::Android.Views.View, IVisualElementRenderer
        where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public global::Android.Views.View View => this;

        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            Element = (TElement)element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View
        where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }
    }

    public class FormsAppCompatActivity : Activity
    {
        private Application application;
        private bool started;

        /// <summary>
        /// Always null here, unlike AppCompat, which gives the activity's support action bar.
        /// </summary>
        public ActionBar SupportActionBar => null;

        internal Platform Platform { get; private set; }

        public override void OnBackPressed()
        {
            if (application?.MainPage?.SendBackButtonPressed() != true)
            {
                base.OnBackPressed();
            }
        }

        protected void LoadApplication(Application application)
        {
            this.application = application;
            Platform = new Platform(this, application);
        }

        protected internal override void OnPause()
        {
            global::Android.StandIn.Device.Current.Show(null);
            application?.SendSleep();
            base.OnPause();
        }

        protected internal override void OnResume()
        {
            base.OnResume();
            global::Android.StandIn.Device.Current.Show(Platform);
        }

        protected internal override void OnStart()
        {
            base.OnStart();
            if (!started)
            {
                started = true;
                application?.SendStart();
            }
            else
            {
                application?.SendResume();
            }
        }
    }
}
