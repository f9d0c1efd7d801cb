/*
 * A thin wrapper over the Xamarin.Essentials Launcher that treats blank URIs as nothing to open.
 */
namespace VisualStimulation.Core.Services
{
    using System;
    using System.Threading.Tasks;
    using VisualStimulation.Core.Services.Interfaces;
    using Xamarin.Essentials;

    /// <summary>
    /// Provides methods to launch browser and other apps via uri.
    /// </summary>
    public class LauncherService : ILauncherService
    {
        private readonly IDiagnosticsService diagnosticsService;

        public LauncherService(IDiagnosticsService diagnosticsService)
        {
            this.diagnosticsService = diagnosticsService;
        }

        /// <summary>
        /// Blank input returns false without asking the platform. Exceptions from
        /// Launcher.CanOpenAsync are not caught and reach the caller.
        /// </summary>
        public async Task<bool> CanOpenAsync(string uri)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                return false;
            }

            return await Launcher.CanOpenAsync(uri);
        }

        /// <summary>
        /// Blank input is a no-op. Launch failures are reported to diagnostics and swallowed, so
        /// the caller gets no sign that nothing opened.
        /// </summary>
        public async Task OpenAsync(string uri)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                return;
            }

            try
            {
                await Launcher.OpenAsync(uri);
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }
        }
    }
}
