/*
 * Wraps Newtonsoft.Json so that serializing and deserializing never throw to the caller: null
 * input gives null, and a failure is reported to the optional diagnostics service and then also
 * returns null. A caller therefore can't tell a null input from a failed conversion by the result
 * alone.
 */
using Newtonsoft.Json;
using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Core.Extensions
{
    public static class ObjectExtensions
    {
        public static T FromSafeJson<T>(this string obj, IDiagnosticsService diagnosticsService = null)
            where T : class
        {
            if (obj == null)
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<T>(obj);
            }
            catch (System.Exception e)
            {
                // The error is recorded only when a diagnostics service is passed; without one,
                // the failure is silent.
                diagnosticsService?.TrackError(e);
            }

            return null;
        }

        public static string ToSafeJson<T>(this T obj,
            IDiagnosticsService diagnosticsService = null,
            JsonSerializerSettings serializerSettings = null)
        {
            if (obj == null)
            {
                return null;
            }

            try
            {
                // Null settings fall back to the default Newtonsoft serializer settings.
                if (serializerSettings != null)
                {
                    return JsonConvert.SerializeObject(obj, serializerSettings);
                }

                return JsonConvert.SerializeObject(obj);
            }
            catch (System.Exception e)
            {
                diagnosticsService?.TrackError(e);
            }

            return null;
        }
    }
}
