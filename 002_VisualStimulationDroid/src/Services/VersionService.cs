/*
 * Returns the installed package's version name, read from the package manager with no extra flags.
 */
using Android.Content;
using Android.Runtime;

using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Droid.Services
{
    public class VersionService : IVersionService
    {
        private readonly Context context;

        public VersionService(Context context)
        {
            this.context = context;
        }

        public string GetVersion()
        {
            // A null context or package manager gives null instead of throwing.
            return context?.PackageManager?.GetPackageInfo(context?.PackageName, 0).VersionName;
        }
    }
}
