// Stand-in for Xamarin.Essentials Preferences: typed values kept in <data>/preferences.json.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials;

public static class Preferences
{
    private static readonly object Gate = new object();

    public static string Get(string key, string defaultValue) => Read(key, defaultValue, JTokenType.String);

    public static bool Get(string key, bool defaultValue) => Read(key, defaultValue, JTokenType.Boolean);

    public static int Get(string key, int defaultValue) => Read(key, defaultValue, JTokenType.Integer);

    /// <summary>
    /// A null value removes the key, so a later Get returns its default.
    /// </summary>
    public static void Set(string key, string value) => Write(key, value == null ? null : new JValue(value));

    public static void Set(string key, bool value) => Write(key, new JValue(value));

    public static void Set(string key, int value) => Write(key, new JValue(value));

    private static string FilePath => Path.Combine(DeviceData.Folder, "preferences.json");

    private static T Read<T>(string key, T defaultValue, JTokenType expected)
    {
        CheckKey(key);
        lock (Gate)
        {
            // This stub rereads the whole preferences.json under Gate on each call, and a missing
            // or blank file counts as no values, whereas Xamarin.Essentials on Android keeps
            // preferences in the platform's shared preferences.
            var token = Load(FilePath)[key];
            if (token == null)
            {
                return defaultValue;
            }

            // A value stored with another type is an error on the device too.
            if (token.Type != expected)
            {
                throw new InvalidCastException($"Preference '{key}' holds a {token.Type} value, not {typeof(T).Name}.");
            }

            return token.ToObject<T>();
        }
    }

    private static void Write(string key, JToken value)
    {
        CheckKey(key);
        lock (Gate)
        {
            var path = FilePath;
            var values = Load(path);
            if (value == null)
            {
                values.Remove(key);
            }
            else
            {
                values[key] = value;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, values.ToString(Formatting.Indented));
        }
    }

    private static JObject Load(string path)
    {
        if (!File.Exists(path))
        {
            return new JObject();
        }

        var text = File.ReadAllText(path);
        return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
    }

    private static void CheckKey(string key)
    {
        if (key == null)
        {
            throw new ArgumentNullException(nameof(key));
        }
    }
}
