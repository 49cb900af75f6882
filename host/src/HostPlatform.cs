// Part of the host: a stand-in for the phone platform head (headless Xamarin.Forms) that starts the app here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DrPrescription.Host
{
    /// <summary>
    /// The stand-in platform head: it sets up headless Xamarin.Forms as a phone platform would
    /// (platform services, main loop, device, idiom, system resources, the Properties store,
    /// alerts), starts the app on a data folder and shows its pages: every element it shows is
    /// platform-enabled and gets Appearing and Disappearing where a phone would send them. The
    /// program and the tests start the app through the same calls.
    /// </summary>
    public static partial class HostPlatform
    {
        static bool initialized;
        static readonly ConditionalWeakTable<Element, object> watched = new ConditionalWeakTable<Element, object>();
        static readonly ConditionalWeakTable<Element, object> roots = new ConditionalWeakTable<Element, object>();

        public static readonly HostMainLoop Loop = new HostMainLoop();

        /// <summary>
        /// The longest that one Pump waits for the app to become idle.
        /// </summary>
        public static TimeSpan PumpTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// The folder of the device's data: the database, the settings, the Properties store,
        /// the outbox and the files the app saves.
        /// </summary>
        public static string DataFolder { get; private set; }

        public static Application App { get; private set; }

        /// <summary>
        /// The alerts, action sheets and prompts shown since the last start, oldest first.
        /// </summary>
        public static readonly List<HostDialog> Dialogs = new List<HostDialog>();
        static object subscriber;

        public static readonly List<Uri> OpenedUris = new List<Uri>();

        /// <summary>
        /// The files the app saved and asked to open (ISave.SaveAndOpen) since the last start.
        /// </summary>
        public static readonly List<string> OpenedFiles = new List<string>();

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// The first alert, action sheet or prompt still waiting for an answer; null if none.
        /// </summary>
        public static HostDialog PendingDialog
        {
            get { return Dialogs.FirstOrDefault(d => !d.IsAnswered); }
        }

        /// <summary>
        /// Sets up Xamarin.Forms for the host platform; once a process, before the first
        /// Application is created.
        /// </summary>
        public static void Init()
        {
            Loop.Attach();
            if (initialized)
            {
                return;
            }
            initialized = true;

            Device.PlatformServices = new HostPlatformServices(Loop);
            Device.Info = new HostDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, HostSystemResourcesProvider>();
            DependencyService.Register<IDeserializer, HostPropertiesStore>();

            // MessagingCenter holds its subscribers weakly: keep this one for the process's life.
            subscriber = new object();
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) => Dialogs.Add(new HostDialog(page, args)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, args) => Dialogs.Add(new HostDialog(page, args)));
            MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName, (page, args) => Dialogs.Add(new HostDialog(page, args)));
            InitPopups();
        }

        /// <summary>
        /// Starts the app on the data folder as a phone starts it: the app is created, started
        /// and its main page shown; then the main loop runs until the app is idle. A running app
        /// is put to sleep first.
        /// </summary>
        public static Application Start(string dataFolder, Func<Application> createApp)
        {
            if (string.IsNullOrWhiteSpace(dataFolder))
            {
                throw new ArgumentException("The data folder is not set.", nameof(dataFolder));
            }

            Init();
            Stop();
            ClosePopups();

            Loop.Reset();
            Loop.Attach();
            Dialogs.Clear();
            OpenedUris.Clear();
            OpenedFiles.Clear();
            QuitRequested = false;

            UseDataFolder(dataFolder);

            Application app = createApp();
            App = app;
            app.PropertyChanging += App_PropertyChanging;
            app.PropertyChanged += App_PropertyChanged;
            app.ModalPushing += (s, e) => EnablePlatform(e.Modal);
            app.ModalPushed += App_ModalPushed;
            app.ModalPopped += App_ModalPopped;

            EnablePlatform(app);
            app.SendStart();
            if (app.MainPage != null)
            {
                Appear(app.MainPage);
            }

            Pump();
            return app;
        }

        /// <summary>
        /// Points the platform and the stand-ins at the data folder (made if missing); Start does
        /// it, and a test may do it first to lay down what the device holds before the start.
        /// </summary>
        public static void UseDataFolder(string dataFolder)
        {
            DataFolder = System.IO.Path.GetFullPath(dataFolder);
            System.IO.Directory.CreateDirectory(DataFolder);
            SetStandInFolders(DataFolder);
        }

        /// <summary>
        /// Puts the running app to sleep, as a phone does when the user leaves it: OnSleep runs
        /// and Application.Properties are saved.
        /// </summary>
        public static void Stop()
        {
            if (App == null)
            {
                return;
            }
            Application app = App;
            App = null;
            Loop.Attach();
            app.SendSleep();
            Pump();
        }

        /// <summary>
        /// Runs the main loop on the calling thread until the app is idle: nothing left to run
        /// (an async void handler still under way is waited for, up to a second of quiet), or all
        /// that is left waits for an answer to a dialog. An exception that the app did
        /// not catch on the main thread (an async void handler's) comes out of here.
        /// </summary>
        public static void Pump()
        {
            Loop.Pump(PumpTimeout, () => PendingDialog != null);
        }

        /// <summary>
        /// Pumps until the handlers started have ended (the popups' animations wait on timers) or
        /// wait for the answer to a dialog; for PumpTimeout at the most.
        /// </summary>
        public static void Settle()
        {
            DateTime end = DateTime.UtcNow + PumpTimeout;
            Pump();
            while (Loop.PendingOperations > 0 && PendingDialog == null && DateTime.UtcNow < end)
            {
                Pump();
            }
        }

        /// <summary>
        /// Does what the user does (taps, typing, picking) on the main thread, then pumps.
        /// </summary>
        public static void Do(Action action)
        {
            Loop.Attach();
            action();
            Pump();
        }

        /// <summary>
        /// Taps a list's row holding the item, as a finger would: the row is selected and
        /// ItemTapped raised. Then pumps.
        /// </summary>
        public static void Tap(ListView list, object item)
        {
            int index = list.ItemsSource.Cast<object>().ToList().IndexOf(item);
            if (index < 0)
            {
                throw new ArgumentException("The list has no such item.", nameof(item));
            }
            Do(() => list.NotifyRowTapped(index, null));
        }

        /// <summary>
        /// Answers the first dialog still open and pumps.
        /// </summary>
        public static HostDialog Answer(bool accept)
        {
            HostDialog dialog = RequirePendingDialog();
            Do(() => dialog.Answer(accept));
            return dialog;
        }

        public static HostDialog Answer(string text)
        {
            HostDialog dialog = RequirePendingDialog();
            Do(() => dialog.Answer(text));
            return dialog;
        }

        static HostDialog RequirePendingDialog()
        {
            HostDialog dialog = PendingDialog;
            if (dialog == null)
            {
                throw new InvalidOperationException("No dialog is open.");
            }
            return dialog;
        }

        /// <summary>
        /// The element with this x:Name in the page's name scope.
        /// </summary>
        public static T Find<T>(Element page, string name) where T : class
        {
            return page.FindByName<T>(name);
        }

        #region Showing pages

        /// <summary>
        /// Makes the element and all below it platform-enabled, as the renderers a platform
        /// creates for them would; what is added below it later is enabled when it is added.
        /// </summary>
        public static void EnablePlatform(Element root)
        {
            if (root == null)
            {
                return;
            }
            object unused;
            if (!roots.TryGetValue(root, out unused))
            {
                roots.Add(root, null);
                root.DescendantAdded += (s, e) => EnableOne(e.Element);
            }
            EnableTree(root);
        }

        static void EnableTree(Element element)
        {
            EnableOne(element);
            foreach (Element child in ((IElementController)element).LogicalChildren.ToList())
            {
                EnableTree(child);
            }
        }

        static void EnableOne(Element element)
        {
            if (element is VisualElement visual)
            {
                visual.IsPlatformEnabled = true;
            }

            object unused;
            if (watched.TryGetValue(element, out unused))
            {
                return;
            }
            watched.Add(element, null);
            if (element is FlyoutPage flyout)
            {
                flyout.PropertyChanging += Flyout_PropertyChanging;
                flyout.PropertyChanged += Flyout_PropertyChanged;
            }
            if (element is NavigationPage navigation)
            {
                navigation.Pushed += Navigation_Pushed;
                navigation.Popped += Navigation_Popped;
                navigation.PoppedToRoot += Navigation_Popped;
            }
        }

        /// <summary>
        /// Shows a page: Appearing for it and for the pages it shows with it (a flyout page's
        /// menu and detail, a navigation or tabbed page's current page).
        /// </summary>
        public static void Appear(Page page)
        {
            if (page == null)
            {
                return;
            }
            EnablePlatform(page);
            page.SendAppearing();
            if (page is FlyoutPage flyout)
            {
                Appear(flyout.Flyout);
                Appear(flyout.Detail);
            }
        }

        public static void Disappear(Page page)
        {
            if (page == null)
            {
                return;
            }
            if (page is FlyoutPage flyout)
            {
                Disappear(flyout.Detail);
                Disappear(flyout.Flyout);
            }
            page.SendDisappearing();
        }

        static void App_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
            {
                Disappear(((Application)sender).MainPage);
            }
        }

        static void App_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
            {
                Appear(((Application)sender).MainPage);
            }
        }

        static void App_ModalPushed(object sender, ModalPushedEventArgs e)
        {
            var app = (Application)sender;
            IReadOnlyList<Page> stack = app.NavigationProxy.ModalStack;
            Disappear(stack.Count > 1 ? stack[stack.Count - 2] : app.MainPage);
            Appear(e.Modal);
        }

        static void App_ModalPopped(object sender, ModalPoppedEventArgs e)
        {
            var app = (Application)sender;
            Disappear(e.Modal);
            IReadOnlyList<Page> stack = app.NavigationProxy.ModalStack;
            Appear(stack.Count > 0 ? stack[stack.Count - 1] : app.MainPage);
        }

        static void Flyout_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == nameof(FlyoutPage.Detail))
            {
                Disappear(((FlyoutPage)sender).Detail);
            }
            else if (e.PropertyName == nameof(FlyoutPage.Flyout))
            {
                Disappear(((FlyoutPage)sender).Flyout);
            }
        }

        static void Flyout_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var flyout = (FlyoutPage)sender;
            if (!IsShown(flyout))
            {
                return;
            }
            if (e.PropertyName == nameof(FlyoutPage.Detail))
            {
                Appear(flyout.Detail);
            }
            else if (e.PropertyName == nameof(FlyoutPage.Flyout))
            {
                Appear(flyout.Flyout);
            }
        }

        static void Navigation_Pushed(object sender, NavigationEventArgs e)
        {
            var navigation = (NavigationPage)sender;
            if (!IsShown(navigation))
            {
                return;
            }
            IReadOnlyList<Page> stack = navigation.Navigation.NavigationStack;
            if (stack.Count > 1)
            {
                stack[stack.Count - 2].SendDisappearing();
            }
            Appear(e.Page);
        }

        static void Navigation_Popped(object sender, NavigationEventArgs e)
        {
            var navigation = (NavigationPage)sender;
            if (!IsShown(navigation))
            {
                return;
            }
            e.Page.SendDisappearing();
            Appear(navigation.CurrentPage);
        }

        /// <summary>
        /// Whether the page is on screen: the main page or a modal page of the running app, or
        /// held by one.
        /// </summary>
        static bool IsShown(Page page)
        {
            Application app = App;
            if (app == null)
            {
                return false;
            }
            for (Element e = page; e != null; e = e.Parent)
            {
                if (e == app.MainPage || (e is Page p && app.NavigationProxy.ModalStack.Contains(p)))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Showing pages
    }
}
