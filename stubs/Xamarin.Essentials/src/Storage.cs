// Stand-in for Xamarin.Essentials (app data, preferences, e-mail): the data folder is FileSystem.AppDataDirectory,
// which the platform (the host) sets. Preferences are kept in preferences.json there, so they last from one
// start to the next; a message to send is written into its outbox folder, as an .eml file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>The app's data folder, set by the platform (the host) before the app starts.</summary>
        public static string AppDataDirectory { get; set; }

        internal static string DataFolder()
        {
            if (string.IsNullOrEmpty(AppDataDirectory))
                throw new InvalidOperationException("FileSystem.AppDataDirectory is not set: the platform sets it to the data folder.");
            Directory.CreateDirectory(AppDataDirectory);
            return AppDataDirectory;
        }
    }

    public static class Preferences
    {
        static readonly object fileLock = new object();

        public static bool Get(string key, bool defaultValue)
        {
            lock (fileLock)
                return Load().TryGetValue(key, out var text) ? bool.Parse(text) : defaultValue;
        }

        public static void Set(string key, bool value)
        {
            lock (fileLock)
            {
                var values = Load();
                values[key] = value.ToString(CultureInfo.InvariantCulture);
                var path = FilePath();
                File.WriteAllText(path + ".tmp", JsonSerializer.Serialize(values));
                File.Move(path + ".tmp", path, true);
            }
        }

        static Dictionary<string, string> Load()
        {
            var path = FilePath();
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
        }

        static string FilePath() => Path.Combine(FileSystem.DataFolder(), "preferences.json");
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; } = new List<string>();
    }

    public static class Email
    {
        /// <summary>
        /// Hands the message to the mail app, which here is the outbox folder of the data folder: one .eml
        /// file per message, with its recipients, subject and body.
        /// </summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            var outbox = Path.Combine(FileSystem.DataFolder(), "outbox");
            Directory.CreateDirectory(outbox);
            var text = new StringBuilder();
            text.Append("To: ").Append(string.Join(", ", message?.To ?? Enumerable.Empty<string>())).Append("\r\n");
            text.Append("Subject: ").Append(message?.Subject ?? string.Empty).Append("\r\n");
            text.Append("Content-Type: text/plain; charset=utf-8\r\n\r\n");
            text.Append(message?.Body ?? string.Empty);
            var name = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml";
            File.WriteAllText(Path.Combine(outbox, name), text.ToString(), new UTF8Encoding(false));
            return Task.CompletedTask;
        }
    }
}
