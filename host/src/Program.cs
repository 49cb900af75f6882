// Part of the host: a stand-in for the phone platform head (headless Xamarin.Forms) that starts the app here.
using System;
using System.Linq;
using DrPrescription.Models;
using Xamarin.Forms;

namespace DrPrescription.Host
{
    /// <summary>
    /// Starts the app as a phone does, on the data folder given as the first argument (or in the
    /// environment variable DRPRESCRIPTION_DATA), prints the page shown and the menu's entries,
    /// puts the app to sleep and ends.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dataFolder = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable(HostPlatform.DataFolderVariable);
            if (string.IsNullOrWhiteSpace(dataFolder))
            {
                Console.Error.WriteLine("usage: DrPrescription.Host <data folder>   (or set " + HostPlatform.DataFolderVariable + ")");
                return 2;
            }

            HostPlatform.Start(dataFolder);

            Console.WriteLine("Data folder: " + HostPlatform.DataFolder);
            Console.WriteLine("Database: " + Settings.InstalledDbName + " (version " + Settings.InstalledDbVersion + ")");
            Console.WriteLine("Main page: " + Describe(HostPlatform.MainPage));
            Console.WriteLine("Shown: " + Describe(HostPlatform.DetailPage));
            Console.WriteLine("Menu (" + Describe(HostPlatform.Menu) + "):");
            var entries = HostPlatform.Find<ListView>(HostPlatform.Menu, "ListViewMenu").ItemsSource.Cast<HomeMenuItem>();
            foreach (HomeMenuItem entry in entries)
            {
                Console.WriteLine("  - " + entry.Title.Trim() + "  [" + entry.Id + "]");
            }
            foreach (HostDialog dialog in HostPlatform.Dialogs.Where(d => !d.IsAnswered))
            {
                Console.WriteLine("Open dialog: " + dialog);
            }
            foreach (var popup in HostPlatform.Popups)
            {
                Console.WriteLine("Open popup: " + popup.GetType().Name);
            }

            HostPlatform.Stop();
            return 0;
        }

        static string Describe(Page page)
        {
            if (page == null)
            {
                return "(none)";
            }
            return string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.GetType().Name + " \"" + page.Title + "\"";
        }
    }
}
