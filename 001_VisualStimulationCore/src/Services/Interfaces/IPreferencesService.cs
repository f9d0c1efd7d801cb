/*
 * Contract for key-based preferences. The generic Get and Set handle reference types only; the
 * typed getters take a default to use when nothing is stored, and each setter returns a success
 * flag.
 */
namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IPreferencesService
    {
        T Get<T>(string key)
            where T : class;


        bool GetBoolean(string key, bool defaultValue);

        int GetInt(string key, int defaultValue);

        string GetString(string key, string defaultValue);

        bool Set<T>(string key, T value)
            where T : class;


        bool SetBoolean(string key, bool value);

        bool SetInt(string key, int value);

        bool SetString(string key, string value);
    }
}
