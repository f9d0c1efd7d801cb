/*
 * Stores and reads app settings through Xamarin.Essentials Preferences. Primitive values are
 * stored directly. Reference types are turned into a string with the ToSafeJson extension when set
 * and read back with FromSafeJson when got, so Get<T> expects a key written by Set<T> with a
 * compatible type. Every method catches exceptions and reports them to the diagnostics service.
 * After a failure, getters return the supplied default (null for Get<T>) and setters return false.
 */
namespace VisualStimulation.Core.Services
{
    using System;
    using VisualStimulation.Core.Extensions;
    using VisualStimulation.Core.Services.Interfaces;
    using Xamarin.Essentials;

    /// <summary>
    /// <see cref="IPreferencesService"/> implementation provides persistance of small amount of primitive data types.
    /// </summary>
    public class PreferencesService : IPreferencesService
    {
        private readonly IDiagnosticsService diagnosticsService;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="diagnosticsService">Diagnostics service implementation</param>
        public PreferencesService(IDiagnosticsService diagnosticsService)
        {
            this.diagnosticsService = diagnosticsService;
        }

        /// <inheritdoc/>
        public T Get<T>(string key) where T : class
        {
            try
            {
                // A missing key yields null, which is passed on to FromSafeJson.
                var jsonValue = Preferences.Get(key, null);
                return jsonValue.FromSafeJson<T>();
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            // T is constrained to a class, so this is null.
            return default(T);
        }

        /// <inheritdoc/>
        public bool GetBoolean(string key, bool defaultValue)
        {
            try
            {
                // Preferences.Get itself returns defaultValue when the key is absent; the fallback
                // below covers thrown errors.
                return Preferences.Get(key, defaultValue);
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return defaultValue;
        }

        /// <inheritdoc/>
        public int GetInt(string key, int defaultValue)
        {
            try
            {
                return Preferences.Get(key, defaultValue);
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return defaultValue;
        }

        /// <inheritdoc/>
        public string GetString(string key, string defaultValue)
        {
            try
            {
                return Preferences.Get(key, defaultValue);
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return defaultValue;
        }

        /// <inheritdoc/>
        public bool Set<T>(string key, T value) where T : class
        {
            try
            {
                // If serialization throws, nothing is stored and the method returns false.
                var serialized = value.ToSafeJson();
                Preferences.Set(key, serialized);
                // True means only that the write call returned without throwing.
                return true;
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return false;
        }

        /// <inheritdoc/>
        public bool SetBoolean(string key, bool value)
        {
            try
            {
                Preferences.Set(key, value);
                return true;
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return false;
        }

        /// <inheritdoc/>
        public bool SetInt(string key, int value)
        {
            try
            {
                Preferences.Set(key, value);
                return true;
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return false;
        }

        /// <inheritdoc/>
        public bool SetString(string key, string value)
        {
            try
            {
                Preferences.Set(key, value);
                return true;
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return false;
        }
    }
}
