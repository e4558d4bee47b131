// Stand-in for the Android device (the host the app runs on), inside one process of the app (see
// VirtualDevice): it installs the app's package (this program's folder: its manifest, assemblies and
// Assets/) with a data folder of its own, starts the app's process and launches its launcher activity as
// the home screen's launcher does, runs the app's
// main thread (the main looper), and shows the screen as text: the pages on top, any dialog, and the
// visible elements numbered in order (under a control drawn by its renderer, the native views the
// renderer made), which the commands then act on as a finger would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;
using AView = Android.Views.View;
using Button = Xamarin.Forms.Button;
using Switch = Xamarin.Forms.Switch;
using View = Xamarin.Forms.View;

namespace AndroidStandIn
{
    public sealed class DeviceProcess : IDisposable
    {
        static int httpRequestsUnderWay;
        static readonly MeterListener httpRequests = new MeterListener();

        readonly string idiom;
        readonly TextWriter console = Console.Out;
        readonly string home = Environment.GetEnvironmentVariable("HOME");
        readonly string tmp = Environment.GetEnvironmentVariable("TMPDIR");
        readonly SynchronizationContext context = SynchronizationContext.Current;
        readonly ConditionalWeakTable<BindableObject, Dictionary<object, Element>> itemViews = new ConditionalWeakTable<BindableObject, Dictionary<object, Element>>();
        StreamWriter logcat;
        List<Shown> shown = new List<Shown>();
        int startedActivitiesShown;
        Activity homePressedFor;

        /// <summary>
        /// The app's requests to servers count as work under way, so the device waits for them
        /// before it calls the screen settled.
        /// </summary>
        static DeviceProcess()
        {
            httpRequests.InstrumentPublished = (instrument, listener) =>
            {
                if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
                    listener.EnableMeasurementEvents(instrument);
            };
            httpRequests.SetMeasurementEventCallback<long>((instrument, value, tags, state) => Interlocked.Add(ref httpRequestsUnderWay, (int)value));
            httpRequests.Start();
        }

        /// <param name="idiom">"tablet" (a 1920x1200 screen at 1.5 pixels a dp) or "phone" (1080x1920 at 3).</param>
        /// <param name="dataFolder">The app's data folder; a new one (a fresh install) when null.</param>
        public DeviceProcess(string idiom = "tablet", string dataFolder = null)
        {
            this.idiom = idiom == "phone" ? "phone" : "tablet";
            DataFolder = dataFolder ?? Directory.CreateTempSubdirectory("evrinia-device-").FullName;
            Directory.CreateDirectory(DataFolder);
        }

        public string DataFolder { get; }

        public ActivityThread Thread { get; private set; }

        /// <summary>The app's activity in front, else the last one still running.</summary>
        public Activity Activity => Thread.Front ?? Thread.Activities.LastOrDefault();

        /// <summary>The elements numbered on the screen last shown.</summary>
        public IReadOnlyList<Shown> Elements => shown;

        /// <summary>
        /// Starts the app's process on this thread (which becomes its main thread) and launches it
        /// from the home screen, as far as its first frame (Settle or WaitFor runs it on).
        /// </summary>
        public void Launch()
        {
            // The content API the app's REST client is pointed at (host:port).
            var api = Environment.GetEnvironmentVariable("EVRINIA_API");
            if (!string.IsNullOrEmpty(api))
            {
                EvriNia.DAL.TelecomVASAPI.ConstantsTelecomVASAPI.myIp = api.Split(':')[0];
                EvriNia.DAL.TelecomVASAPI.ConstantsTelecomVASAPI.myPort = api.Contains(":") ? api.Split(':')[1] : "80";
            }
            logcat = new StreamWriter(Path.Combine(DataFolder, "logcat.txt"), true) { AutoFlush = true };
            Console.SetOut(logcat);
            var metrics = idiom == "phone"
                ? new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3, ScaledDensity = 3, Xdpi = 440 }
                : new DisplayMetrics { WidthPixels = 1920, HeightPixels = 1200, Density = 1.5f, ScaledDensity = 1.5f, Xdpi = 224 };
            Thread = new ActivityThread(AppContext.BaseDirectory, DataFolder, metrics);
            StartFromLauncher();
        }

