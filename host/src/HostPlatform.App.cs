// Part of the host: a stand-in for the phone platform head (headless Xamarin.Forms) that starts the app here.
using System;
using System.Collections.Generic;
using System.Linq;
using DrPrescription.Views;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DrPrescription.Host
{
    /// <summary>
    /// The host's part for this app: the folder settings of the stand-ins, the popup layer of
    /// Rg.Plugins.Popup, and the app's own start.
    /// </summary>
    public static partial class HostPlatform
    {
        /// <summary>
        /// The environment variable that gives the data folder when no argument does.
        /// </summary>
        public const string DataFolderVariable = "DRPRESCRIPTION_DATA";

        /// <summary>
        /// Starts DrPrescription's App on the data folder (see Start(string, Func)).
        /// </summary>
        public static App Start(string dataFolder)
        {
            return (App)Start(dataFolder, () => new App());
        }

        /// <summary>
        /// The root page: the flyout page whose menu is MenuPage.
        /// </summary>
        public static MainPage MainPage
        {
            get { return App?.MainPage as MainPage; }
        }

        public static MenuPage Menu
        {
            get { return MainPage?.Flyout as MenuPage; }
        }

        /// <summary>
        /// The page shown in the detail part of the main page (the top page of its navigation).
        /// </summary>
        public static Page DetailPage
        {
            get
            {
                Page detail = MainPage?.Detail;
                return detail is NavigationPage navigation ? navigation.CurrentPage : detail;
            }
        }

        /// <summary>
        /// The popups on screen, the top one last.
        /// </summary>
        public static IReadOnlyList<PopupPage> Popups
        {
            get { return PopupNavigation.Instance.PopupStack; }
        }

        /// <summary>
        /// The top popup of type T on screen; null if none.
        /// </summary>
        public static T FindPopup<T>() where T : PopupPage
        {
            return Popups.OfType<T>().LastOrDefault();
        }

        static void SetStandInFolders(string folder)
        {
            PCLAppConfig.ConfigurationManager.TheRootPath = folder;
            Xamarin.Essentials.FileSystem.AppDataDirectory = folder;
            Plugin.Settings.CrossSettings.DataFolder = folder;
        }

        static void InitPopups()
        {
            PopupNavigation.Instance.Pushing += Popup_Pushing;
        }

        /// <summary>
        /// A new start begins with no popup on screen: those of the run before are taken off.
        /// </summary>
        static void ClosePopups()
        {
            foreach (PopupPage popup in PopupNavigation.Instance.PopupStack.Reverse().ToList())
            {
                PopupNavigation.Instance.RemovePageAsync(popup, false);
            }
            Pump();
        }

        /// <summary>
        /// A popup is platform-enabled before it shows; the popup layer itself sends its
        /// Appearing and Disappearing.
        /// </summary>
        static void Popup_Pushing(object sender, PopupNavigationEventArgs e)
        {
            EnablePlatform(e.Page);
        }
    }
}
