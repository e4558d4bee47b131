// Stand-in for the Android device: each device runs the app in a process of its own, as Android starts
// a new process for an app. Here a process is a fresh load context holding its own copy of the app's and
// the platform's assemblies, so nothing static carries over from one device to the next. The device
// itself (DeviceProcess) runs inside it; this class hands the calls on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace AndroidStandIn
{
    public sealed class VirtualDevice : IDisposable
    {
        readonly AssemblyLoadContext process;
        readonly dynamic device;

        /// <param name="idiom">"tablet" (a 1920x1200 screen at 1.5 pixels a dp) or "phone" (1080x1920 at 3).</param>
        /// <param name="dataFolder">The app's data folder; a new one (a fresh install) when null.</param>
        public VirtualDevice(string idiom = "tablet", string dataFolder = null)
        {
            process = new AppProcess();
            var type = process.LoadFromAssemblyPath(typeof(DeviceProcess).Assembly.Location).GetType(typeof(DeviceProcess).FullName);
            device = Activator.CreateInstance(type, idiom, dataFolder);
        }

        public string DataFolder => device.DataFolder;

        /// <summary>The app's process (its main thread, activities, dialogs), as the device sees it.</summary>
        public dynamic Thread => device.Thread;

        public dynamic Activity => device.Activity;

        public bool IsAlive => device.Thread != null && device.Thread.IsAlive;

        /// <summary>The elements numbered on the screen last shown.</summary>
        public IReadOnlyList<Shown> Elements
        {
            get
            {
                var elements = new List<Shown>();
                foreach (var e in device.Elements)
                    elements.Add(new Shown(e.Number, e.Kind, e.Words, e.Element, e.Tap, e.Type) { Native = e.Native });
                return elements;
            }
        }

        /// <summary>
        /// A type of the app's process (the app's own or the platform's), e.g. to play a host's part;
        /// from the named assembly, loaded into the process if it isn't yet.
        /// </summary>
        public Type TypeOf(string fullName, string assembly = null)
            => assembly != null ? process.LoadFromAssemblyName(new AssemblyName(assembly)).GetType(fullName)
                : process.Assemblies.Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);

        /// <summary>The first element of this type (by its name) on the page on top, in the app's process.</summary>
        public dynamic OnScreen(string typeName) => device.OnScreen(typeName);

        /// <summary>The view model of the page on top, in the app's process.</summary>
        public dynamic PageModel => device.PageModel;

        /// <summary>The running application (Xamarin.Forms' Application.Current) of the app's process.</summary>
        public dynamic App => TypeOf("Xamarin.Forms.Application", "Xamarin.Forms.Core").GetProperty("Current").GetValue(null);

        /// <summary>Sets a static field of the app's process (e.g. a setting the app reads at start).</summary>
        public void SetStatic(string type, string assembly, string field, object value)
            => TypeOf(type, assembly).GetField(field).SetValue(null, value);

        public void Launch() => device.Launch();

        public bool Settle(double maxSeconds = 20, int quietMillis = 500) => device.Settle(maxSeconds, quietMillis);

        public void Wait(double seconds) => device.Wait(seconds);

        public bool WaitFor(Func<string, bool> condition, double seconds = 20) => device.WaitFor(condition, seconds);

        public string Run(string line) => device.Run(line);

        public string Tap(int number) => device.Tap(number);

        public string Type(int number, string text) => device.Type(number, text);

        public string Back() => device.Back();

        public string Pause() => device.Pause();

        public string Resume() => device.Resume();

        public string Show() => device.Show();

        public void Dispose()
        {
            device.Dispose();
            process.Unload();
        }

        public sealed class Shown
        {
            public Shown(int number, string kind, string words, object element, Action tap, Action<string> type)
            {
                Number = number;
                Kind = kind;
                Words = words;
                Element = element;
                Tap = tap;
                Type = type;
            }

            public int Number { get; }
            public string Kind { get; }
            public string Words { get; }
            /// <summary>The app's element (a type of the app's process).</summary>
            public dynamic Element { get; }
            public Action Tap { get; }
            public Action<string> Type { get; }
            /// <summary>The native view a renderer made (a type of the app's process), if it is one.</summary>
            public dynamic Native { get; init; }
        }

        /// <summary>
        /// The app's process: the assemblies of the installed package load anew in it; the runtime's
        /// own come from the machine.
        /// </summary>
        sealed class AppProcess : AssemblyLoadContext
        {
            static readonly string folder = Path.GetDirectoryName(typeof(AppProcess).Assembly.Location);

            public AppProcess() : base("app process", isCollectible: true)
            {
            }

            protected override Assembly Load(AssemblyName name)
            {
                var path = Path.Combine(folder, name.Name + ".dll");
                return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }
        }
    }
}
