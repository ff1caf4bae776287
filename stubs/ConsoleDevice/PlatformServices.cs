// Stand-in for the phone under Xamarin.Forms: the platform services, system resources and
// application properties store that Forms asks for, on one main thread run by TextScreen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ConsoleDevice
{
    public class PlatformServices : IPlatformServices
    {
        class Timer
        {
            public DateTime Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
        }

        readonly ConcurrentQueue<Action> actions = new ConcurrentQueue<Action>();
        readonly List<Timer> timers = new List<Timer>();
        readonly int mainThread = Thread.CurrentThread.ManagedThreadId;

        public bool IsInvokeRequired => Thread.CurrentThread.ManagedThreadId != mainThread;

        public string RuntimePlatform => "Console";

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public void BeginInvokeOnMainThread(Action action) => actions.Enqueue(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback) =>
            BeginInvokeOnMainThread(() => timers.Add(new Timer { Due = DateTime.UtcNow + interval, Interval = interval, Callback = callback }));

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        // A text screen has one size of text.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 1;

        /// <summary>
        /// On the main thread: the actions queued so far, then each timer that is due, which keeps
        /// ticking while its callback returns true.
        /// </summary>
        public void RunDue()
        {
            while (actions.TryDequeue(out var action))
            {
                action();
            }
            var now = DateTime.UtcNow;
            foreach (var timer in timers.Where(t => t.Due <= now).ToList())
            {
                timer.Due = now + timer.Interval;
                if (!timer.Callback())
                {
                    timers.Remove(timer);
                }
            }
        }

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }

    /// <summary>
    /// Runs an await's continuation on the main thread, as a phone's UI thread does.
    /// </summary>
    class MainThreadContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => Device.BeginInvokeOnMainThread(() => d(state));
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// Application.Properties, kept between runs in a file in the personal folder.
    /// </summary>
    public class PropertiesStore : IDeserializer
    {
        static readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "PropertyStore.forms");
        static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(path))
            {
                return Task.FromResult<IDictionary<string, object>>(null);
            }
            using (var stream = File.OpenRead(path))
            {
                return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(stream));
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var stream = File.Create(path))
            {
                serializer.WriteObject(stream, properties);
            }
            return Task.CompletedTask;
        }
    }
}