        void StartFromLauncher() => Thread.Launch(Thread.LauncherIntent());

        /// <summary>
        /// Runs the main thread until nothing has happened on it for a moment and no request to a
        /// server is under way (at most <paramref name="maxSeconds"/>). True if it settled.
        /// </summary>
        public bool Settle(double maxSeconds = 20, int quietMillis = 500)
            => Looper.MainLooper.Queue.Run((long)(maxSeconds * 1000), quietMillis, () => Volatile.Read(ref httpRequestsUnderWay) > 0);

        /// <summary>Lets the app run (its timers too) for the given time.</summary>
        public void Wait(double seconds) => Looper.MainLooper.Queue.Run((long)(seconds * 1000));

        /// <summary>Runs the app until the screen shows what the condition looks for (or the time is up).</summary>
        public bool WaitFor(Func<string, bool> condition, double seconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (true)
            {
                if (condition(Show()))
                    return true;
                if (DateTime.UtcNow > end || !Thread.IsAlive)
                    return false;
                Looper.MainLooper.Queue.Run(200, 100);
            }
        }

        /// <summary>
        /// Runs a command line as the device program reads it, and returns what the device then
        /// shows. Commands: tap N, type N TEXT, scroll N, drag N VALUE, back, pause, resume, wait SECONDS,
        /// show, airplane on|off, push TITLE|TEXT|key=value|...
        /// </summary>
        public string Run(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return "";
            int number = 0;
            if ((words[0] == "tap" || words[0] == "type" || words[0] == "scroll" || words[0] == "drag") && (words.Length < 2 || !int.TryParse(words[1], out number)))
                return "which number?\n";
            string said;
            switch (words[0])
            {
                case "tap": said = Tap(number); break;
                case "type": said = Type(number, words.Length > 2 ? words[2] : ""); break;
                case "scroll": said = Scroll(number); break;
                case "drag": said = Drag(number, words.Length > 2 && int.TryParse(words[2], out var value) ? value : (int?)null); break;
                case "push": said = Push(line.Trim().Substring(4).Trim()); break;
                case "back": said = Back(); break;
                case "pause": said = Pause(); break;
                case "resume": said = Resume(); break;
                case "wait":
                    Wait(words.Length > 1 && double.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var seconds) ? seconds : 1);
                    said = null;
                    break;
                case "show": said = null; break;
                case "airplane":
                    Plugin.Connectivity.CrossConnectivity.Current.AirplaneMode = words.Length > 1 && words[1] == "on";
                    said = "airplane mode " + (Plugin.Connectivity.CrossConnectivity.Current.AirplaneMode ? "on" : "off");
                    break;
                default: return "commands: tap N, type N TEXT, scroll N, drag N VALUE, back, pause, resume, wait SECONDS, show, airplane on|off, push TITLE|TEXT|key=value|..., quit\n";
            }
            if (words[0] != "wait" && words[0] != "show")
                Settle();
            return (said == null ? "" : said + "\n") + Show();
        }

        public string Tap(int number)
        {
            var element = Find(number);
            if (element == null)
                return "no element " + number;
            if (element.Tap == null)
                return "nothing happens";
            if (element.Element is VisualElement visual && !visual.IsEnabled)
                return "nothing happens (disabled)";
            element.Tap();
            return null;
        }

        public string Type(int number, string text)
        {
            var element = Find(number);
            if (element?.Type == null)
                return "no text field " + number;
            element.Type(text);
            return null;
        }

        /// <summary>A finger scrolls the native list holding the element to its end.</summary>
        public string Scroll(int number)
        {
            var view = Find(number)?.Native;
            while (view != null && !(view is Android.Support.V7.Widget.RecyclerView))
                view = view.Parent as AView;
            if (!(view is Android.Support.V7.Widget.RecyclerView list))
                return "nothing to scroll";
            list.SmoothScrollToPosition(list.ChildCount - 1);
            return null;
        }

        /// <summary>A finger drags the element (a native arc) to the value.</summary>
        public string Drag(int number, int? value)
        {
            if (!(Find(number)?.Native is SeekArc.Droid.SeekArc arc))
                return "nothing to drag";
            if (value == null)
                return "to which value?";
            arc.DragTo(value.Value);
            return null;
        }

        /// <summary>A push message (title|text|key=value|...) as the push service hands it to the app.</summary>
        public string Push(string message)
        {
            var parts = message.Split('|');
            Microsoft.AppCenter.Push.Push.Deliver(parts[0], parts.Length > 1 ? parts[1] : "",
                parts.Skip(2).Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : ""));
            return "push message delivered";
        }

        /// <summary>The back key, pressed and released.</summary>
        public string Back()
        {
            if (!Running())
                return "the app is not in front";
            if (Thread.Dialogs.Count > 0)
            {
                Thread.Dialogs[Thread.Dialogs.Count - 1].Cancel();
                return null;
            }
            var down = new KeyEvent(KeyEventActions.Down, Keycode.Back);
            Activity.DispatchKeyEvent(down);
            Activity.DispatchKeyEvent(down.Up());
            return Closed() ? "the app has closed (home screen); resume opens it again" : null;
        }

        /// <summary>
        /// An activity that has finished leaves the screen to the home screen: one home press for
        /// it (a home chooser then waits for the user).
        /// </summary>
        bool Closed()
        {
            if (!Running() || !Thread.Front.IsFinishing || Thread.Front == homePressedFor)
                return false;
            homePressedFor = Thread.Front;
            Thread.PressHome();
            return !Running();
        }

        /// <summary>The home key: the home screen comes to the front (the app, if it is the home app).</summary>
        public string Pause()
        {
            if (!Running())
                return "the app is not in front";
            Thread.PressHome();
            return Running() ? "the app is the home screen" : "the app is in the background";
        }

        /// <summary>Back to the app from the recent apps (or, once it has closed, from its icon).</summary>
        public string Resume()
        {
            if (!Thread.IsAlive)
                return "the app's process has ended";
            if (Running())
                return "the app is already in front";
            if (Activity == null)
                StartFromLauncher();
            else
                Thread.BringToFront(Activity);
            return null;
        }

        bool Running() => Thread.IsAlive && Thread.Front != null;

        Shown Find(int number) => number >= 1 && number <= shown.Count ? shown[number - 1] : null;

        /// <summary>
        /// The screen as text, numbering its elements anew (the numbers the commands then use).
        /// </summary>
        public string Show()
        {
            shown = new List<Shown>();
            var text = new StringBuilder();
            if (!Thread.IsAlive)
                return "(the app's process has ended)\n";
            if (Closed() || !Running())
                return "(home screen: the app is not in front)\n";
            var application = Application.Current;
            var pages = Showing(application);
            if (pages.Count == 0)
                text.AppendLine("== (no page)");
            else
            {
                text.AppendLine("== " + string.Join(" > ", pages.Select(p => p.GetType().Name + (string.IsNullOrEmpty(p.Title) ? "" : " \"" + p.Title + "\""))));
                Walk(pages[pages.Count - 1], text, "  ", false);
            }
            foreach (var dialog in Thread.Dialogs.OfType<AlertDialog>())
            {
                text.AppendLine("-- dialog: " + dialog.Title);
                if (!string.IsNullOrEmpty(dialog.Message))
                    text.AppendLine("   " + dialog.Message);
                for (var i = 0; i < dialog.Items.Count; i++)
                {
                    var which = i;
                    Add(text, "   ", "item", dialog.Items[i] + (dialog.CheckedItem == i ? "  (checked)" : ""), null, () => dialog.ClickItem(which));
                }
                foreach (var which in new[] { DialogButtonType.Negative, DialogButtonType.Positive })
                {
                    var button = dialog.GetButton((int)which);
                    if (button != null)
                        Add(text, "   ", "button", "[" + button.Text + "]", null, () => button.PerformClick());
                }
            }
            for (; startedActivitiesShown < Thread.StartedActivities.Count; startedActivitiesShown++)
                text.AppendLine("-> the app opened: " + Thread.StartedActivities[startedActivitiesShown]);
            return text.ToString();
        }

        /// <summary>
        /// The first element of this type (by its name) on the page on top: what a native renderer
        /// draws and acts on, for the parts the device follows through the code.
        /// </summary>
        public Element OnScreen(string typeName)
        {
            var pages = Showing(Application.Current);
            return pages.Count == 0 ? null : ((IElementController)pages[pages.Count - 1]).Descendants().FirstOrDefault(e => e.GetType().Name == typeName);
        }

        /// <summary>The view model of the page on top.</summary>
        public object PageModel
        {
            get
            {
                var pages = Showing(Application.Current);
                return pages.Count == 0 ? null : pages[pages.Count - 1].BindingContext;
            }
        }

        static List<Page> Showing(Application application)
        {
            var pages = new List<Page>();
            var modals = application?.MainPage?.Navigation.ModalStack;
            var page = modals != null && modals.Count > 0 ? modals[modals.Count - 1] : application?.MainPage;
            while (page != null)
            {
                pages.Add(page);
                page = page is FlyoutPage flyout ? flyout.Detail : (page as IPageContainer<Page>)?.CurrentPage;
            }
            return pages;
        }

        void Walk(Element element, StringBuilder text, string indent, bool inItem)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is VisualElement drawn && Platform.GetRenderer(drawn) is IVisualElementRenderer renderer)
            {
                text.AppendLine(indent + "[" + element.GetType().Name + "]");
                WalkNative(renderer.View, text, indent + "  ");
                return;
            }
            switch (element)
            {
                case Label label:
                    var words = label.Text ?? label.FormattedText?.ToString();
                    if (!string.IsNullOrWhiteSpace(words))
                        Add(text, indent, "label", words.Replace("\n", " / "), label, TapOf(label));
                    return;
                case Button button:
                    Add(text, indent, "button", "[" + (button.Text ?? Source(button.ImageSource)) + "]", button, () => button.SendClicked());
                    return;
                case Xamarin.Forms.ImageButton imageButton:
                    Add(text, indent, "button", "[" + Source(imageButton.Source) + "]", imageButton, () => imageButton.SendClicked());
                    return;
                case Entry entry:
                    Add(text, indent, "entry", Field(entry.Text, entry.Placeholder, entry.IsPassword), entry, TapOf(entry), value => Type(entry, value, () => entry.SendCompleted()));
                    return;
                case Editor editor:
                    Add(text, indent, "editor", Field(editor.Text, editor.Placeholder, false), editor, TapOf(editor), value => Type(editor, value, () => editor.SendCompleted()));
                    return;
                case Switch toggle:
                    Add(text, indent, "switch", toggle.IsToggled ? "on" : "off", toggle, () => toggle.IsToggled = !toggle.IsToggled);
                    return;
                case CheckBox check:
                    Add(text, indent, "checkbox", check.IsChecked ? "checked" : "unchecked", check, () => check.IsChecked = !check.IsChecked);
                    return;
                case Image image:
                    var source = Source(image.Source);
                    if (source != null)
                        Add(text, indent, "image", source, image, TapOf(image));
                    return;
                case WebView web:
                    Add(text, indent, "web page", (web.Source as UrlWebViewSource)?.Url ?? "(html)", web, null);
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        text.AppendLine(indent + "   (busy)");
                    return;
            }
            if (!inItem && ItemsOf(element, out var items, out var template))
            {
                WalkItems(element, items, template, text, indent);
                return;
            }
            var children = ((IElementController)element).LogicalChildren;
            if (element is ContentView && element.GetType().Namespace != typeof(ContentView).Namespace && children.OfType<VisualElement>().Any(c => c.IsVisible))
            {
                text.AppendLine(indent + "[" + element.GetType().Name + "]");
                indent += "  ";
            }
            foreach (var child in children)
                Walk(child, text, indent, inItem);
        }

        /// <summary>
        /// The native views a renderer made, as a UI dump gives them: each that shows something
        /// (its id's name, its text, picture or progress) or takes a tap (a click listener), and
        /// a list's or a pager's children as its items.
        /// </summary>
        void WalkNative(AView view, StringBuilder text, string indent)
        {
            if (view.Visibility != ViewStates.Visible)
                return;
            var id = view.Id == 0 ? null : view.Context.Resources.GetResourceEntryName(view.Id);
            var said = view is SeekArc.Droid.SeekArc arc ? arc.Progress + " of " + arc.Max
                : view is Android.Widget.TextView label ? label.Text : (view as Android.Widget.ImageView)?.Picture;
            var kind = view is SeekArc.Droid.SeekArc ? "arc" : view is Android.Widget.Button ? "button" : view is Android.Widget.TextView ? "text"
                : view is Android.Widget.ImageView ? "image" : "view";
            if (!string.IsNullOrEmpty(said) || view.HasOnClickListeners || kind == "arc")
                Add(text, indent, kind, string.Join(" ", new[] { id == null ? null : "#" + id, said }.Where(w => !string.IsNullOrEmpty(w))), null, view.HasOnClickListeners ? () => view.PerformClick() : (Action)null, native: view);
            if (!(view is ViewGroup group))
                return;
            var items = group is Android.Support.V7.Widget.RecyclerView || group is Android.Support.V4.View.ViewPager;
            for (var i = 0; i < group.ChildCount; i++)
            {
                if (items)
                    text.AppendLine(indent + "   item " + (i + 1));
                WalkNative(group.GetChildAt(i), text, indent + (items ? "  " : ""));
            }
        }

        static bool ItemsOf(Element element, out IEnumerable items, out DataTemplate template)
        {
            var type = element.GetType();
            items = type.GetProperty("ItemsSource")?.GetValue(element) as IEnumerable;
            template = type.GetProperty("ItemTemplate")?.GetValue(element) as DataTemplate;
            return items != null;
        }

        /// <summary>
        /// Each item shown as its template builds it with the item as binding context: one numbered
        /// line with the item's texts, then the buttons and fields inside it. An item a native
        /// renderer draws (no template, or one that shows nothing) is told by its binding context.
        /// </summary>
        void WalkItems(Element control, IEnumerable items, DataTemplate template, StringBuilder text, string indent)
        {
            var views = itemViews.GetOrCreateValue(control);
            var index = 0;
            foreach (var item in items.Cast<object>().ToList())
            {
                if (template == null)
                {
                    Add(text, indent, "item", Told(item), null, null);
                    continue;
                }
                if (!views.TryGetValue(item, out var view))
                    views[item] = view = Build(control, item, template);
                var words = new List<string>();
                Summary(view, words);
                Add(text, indent, "item", words.Count > 0 ? string.Join(" | ", words) : Told(item), view, ItemTap(control, item, index++, view));
                WalkInner(view, text, indent + "    ");
            }
        }

        /// <summary>An item's title (or name), else its ids, from its own text properties.</summary>
        static string Told(object item)
        {
            var texts = item.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0)
                .Select(p => (p.Name, Value: p.GetValue(item) as string)).Where(p => !string.IsNullOrEmpty(p.Value)).ToList();
            var title = texts.FirstOrDefault(p => p.Name == "Title" || p.Name == "Name").Value;
            var ids = texts.Where(p => p.Name.EndsWith("ID")).Select(p => p.Name + " " + p.Value).ToList();
            return title ?? (ids.Count > 0 ? string.Join(", ", ids) : item.ToString());
        }

        /// <summary>The texts and images an item shows.</summary>
        static void Summary(Element element, List<string> words)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            var said = element is Label label ? label.Text ?? label.FormattedText?.ToString() : element is Image image ? Source(image.Source)
                : element is TextCell cell ? cell.Text + (string.IsNullOrEmpty(cell.Detail) ? "" : " / " + cell.Detail) : null;
            if (!string.IsNullOrWhiteSpace(said))
                words.Add(said.Replace("\n", " / "));
            foreach (var child in ((IElementController)element).LogicalChildren)
                Summary(child, words);
        }

        void WalkInner(Element element, StringBuilder text, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is Button || element is Xamarin.Forms.ImageButton || element is Entry || element is Editor || element is Switch || element is CheckBox)
            {
                Walk(element, text, indent, true);
                return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                WalkInner(child, text, indent);
        }

        /// <summary>A view cell's view, another cell, or the view the template makes.</summary>
        static Element Build(Element control, object item, DataTemplate template)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, control);
            var content = (Element)template.CreateContent();
            content.BindingContext = item;
            content.Parent = control;
            return content is ViewCell cell && cell.View != null ? cell.View : content;
        }

        /// <summary>
        /// A tap on an item: a list view's row tap; a collection view's selection; else the item's
        /// own tap gesture, or the control's selected item.
        /// </summary>
        static Action ItemTap(Element control, object item, int index, Element view)
        {
            switch (control)
            {
                case ListView list:
                    return () => list.NotifyRowTapped(index, view as Cell ?? view.Parent as Cell);
                case SelectableItemsView collection:
                    return () => collection.SelectedItem = item;
            }
            var tapped = new[] { view }.Concat(((IElementController)view).Descendants()).OfType<View>().FirstOrDefault(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            if (tapped != null)
                return () => tapped.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(tapped);
            var selected = control.GetType().GetProperty("SelectedItem");
            if (selected != null && selected.CanWrite)
                return () => selected.SetValue(control, item);
            return null;
        }

        /// <summary>The nearest tap gesture, on the element or on the views holding it.</summary>
        static Action TapOf(Element element)
        {
            for (var e = element; e != null && !(e is Page); e = e.Parent)
                if (e is View view)
                {
                    var gesture = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                    if (gesture != null)
                        return () => gesture.SendTapped(view);
                }
            return null;
        }

        void Type(InputView field, string value, Action completed)
        {
            Focus(field);
            field.Text = value;
            completed();
        }

        /// <summary>The field takes the focus from the one holding it, as a touch gives it.</summary>
        static void Focus(VisualElement element)
        {
            var key = (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (element.IsFocused)
                return;
            var page = element.Parent;
            while (page != null && !(page is Page))
                page = page.Parent;
            if (page != null)
                foreach (var focused in ((IElementController)page).Descendants().OfType<VisualElement>().Where(v => v.IsFocused).ToList())
                    ((IElementController)focused).SetValueFromRenderer(key, false);
            ((IElementController)element).SetValueFromRenderer(key, true);
        }

        void Add(StringBuilder text, string indent, string kind, string words, Element element, Action tap, Action<string> type = null, AView native = null)
        {
            var mark = tap != null && type == null && (native != null || kind != "button" && kind != "switch" && kind != "checkbox") ? "  (tap)" : "";
            if (element is VisualElement visual && !visual.IsEnabled)
                mark = "  (disabled)";
            if ((element != null || native != null) && Thread.Dialogs.Count > 0)
            {
                // A dialog on top takes the touches: what is under it is shown without numbers.
                text.AppendLine(indent + " . " + kind + ": " + words);
                return;
            }
            shown.Add(new Shown(shown.Count + 1, kind, words, element, tap, type) { Native = native });
            text.AppendLine(indent + (shown.Count).ToString().PadLeft(2) + " " + kind + ": " + words + mark);
        }

        static string Field(string value, string placeholder, bool password)
            => "\"" + (password && !string.IsNullOrEmpty(value) ? new string('*', value.Length) : value ?? "") + "\"" + (string.IsNullOrEmpty(placeholder) ? "" : " (" + placeholder + ")");

        static string Source(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                case null: return null;
                default: return source.GetType().Name;
            }
        }

        /// <summary>The device goes off: the app's process ends.</summary>
        public void Dispose()
        {
            Looper.MainLooper?.Quit();
            Console.SetOut(console);
            logcat?.Dispose();
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("TMPDIR", tmp);
            SynchronizationContext.SetSynchronizationContext(context);
        }

        public sealed class Shown
        {
            public Shown(int number, string kind, string words, Element element, Action tap, Action<string> type)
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
            public Element Element { get; }
            public Action Tap { get; }
            public Action<string> Type { get; }
            /// <summary>The native view, for one a renderer made.</summary>
            public AView Native { get; init; }
        }
    }
}
