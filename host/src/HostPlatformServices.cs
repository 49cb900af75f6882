// Part of the host: a stand-in for the phone platform head (headless Xamarin.Forms) that starts the app here.
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DrPrescription.Host
{
    /// <summary>
    /// What the phone platform gives Xamarin.Forms: the main thread, timers, the ticker for
    /// animations, named sizes and colours, the assemblies to scan. The host says it is Android.
    /// </summary>
    public sealed class HostPlatformServices : IPlatformServices
    {
        readonly HostMainLoop loop;

        public HostPlatformServices(HostMainLoop loop)
        {
            this.loop = loop;
        }

        public bool IsInvokeRequired
        {
            get { return !loop.IsOnLoopThread; }
        }

        public string RuntimePlatform
        {
            get { return Device.Android; }
        }

        public OSAppTheme RequestedTheme
        {
            get { return OSAppTheme.Light; }
        }

        public void BeginInvokeOnMainThread(Action action)
        {
            loop.Post(_ => action(), null);
        }

        public Ticker CreateTicker()
        {
            return new HostTicker(loop);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        /// <summary>
        /// Android's named font sizes.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
            case NamedSize.Micro:   return 10;
            case NamedSize.Small:   return 14;
            case NamedSize.Medium:  return 17;
            case NamedSize.Large:   return 22;
            case NamedSize.Body:    return 16;
            case NamedSize.Caption: return 12;
            case NamedSize.Header:  return 96;
            case NamedSize.Subtitle: return 16;
            case NamedSize.Title:   return 24;
            default:                return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        /// <summary>
        /// The host has no network: a picture from an address stays empty.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return Task.FromResult<Stream>(null);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("No isolated storage on the host platform.");
        }

        public void OpenUriAction(Uri uri)
        {
            HostPlatform.OpenedUris.Add(uri);
        }

        /// <summary>
        /// The callback runs on the main loop each interval for as long as it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                loop.Post(__ =>
                {
                    if (callback())
                    {
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    }
                    else
                    {
                        timer.Dispose();
                    }
                }, null);
            }, null, Timeout.Infinite, Timeout.Infinite);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication()
        {
            HostPlatform.QuitRequested = true;
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(0, 0));
        }
    }

    /// <summary>
    /// Finishes every animation at once: while animations run, each turn of the main loop tells
    /// them to end.
    /// </summary>
    public sealed class HostTicker : Ticker
    {
        readonly HostMainLoop loop;
        bool enabled;

        public HostTicker(HostMainLoop loop)
        {
            this.loop = loop;
        }

        protected override void EnableTimer()
        {
            enabled = true;
            loop.Post(_ => Tick(), null);
        }

        protected override void DisableTimer()
        {
            enabled = false;
        }

        void Tick()
        {
            if (!enabled)
            {
                return;
            }
            SendFinish();
            if (enabled)
            {
                loop.Post(_ => Tick(), null);
            }
        }
    }

    /// <summary>
    /// A phone's screen.
    /// </summary>
    public sealed class HostDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize
        {
            get { return new Size(1080, 1920); }
        }

        public override Size ScaledScreenSize
        {
            get { return new Size(360, 640); }
        }

        public override double ScalingFactor
        {
            get { return 3; }
        }
    }

    /// <summary>
    /// The platform's resources: none beyond the app's own.
    /// </summary>
    public sealed class HostSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    /// <summary>
    /// Application.Properties, kept in a file in the data folder so that they last from one
    /// start to the next.
    /// </summary>
    public sealed class HostPropertiesStore : IDeserializer
    {
        public const string FileName = "PropertyStore.forms";

        static string PathOfStore
        {
            get { return Path.Combine(HostPlatform.DataFolder, FileName); }
        }

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = null;
            if (File.Exists(PathOfStore))
            {
                using (var stream = File.OpenRead(PathOfStore))
                {
                    if (stream.Length > 0)
                    {
                        var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
                        properties = (IDictionary<string, object>)serializer.ReadObject(stream);
                    }
                }
            }
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
            using (var stream = File.Create(PathOfStore))
            {
                serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            }
            return Task.CompletedTask;
        }
    }
}
