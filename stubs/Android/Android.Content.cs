// Stand-in for Mono.Android's Android.Content, Android.Content.PM, Android.Net, Android.OS and
// Android.Runtime types the app uses. The package name, version and string resources come from the
// app's AndroidManifest.xml and Resources/values*/strings.xml copied beside the program.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.PM;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public abstract class Context
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        public abstract Context ApplicationContext { get; }

        public virtual string PackageName => Manifest.Attribute("package")?.Value;

        public virtual PackageManager PackageManager => new PackageManager(this);

        internal static XElement Manifest => XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root;

        internal static string VersionName => (string)Manifest.Attribute(AndroidNs + "versionName");

        /// <summary>
        /// Reads the string from the app's values folder for the device's screen-size class
        /// (values-large, values-xlarge), falling back to values.
        /// </summary>
        public string GetString(int resId)
        {
            var name = ResourceName("String", resId);
            var size = Environment.GetEnvironmentVariable("ANDROID_STANDIN_SCREENSIZE") ?? "normal";
            foreach (var folder in new[] { "values-" + size, "values" })
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", folder, "strings.xml");
                var value = File.Exists(file)
                    ? XDocument.Load(file).Root.Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == name)
                    : null;
                if (value != null)
                {
                    return value.Value;
                }
            }

            throw new InvalidOperationException($"String resource ID #0x{resId:x} not found");
        }

        /// <summary>
        /// There is no other app on the stand-in device, so no activity outside the app handles
        /// an intent: it is printed and refused as Android refuses it.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            Console.WriteLine("startActivity: " + intent);
            throw new ActivityNotFoundException("No Activity found to handle " + intent);
        }

        private static string ResourceName(string type, int resId)
        {
            var field = App.Activity.AppAssembly?.GetTypes()
                .Where(t => t.FullName.EndsWith(".Resource+" + type))
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == resId);
            return field?.Name ?? throw new InvalidOperationException($"Resource ID #0x{resId:x} not found");
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action, Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }

        public Net.Uri Data { get; }

        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public override string ToString() => $"Intent {{ act={Action} dat={Data} flg=0x{(int)Flags:x} }}";
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    [Flags]
    public enum PackageInfoFlags
    {
        None = 0
    }

    public class PackageInfo
    {
        public string PackageName { get; internal set; }

        public string VersionName { get; internal set; }
    }

    public class PackageManager
    {
        private readonly Context context;

        internal PackageManager(Context context) => this.context = context;

        /// <summary>
        /// The stand-in device has one package installed: the app's own.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != context.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }

            return new PackageInfo { PackageName = packageName, VersionName = Context.VersionName };
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string text;

        private Uri(string text) => this.text = text;

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        public override string ToString() => text;
    }
}

namespace Android.OS
{
    /// <summary>
    /// Saved instance state; the stand-in never restores an activity, so it is always empty.
    /// </summary>
    public class Bundle
    {
    }

    public class Handler
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// The app's Resource ids are final here (no library resources to renumber).
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}
