// Stand-in for Mono.Android's Android.App types: the activity lifecycle as Android's
// ActivityThread drives it (through Instrumentation), the application context and the attributes.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }

        public string Icon { get; set; }

        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public string Theme { get; set; }
    }

    public class ActionBar
    {
        public bool IsShowing { get; private set; } = true;

        public void Hide() => IsShowing = false;
    }

    /// <summary>
    /// The process-wide application context.
    /// </summary>
    public class Application : Context
    {
        private static Application context;

        public static Context Context => context ?? (context = new Application());

        public override Context ApplicationContext => this;
    }

    public class Activity : Context
    {
        public Activity() => AppAssembly = AppAssembly ?? GetType().Assembly;

        /// <summary>
        /// The app's assembly (the first activity's), whose Resource class names the resource ids.
        /// </summary>
        internal static System.Reflection.Assembly AppAssembly { get; private set; }

        public virtual ActionBar ActionBar => null;

        public override Context ApplicationContext => Application.Context;

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// The style resource id given by SetTheme (0 until then).
        /// </summary>
        public int ThemeResId { get; private set; }

        public virtual void OnBackPressed() => Finish();

        public void Finish()
        {
            IsFinishing = true;
            StandIn.Device.Current?.Finish(this);
        }

        public virtual void SetTheme(int resId) => ThemeResId = resId;

        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnPause()
        {
        }

        protected internal virtual void OnResume()
        {
        }

        protected internal virtual void OnStart()
        {
        }

        protected internal virtual void OnStop()
        {
        }
    }

    /// <summary>
    /// Calls an activity's lifecycle methods as the system does.
    /// </summary>
    public class Instrumentation
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.OnCreate(icicle);

        public void CallActivityOnPause(Activity activity) => activity.OnPause();

        public void CallActivityOnResume(Activity activity) => activity.OnResume();

        public void CallActivityOnStart(Activity activity) => activity.OnStart();

        public void CallActivityOnStop(Activity activity) => activity.OnStop();
    }
}
