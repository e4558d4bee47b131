// Stand-in for Xamarin.Forms.Platform.Android's Forms class (not served: the package's Android assembly
// needs Mono.Android): Forms.Init gives Xamarin.Forms its platform services on this device, as it does on
// Android: the main-thread dispatcher and timers over the main looper, the animation ticker, named font
// sizes, the idiom and Device.Info from the screen, OpenUri as a VIEW intent, the system resources, the
// store of Application.Properties in the app's files folder, and the renderers and effects the app exports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices(activity);
            Device.Info = new AndroidDeviceInfo(activity);
            // As on Android: a tablet from a smallest width of 600 dp.
            Device.SetIdiom(activity.Resources.Configuration.SmallestScreenWidthDp >= 600 ? TargetIdiom.Tablet : TargetIdiom.Phone);
            // Android's Forms.Init passes the flags an app has set beforehand with Forms.SetFlags.
            // This stub has no SetFlags and always passes an empty list, so Device sees no flag as
            // set.
            Device.SetFlags(new List<string>());
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            DependencyService.Register<IDeserializer, Deserializer>();
            // As on Android: the renderers and effects the app's assemblies export are registered.
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        sealed class AndroidPlatformServices : IPlatformServices
        {
            static readonly HttpClient http = new HttpClient();
            readonly Context context;
            readonly Handler handler = new Handler(Looper.MainLooper);

            public AndroidPlatformServices(Context context) { this.context = context; }

            public bool IsInvokeRequired => Looper.MyLooper() != Looper.MainLooper;

            public string RuntimePlatform => Device.Android;

            /// <summary>
            /// This stub always gives Light, whatever the device's night mode; Android's platform
            /// services read the theme from the configuration's UI mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => handler.Post(action);

            public Ticker CreateTicker() => new AndroidTicker(handler);

            public Assembly[] GetAssemblies() => System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Forms).Assembly).Assemblies.ToArray();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
                => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

            /// <summary>Android's sizes, in scaled pixels.</summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return useOldSizes ? 9 : 10;
                    case NamedSize.Small: return useOldSizes ? 12 : 14;
                    case NamedSize.Medium: return useOldSizes ? 14 : 17;
                    case NamedSize.Large: return useOldSizes ? 18 : 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Caption: return 12;
                    case NamedSize.Header: return 96;
                    case NamedSize.Subtitle: return 16;
                    case NamedSize.Title: return 24;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false) : null;
            }

            public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage(Path.Combine(context.FilesDir.Path, ".isolated-storage"));

            public void OpenUriAction(Uri uri)
            {
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.AbsoluteUri));
                intent.SetFlags(ActivityFlags.NewTask);
                context.StartActivity(intent);
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                void Tick()
                {
                    if (callback())
                        handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
                }
                handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
            }

            public void QuitApplication() => (context as Android.App.Activity)?.Finish();

            /// <summary>
            /// A view's natural size, estimated from its text and font size (there is no native view to
            /// measure on this device).
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                string text = null;
                double fontSize = 14, extraWidth = 0, extraHeight = 0;
                switch (view)
                {
                    case Label label:
                        text = label.Text ?? label.FormattedText?.ToString();
                        fontSize = label.FontSize;
                        break;
                    case Button button:
                        text = button.Text;
                        fontSize = button.FontSize;
                        extraWidth = 32;
                        extraHeight = 24;
                        break;
                    case Entry entry:
                        text = string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text;
                        fontSize = entry.FontSize;
                        extraHeight = 24;
                        break;
                    case Editor editor:
                        text = editor.Text;
                        fontSize = editor.FontSize;
                        extraHeight = 24;
                        break;
                    case Switch _:
                        return new SizeRequest(new Size(52, 32));
                    case ActivityIndicator _:
                        return new SizeRequest(new Size(48, 48));
                }
                if (text == null)
                    return new SizeRequest(new Size(extraWidth, extraHeight));
                var lineHeight = fontSize * 1.2;
                // Android measures the native view, but this stub estimates the size from the
                // text. A Button reading "OK" at font size 14 asks for 2 × 14 × 0.55 + 32 = 47.4
                // wide and 14 × 1.2 + 24 = 40.8 high. Text wider than a finite constraint wraps
                // onto ceil((width − padding) / (constraint − padding)) lines.
                var width = text.Length * fontSize * 0.55 + extraWidth;
                var lines = 1.0;
                if (!double.IsInfinity(widthConstraint) && width > widthConstraint && widthConstraint > extraWidth)
                {
                    lines = Math.Ceiling((width - extraWidth) / (widthConstraint - extraWidth));
                    width = widthConstraint;
                }
                return new SizeRequest(new Size(width, lines * lineHeight + extraHeight), new Size(Math.Min(width, fontSize * 2), lineHeight + extraHeight));
            }
        }

        /// <summary>Ticks every 16 ms on the main looper while animations run.</summary>
        sealed class AndroidTicker : Ticker
        {
            readonly Handler handler;
            bool enabled;

            public AndroidTicker(Handler handler) { this.handler = handler; }

            protected override void EnableTimer()
            {
                if (enabled)
                    return;
                enabled = true;
                void Tick()
                {
                    if (!enabled)
                        return;
                    SendSignals();
                    handler.PostDelayed(Tick, 16);
                }
                handler.PostDelayed(Tick, 16);
            }

            protected override void DisableTimer() { enabled = false; }
        }

        sealed class AndroidDeviceInfo : DeviceInfo
        {
            readonly Context context;

            public AndroidDeviceInfo(Context context)
            {
                this.context = context;
                CurrentOrientation = context.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape
                    ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
            }

            Android.Util.DisplayMetrics Metrics => context.Resources.DisplayMetrics;

            public override Size PixelScreenSize => new Size(Metrics.WidthPixels, Metrics.HeightPixels);

            public override Size ScaledScreenSize => new Size(Metrics.WidthPixels / Metrics.Density, Metrics.HeightPixels / Metrics.Density);

            public override double ScalingFactor => Metrics.Density;
        }

        sealed class ResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// This stub gives an empty dictionary, so the text styles that Android's provider
            /// fills in under the keys Device.Styles names (body, title, caption and the rest) are
            /// missing.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>Application.Properties, kept in the app's files folder as Xamarin.Forms keeps them.</summary>
        sealed class Deserializer : IDeserializer
        {
            static string File => Path.Combine(Android.App.Application.Context.FilesDir.Path, "PropertyStore.forms");

            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                if (!System.IO.File.Exists(File))
                    return Task.FromResult<IDictionary<string, object>>(null);
                // Xamarin.Forms keeps these properties as binary XML in isolated storage, and when
                // they cannot be deserialized it logs the error and returns null. This stub reads
                // and writes text XML, and a failed read throws its exception to the caller.
                using (var stream = System.IO.File.OpenRead(File))
                    return Task.FromResult((IDictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(stream));
            }

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                using (var stream = System.IO.File.Create(File))
                    new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
                return Task.CompletedTask;
            }
        }

        sealed class FolderStorage : IIsolatedStorageFile
        {
            readonly string root;

            public FolderStorage(string root)
            {
                this.root = root;
                Directory.CreateDirectory(root);
            }

            string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(System.IO.File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(System.IO.File.GetLastWriteTime(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
                => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
                => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
