// Stand-in for the Android platform (Mono.Android): Android.OS (the main looper and its message queue,
// Handler, Bundle, Build, Process, SystemClock) and Android.Util (DisplayMetrics, Log).
// The looper is real: the device program prepares it on its main thread, which then runs what the app
// posts to it (handlers, Xamarin.Forms' main-thread calls and timers, the continuations of the awaits
// begun there, through the SynchronizationContext it installs, as Mono.Android does on the UI thread).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public static class SystemClock
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static long UptimeMillis() => clock.ElapsedMilliseconds;
    }

    public sealed class MessageQueue : Java.Lang.Object
    {
        public interface IIdleHandler : IJavaObject
        {
            /// <summary>True to keep the handler for the next time the queue is idle.</summary>
            bool QueueIdle();
        }

        readonly List<(long When, long Seq, Action Run)> messages = new List<(long, long, Action)>();
        readonly List<IIdleHandler> idleHandlers = new List<IIdleHandler>();
        long seq;
        bool quitting;

        internal void Enqueue(Action run, long when)
        {
            lock (messages)
            {
                var item = (when, seq++, run);
                var i = messages.FindIndex(m => m.When > when);
                messages.Insert(i < 0 ? messages.Count : i, item);
                Monitor.PulseAll(messages);
            }
        }

        internal void Quit()
        {
            lock (messages)
            {
                quitting = true;
                messages.Clear();
                Monitor.PulseAll(messages);
            }
        }

        public bool IsQuitting
        {
            get { lock (messages) return quitting; }
        }

        public bool IsIdle
        {
            get { lock (messages) return messages.Count == 0 || messages[0].When > SystemClock.UptimeMillis(); }
        }

        public void AddIdleHandler(IIdleHandler handler) { lock (idleHandlers) idleHandlers.Add(handler); }

        public void RemoveIdleHandler(IIdleHandler handler) { lock (idleHandlers) idleHandlers.Remove(handler); }

        /// <summary>
        /// Stand-in's hook for the device program, on the looper's thread: runs the messages as they
        /// fall due for up to <paramref name="maxMillis"/>, and returns once none has been due for
        /// <paramref name="quietMillis"/> while <paramref name="busy"/> (if given) says nothing else is
        /// under way. Idle handlers run whenever the queue empties. True if it stopped because it was
        /// quiet, false at the time limit or when the looper quit.
        /// </summary>
        public bool Run(long maxMillis, long quietMillis = long.MaxValue, Func<bool> busy = null)
        {
            var end = SystemClock.UptimeMillis() + maxMillis;
            var quietSince = SystemClock.UptimeMillis();
            RunIdleHandlers();
            while (true)
            {
                Action next = null;
                lock (messages)
                {
                    if (quitting)
                        return false;
                    var now = SystemClock.UptimeMillis();
                    if (messages.Count > 0 && messages[0].When <= now)
                    {
                        next = messages[0].Run;
                        messages.RemoveAt(0);
                    }
                    else
                    {
                        if (now - quietSince >= quietMillis && (busy == null || !busy()))
                            return true;
                        if (now >= end)
                            return false;
                        var wake = Math.Min(end, quietMillis == long.MaxValue ? end : now + 20);
                        if (messages.Count > 0)
                            wake = Math.Min(wake, messages[0].When);
                        Monitor.Wait(messages, (int)Math.Max(1, wake - now));
                        continue;
                    }
                }
                next();
                quietSince = SystemClock.UptimeMillis();
                if (IsIdle)
                    RunIdleHandlers();
            }
        }

        void RunIdleHandlers()
        {
            IIdleHandler[] handlers;
            lock (idleHandlers)
                handlers = idleHandlers.ToArray();
            foreach (var handler in handlers)
                if (!handler.QueueIdle())
                    RemoveIdleHandler(handler);
        }
    }

    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic] static Looper current;

        Looper()
        {
            ManagedThread = System.Threading.Thread.CurrentThread;
            Queue = new MessageQueue();
        }

        public static Looper MainLooper { get; private set; }

        public MessageQueue Queue { get; }

        internal System.Threading.Thread ManagedThread { get; }

        public static Looper MyLooper() => current;

        public static void Prepare()
        {
            current = new Looper();
        }

        /// <summary>
        /// Makes the calling thread the app's main thread. The stand-in allows it once per launch
        /// of the app (a new process on a device), and installs the thread's SynchronizationContext.
        /// </summary>
        public static void PrepareMainLooper()
        {
            Prepare();
            MainLooper = current;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(current));
        }

        public void Quit() => Queue.Quit();

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper looper;

            public LooperSynchronizationContext(Looper looper) { this.looper = looper; }

            public override void Post(SendOrPostCallback d, object state) => looper.Queue.Enqueue(() => d(state), SystemClock.UptimeMillis());

            public override void Send(SendOrPostCallback d, object state)
            {
                if (System.Threading.Thread.CurrentThread == looper.ManagedThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Post(s => { try { d(s); } finally { done.Set(); } }, state);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        public interface ICallback : IJavaObject { }

        readonly Looper looper;

        public Handler(Looper looper) { this.looper = looper; }

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Queue.Enqueue(action, SystemClock.UptimeMillis() + Math.Max(0, delayMillis));
            return true;
        }
    }

    public sealed class Message : Java.Lang.Object { }

    public interface IBinder : IJavaObject { }

    public interface IParcelable : IJavaObject { }

    /// <summary>
    /// Key/value extras; values are kept as Java objects, as Get returns them.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, Java.Lang.Object> values = new Dictionary<string, Java.Lang.Object>();

        public ICollection<string> KeySet() => values.Keys;

        public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var value) ? value : null;

        internal void Put(string key, Java.Lang.Object value) { values[key] = value; }

        public override string ToString() => "Bundle[{" + string.Join(", ", values) + "}]";
    }

    public enum BuildVersionCodes
    {
        JellyBean = 16,
        Lollipop = 21,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        P = 28,
    }

    /// <summary>
    /// The device's build properties; the device program sets them before the app starts.
    /// </summary>
    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.P;
            public static string Release { get; set; } = "9";
        }

        public static string Brand { get; set; } = "generic";
        public static string Manufacturer { get; set; } = "generic";
        public static string Device { get; set; } = "generic";
        public static string Tags { get; set; } = "release-keys";
        public static string CpuAbi { get; set; } = "x86_64";
    }

    public static class Process
    {
        /// <summary>
        /// Killing this process stops its main looper; the device program then sees the app gone.
        /// </summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
                Looper.MainLooper?.Quit();
        }

        public static int MyPid() => Environment.ProcessId;
    }
}

namespace Android.Util
{
    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException(string message) : base(message) { }
    }

    public interface IAttributeSet : IJavaObject { }
    public class Pair : Java.Lang.Object { }
    public class SparseArray : Java.Lang.Object { }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public float Xdpi { get; set; }
    }

    /// <summary>
    /// Logcat: the process's standard output (the device program points it at its log).
    /// </summary>
    public static class Log
    {
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);

        static int Write(string level, string tag, string msg)
        {
            Console.WriteLine(level + "/" + tag + ": " + msg);
            return 0;
        }
    }
}
