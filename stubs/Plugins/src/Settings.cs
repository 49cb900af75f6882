// Stand-in for Xam.Plugins.Settings (Plugin.Settings; not served by the registry): the app's settings, kept in
// the file settings.json in the data folder, so that they last from one start to the next. Each call reads or
// writes the file; nothing is cached.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        int GetValueOrDefault(string key, int defaultValue);
        string GetValueOrDefault(string key, string defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        DateTime GetValueOrDefault(string key, DateTime defaultValue);
        bool AddOrUpdateValue(string key, int value);
        bool AddOrUpdateValue(string key, string value);
        bool AddOrUpdateValue(string key, bool value);
        bool AddOrUpdateValue(string key, DateTime value);
        bool Contains(string key);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly ISettings current = new FileSettings();

        /// <summary>The data folder, set by the platform (the host) before the app starts.</summary>
        public static string DataFolder { get; set; }

        public static ISettings Current => current;
    }

    /// <summary>
    /// Values are kept as text in one JSON file named settings.json, so they last between runs
    /// without any platform store. A value written with one type and read with another is parsed
    /// from that text, so the read can throw. The library keeps values in the platform's own
    /// preferences store instead.
    /// </summary>
    internal class FileSettings : ISettings
    {
        static readonly object fileLock = new object();

        public int GetValueOrDefault(string key, int defaultValue)
        {
            var text = Read(key);
            return text == null ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            return Read(key) ?? defaultValue;
        }

        public bool GetValueOrDefault(string key, bool defaultValue)
        {
            var text = Read(key);
            return text == null ? defaultValue : bool.Parse(text);
        }

        public DateTime GetValueOrDefault(string key, DateTime defaultValue)
        {
            var text = Read(key);
            return text == null ? defaultValue : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public bool AddOrUpdateValue(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));

        public bool AddOrUpdateValue(string key, string value) => Write(key, value);

        public bool AddOrUpdateValue(string key, bool value) => Write(key, value.ToString(CultureInfo.InvariantCulture));

        public bool AddOrUpdateValue(string key, DateTime value) => Write(key, value.ToString("o", CultureInfo.InvariantCulture));

        public bool Contains(string key)
        {
            lock (fileLock)
                return Load().ContainsKey(key);
        }

        string Read(string key)
        {
            lock (fileLock)
                return Load().TryGetValue(key, out var text) ? text : null;
        }

        bool Write(string key, string text)
        {
            lock (fileLock)
            {
                var values = Load();
                if (text == null)
                    values.Remove(key);
                else
                    values[key] = text;
                var path = FilePath();
                File.WriteAllText(path + ".tmp", JsonSerializer.Serialize(values));
                File.Move(path + ".tmp", path, true);
                return true;
            }
        }

        static Dictionary<string, string> Load()
        {
            var path = FilePath();
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
        }

        static string FilePath()
        {
            var folder = CrossSettings.DataFolder;
            // Unlike the library, this stub needs CrossSettings.DataFolder, and every read or
            // write throws here until it is set.
            if (string.IsNullOrEmpty(folder))
                throw new InvalidOperationException("CrossSettings.DataFolder is not set: the platform sets it to the data folder.");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "settings.json");
        }
    }
}
