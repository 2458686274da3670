// Stands in for Xamarin.Forms' Android renderers: the host's main loop and a text renderer. After each
// command read from standard input it prints the page on screen (title, toolbar, labels, entries,
// buttons, switches, sliders, pickers, list items, an open alert / action sheet / prompt). Commands:
// show, tap <text>, type <field> <text>, enter <field>, pick <field> <item>, answer <button or text>,
// back, menu, refresh, more, swipe <left|right>, sleep (the app to the background), resume (back from it, or
// to the background and back), notification <key=value ...>, wait <seconds>, quit. End of input quits.
// "<text> #2" is the second of several matches.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Input;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class TextHost
    {
        static readonly BlockingCollection<(Action action, bool work)> queue = new BlockingCollection<(Action, bool)>();
        static Thread mainThread;
        static int pendingWork, httpInFlight;
        static long lastWork;
        static volatile bool closing, away;
        static long closedAt;
        static global::Android.App.Activity activity;
        static Application app;
        static List<Page> shownPages = new List<Page>();
        static readonly List<object> dialogs = new List<object>();
        static readonly List<(string[] keys, Element element, Action tap)> targets = new List<(string[], Element, Action)>();
        static readonly Dictionary<object, string> names = new Dictionary<object, string>();
        static readonly ConditionalWeakTable<object, View> itemViews = new ConditionalWeakTable<object, View>(), groupViews = new ConditionalWeakTable<object, View>();

        public static bool IsMainThread => Thread.CurrentThread == mainThread;

        public static void Post(Action action, bool work = true)
        {
            if (work)
                Interlocked.Increment(ref pendingWork);
            queue.Add((action, work));
        }

        public static void Quit() => Post(Close);

        // Android finishes the activity: paused, stopped (the app sleeps) and destroyed.
        static void Close()
        {
            if (closing)
                return;
            closing = true;
            closedAt = Environment.TickCount64;
            activity.Close();
        }

        class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => TextHost.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread) d(state); else RunOnMain(() => d(state));
            }
            public override SynchronizationContext CreateCopy() => this;
        }

        static void RunOnMain(Action action)
        {
            using (var done = new ManualResetEventSlim())
            {
                Post(() => { try { action(); } finally { done.Set(); } });
                done.Wait();
            }
        }

        public static void Run(global::Android.App.Activity main, global::Android.OS.Bundle savedInstanceState)
        {
            activity = main;
            // The app's own folder, as Android gives each app one: MyDocuments has no folder on this
            // host, so the app's files (its database, pictures) go to the folder it runs in.
            var data = Environment.GetEnvironmentVariable("PRILAZA_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PrilaZa");
            Directory.CreateDirectory(data);
            Directory.SetCurrentDirectory(data);
            mainThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new LoopContext());
            CountHttpRequests();
            Post(() => activity.Launch(savedInstanceState));
            new Thread(ReadCommands) { IsBackground = true }.Start();
            while (!closing || queue.Count > 0 && Environment.TickCount64 - closedAt < 1000)
            {
                if (!queue.TryTake(out var item, 100))
                    continue;
                try { item.action(); }
                catch (Exception ex) { Console.WriteLine("[error] " + ex); }
                finally
                {
                    if (item.work)
                    {
                        Interlocked.Decrement(ref pendingWork);
                        lastWork = Environment.TickCount64;
                    }
                }
                if (app != null)
                    UpdateAppearing();
                if (activity.IsFinishing)
                    Close();
            }
            Environment.Exit(0);
        }

        // Counts the HTTP requests under way, so that a command's output waits for their answers.
        static void CountHttpRequests()
        {
            DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(l =>
            {
                if (l.Name == "HttpHandlerDiagnosticListener")
                    l.Subscribe(new Observer<KeyValuePair<string, object>>(e =>
                    {
                        if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref httpInFlight);
                        if (e.Key == "System.Net.Http.HttpRequestOut.Stop") { Interlocked.Decrement(ref httpInFlight); lastWork = Environment.TickCount64; }
                    }), (name, a, b) => true);
            }));
        }

        class Observer<T> : IObserver<T>
        {
            readonly Action<T> next;
            public Observer(Action<T> next) { this.next = next; }
            public void OnCompleted() { }
            public void OnError(Exception error) { }
            public void OnNext(T value) => next(value);
        }

        // Waits until the main loop has had no work for a while and no request is under way.
        static void Settle(int quietMs = 400, int maxMs = 20000)
        {
            var start = Environment.TickCount64;
            while (Environment.TickCount64 - start < maxMs && !closing)
            {
                Thread.Sleep(50);
                if (pendingWork == 0 && httpInFlight <= 0 && Environment.TickCount64 - lastWork >= quietMs)
                    return;
            }
        }

        static void ReadCommands()
        {
            Settle();
            RunOnMain(() => Console.Write(Render()));
            string line;
            while (!closing && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line);
                var verb = line.Split(' ')[0].ToLowerInvariant();
                var rest = line.Substring(verb.Length).Trim();
                if (verb == "quit")
                    break;
                if (verb == "wait")
                    Thread.Sleep((int)(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture) * 1000));
                else if (verb != "show")
                    RunOnMain(() => Console.Write(Command(verb, rest)));
                Settle();
                if (!closing)
                    RunOnMain(() => Console.Write(Render()));
            }
            Post(Close);
        }

        internal static void Attach(Application application)
        {
            app = application;
            // Alerts, action sheets and prompts are kept in dialogs until an answer or back
            // command sets their result, unlike Xamarin.Forms on Android, which shows each one as
            // an AlertDialog; while one is open, every other command is refused.
            MessagingCenter.Subscribe<Page, AlertArguments>(app, Page.AlertSignalName, (p, a) => dialogs.Add(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(app, Page.ActionSheetSignalName, (p, a) => dialogs.Add(a));
            MessagingCenter.Subscribe<Page, PromptArguments>(app, Page.PromptSignalName, (p, a) => dialogs.Add(a));
        }

        static Page RootOnScreen()
        {
            var modals = app?.NavigationProxy.ModalStack;
            return modals?.Count > 0 ? modals[modals.Count - 1] : app?.MainPage;
        }

        // The pages on screen, outermost first: a flyout page shows its flyout and its detail.
        static List<Page> PagesOnScreen()
        {
            var pages = new List<Page>();
            for (var page = RootOnScreen(); page != null;)
            {
                pages.Add(page);
                if (page is FlyoutPage flyout)
                {
                    pages.Add(flyout.Flyout);
                    page = flyout.Detail;
                }
                else
                    page = (page as IPageContainer<Page>)?.CurrentPage;
            }
            return pages;
        }

        // As the renderers do when their page is attached to or detached from the window.
        static void UpdateAppearing()
        {
            // This runs after every action of the main loop, not only when a renderer attaches or
            // detaches a page. Page.SendAppearing returns at once for a page that has already
            // appeared, so the repeated calls still raise Appearing once per showing.
            var now = PagesOnScreen();
            foreach (var page in shownPages.Where(p => !now.Contains(p)).Reverse())
                page.SendDisappearing();
            shownPages = now;
            foreach (var page in app.NavigationProxy.ModalStack.Append(app.MainPage).Where(p => p != null))
                page.IsPlatformEnabled = true;
            foreach (var page in now)
            {
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
        }

        // Back closes an open flyout (Android's drawer), else goes to the page on top.
        internal static bool SendBackButtonPressed()
        {
            if (PagesOnScreen().OfType<FlyoutPage>().LastOrDefault() is FlyoutPage flyout && flyout.IsPresented)
                return !(flyout.IsPresented = false);
            return RootOnScreen()?.SendBackButtonPressed() ?? false;
        }

        static string Command(string verb, string rest)
        {
            if (dialogs.Count > 0 && verb != "answer" && verb != "back")
                return "(a dialog is open: answer it)\n";
            switch (verb)
            {
                case "tap":
                    var target = Find(rest, t => t.tap != null);
                    if (target.tap == null)
                        return $"(nothing to tap: {rest})\n";
                    target.tap();
                    return "";
                case "type":
                    var (field, text) = SplitField(rest);
                    switch (Find(field, t => t.element is InputView || t.element is Slider).element)
                    {
                        // Sets the whole text in one step with no Focused or Unfocused event,
                        // unlike typing on Android, which focuses the field first and changes the
                        // text a key at a time.
                        case Entry entry: entry.Text = text; return "";
                        case Editor editor: editor.Text = text; return "";
                        case SearchBar search: search.Text = text; return "";
                        case Slider slider: slider.Value = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture); return "";
                    }
                    return $"(no field: {field})\n";
                case "enter":
                    switch (Find(rest, t => t.element is InputView).element)
                    {
                        case Entry entry: entry.SendCompleted(); return "";
                        case Editor editor: editor.SendCompleted(); return "";
                        case SearchBar search: search.OnSearchButtonPressed(); return "";
                    }
                    return $"(no field: {rest})\n";
                case "pick":
                    var (name, item) = SplitField(rest);
                    if (!(Find(name, t => t.element is Picker).element is Picker picker))
                        return $"(no picker: {name})\n";
                    var index = picker.Items.ToList().FindIndex(i => string.Equals(i, item, StringComparison.OrdinalIgnoreCase));
                    if (index < 0)
                        return $"(no item {item} in {name})\n";
                    picker.SelectedIndex = index;
                    return "";
                case "answer":
                    return Answer(rest, false);
                case "back":
                    if (dialogs.Count > 0)
                        return Answer(null, true);
                    activity.OnBackPressed();
                    return "";
                case "resume":
                    if (!away)
                        activity.Leave();
                    activity.Return();
                    away = false;
                    return "";
                case "menu":
                    var flyoutPage = PagesOnScreen().OfType<FlyoutPage>().LastOrDefault();
                    if (flyoutPage == null)
                        return "(no menu on this page)\n";
                    flyoutPage.IsPresented = true;
                    return "";
                case "refresh":
                    foreach (var e in Descendants(Shown()))
                    {
                        if (e is RefreshView rv && rv.IsEnabled) { rv.IsRefreshing = true; return ""; }
                        if (e is ListView lv && lv.IsPullToRefreshEnabled) { lv.BeginRefresh(); return ""; }
                    }
                    return "(nothing to refresh)\n";
                case "more":
                    var more = Descendants(Shown()).OfType<ItemsView>().FirstOrDefault(v => v.IsVisible && v.RemainingItemsThreshold >= 0);
                    // In this stub, rows raise ItemAppearing only through this command, and only
                    // for the last row, unlike Xamarin.Forms' ListView, which raises it for each
                    // row as it comes on screen.
                    if (more == null && Descendants(Shown()).OfType<ListView>().FirstOrDefault(v => v.IsVisible) is ListView scrolled)
                    {
                        // A ListView scrolled to its end shows its last row.
                        var rows = ((ITemplatedItemsView<Cell>)scrolled).TemplatedItems;
                        var last = !scrolled.IsGroupingEnabled ? rows.LastOrDefault() : rows.Count > 0 ? rows.GetGroup(rows.Count - 1).LastOrDefault() : null;
                        if (last != null) { scrolled.SendCellAppearing(last); return ""; }
                    }
                    if (more == null)
                        return "(no list loads more)\n";
                    // Sent whatever the threshold's value and however many items are shown, unlike
                    // Android's CollectionView, which sends it only when scrolling brings the last
                    // items within RemainingItemsThreshold.
                    more.SendRemainingItemsThresholdReached();
                    return "";
                case "swipe":
                    var carousel = Descendants(Shown()).FirstOrDefault(e => Property(e, "Position")?.PropertyType == typeof(int) && ItemsOf(e) != null
                        && !(Property(e, "IsSwipeEnabled")?.GetValue(e) is false));
                    if (carousel == null)
                        return "(nothing to swipe)\n";
                    var position = Property(carousel, "Position");
                    var count = ItemsOf(carousel).Cast<object>().Count();
                    position.SetValue(carousel, Math.Max(0, Math.Min(count - 1, (int)position.GetValue(carousel) + (rest == "left" ? 1 : -1))));
                    return "";
                case "sleep":
                    activity.Leave();
                    away = true;
                    return "";
                case "notification":
                    activity.NewIntent(Extras(rest));
                    return "";
                default:
                    return "(commands: show, tap <text>, type <field> <text>, enter <field>, pick <field> <item>, answer <button or text>, back, menu, refresh, more, swipe <left|right>, sleep, resume, notification <key=value ...>, wait <seconds>, quit)\n";
            }
        }

        // A tapped notification's extras from key=value words; a word without "=" goes on with the value before it.
        static global::Android.Content.Intent Extras(string words)
        {
            var intent = new global::Android.Content.Intent();
            string key = null;
            foreach (var word in words.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                if (word.IndexOf('=') > 0)
                    intent.PutExtra(key = word.Substring(0, word.IndexOf('=')), word.Substring(word.IndexOf('=') + 1));
                else if (key != null)
                    intent.PutExtra(key, intent.Extras.GetString(key) + " " + word);
            return intent;
        }

        static (string, string) SplitField(string rest)
        {
            if (rest.StartsWith("\""))
            {
                var end = rest.IndexOf('"', 1);
                if (end > 0)
                    return (rest.Substring(1, end - 1), rest.Substring(end + 1).Trim());
            }
            var space = rest.IndexOf(' ');
            return space < 0 ? (rest, "") : (rest.Substring(0, space), rest.Substring(space + 1));
        }

        // The element whose text, x:Name or AutomationId is the given text: an exact match first, then a part.
        // "text #n" takes the n-th of several matches.
        static (string[] keys, Element element, Action tap) Find(string text, Func<(string[] keys, Element element, Action tap), bool> usable)
        {
            Render();
            var nth = 1;
            var hash = text.LastIndexOf(" #", StringComparison.Ordinal);
            if (hash > 0 && int.TryParse(text.Substring(hash + 2), out nth))
                text = text.Substring(0, hash);
            var found = targets.Where(usable).ToList();
            var exact = found.Where(t => t.keys.Any(k => string.Equals(k, text, StringComparison.OrdinalIgnoreCase))).ToList();
            var matches = exact.Count > 0 ? exact : found.Where(t => t.keys.Any(k => k.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            return matches.ElementAtOrDefault(Math.Max(1, nth) - 1);
        }

        static string Answer(string text, bool back)
        {
            if (dialogs.Count == 0)
                return "(no dialog is open)\n";
            var dialog = dialogs[dialogs.Count - 1];
            bool Is(string button) => button != null && string.Equals(button.Trim(), text?.Trim('"').Trim(), StringComparison.OrdinalIgnoreCase);
            switch (dialog)
            {
                case AlertArguments alert:
                    if (!back && !Is(alert.Accept) && !Is(alert.Cancel))
                        return "(answer one of the buttons)\n";
                    dialogs.Remove(dialog);
                    alert.SetResult(!back && Is(alert.Accept));
                    break;
                case ActionSheetArguments sheet:
                    var choice = back ? sheet.Cancel : new[] { sheet.Cancel, sheet.Destruction }.Concat(sheet.Buttons).FirstOrDefault(Is);
                    if (!back && choice == null)
                        return "(answer one of the choices)\n";
                    dialogs.Remove(dialog);
                    sheet.SetResult(choice);
                    break;
                case PromptArguments prompt:
                    dialogs.Remove(dialog);
                    prompt.SetResult(back || Is(prompt.Cancel) ? null : Is(prompt.Accept) ? prompt.InitialValue ?? "" : prompt.MaxLength >= 0 && text.Length > prompt.MaxLength ? text.Substring(0, prompt.MaxLength) : text);
                    break;
            }
            return "";
        }

        static Page Shown()
        {
            var pages = PagesOnScreen();
            var flyout = pages.OfType<FlyoutPage>().LastOrDefault();
            return flyout != null && flyout.IsPresented ? flyout.Flyout : pages.LastOrDefault();
        }

        static IEnumerable<Element> Descendants(Element element)
        {
            if (element == null || element is VisualElement v && !v.IsVisible)
                yield break;
            yield return element;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                foreach (var e in Descendants(child))
                    yield return e;
        }

        static string Render()
        {
            targets.Clear();
            names.Clear();
            var sb = new StringBuilder();
            var page = Shown();
            if (page == null)
                return "(no page)\n";
            var pages = PagesOnScreen();
            var nav = pages.OfType<NavigationPage>().LastOrDefault();
            sb.AppendLine($"==== {Title(page)} ====");
            if (nav != null && nav.Navigation.NavigationStack.Count > 1 && page == pages.Last())
                sb.AppendLine("(back: to " + Title(nav.Navigation.NavigationStack[nav.Navigation.NavigationStack.Count - 2]) + ")");
            if (pages.OfType<FlyoutPage>().Any() && page == pages.Last())
                sb.AppendLine("(menu)");
            pages.ForEach(LearnNames);
            var toolbar = pages.Where(p => p == page || p is NavigationPage || p is FlyoutPage || p is TabbedPage).SelectMany(p => p.ToolbarItems).ToList();
            if (toolbar.Count > 0)
                sb.AppendLine("toolbar: " + string.Join("  ", toolbar.Select(t => new[] { t.Text, Name(t), (t.IconImageSource as FileImageSource)?.File, "toolbar item" }.First(x => !string.IsNullOrEmpty(x)))
                    .Select((text, i) => Target($"[{text}]", toolbar[i], ((IMenuItemController)toolbar[i]).Activate, text))));
            if (page.IsBusy)
                sb.AppendLine("(busy)");
            var lines = new List<string>();
            if (pages.OfType<TabbedPage>().LastOrDefault() is TabbedPage tabs)
                lines.Add("tabs: " + string.Join("  ", tabs.Children.Select(c => Target(c == tabs.CurrentPage ? $"[*{c.Title}]" : $"[{c.Title}]", c, () => tabs.CurrentPage = c, c.Title))));
            RenderElement(page, lines, null);
            foreach (var line in lines)
                sb.AppendLine(line);
            if (dialogs.Count > 0)
                sb.Append(RenderDialog(dialogs[dialogs.Count - 1]));
            return sb.ToString();
        }

        // An image by its file, or a font icon by its glyph's code points ("icon E55F").
        static string Icon(ImageSource source) => source is FontImageSource f && !string.IsNullOrEmpty(f.Glyph)
            ? "icon " + string.Join(" ", f.Glyph.Select(ch => ((int)ch).ToString("X4"))) : (source as FileImageSource)?.File;

        static string Title(Page page) => string.IsNullOrWhiteSpace(page.Title) ? page.GetType().Name : page.Title;

        static string RenderDialog(object dialog)
        {
            switch (dialog)
            {
                case AlertArguments a:
                    return $"+-- alert: {a.Title}\n| {a.Message?.Replace("\n", "\n| ")}\n+-- answer:" + string.Concat(new[] { a.Accept, a.Cancel }.Where(b => !string.IsNullOrEmpty(b)).Select(b => $" [{b}]")) + "\n";
                case ActionSheetArguments s:
                    return $"+-- choose: {s.Title}\n" + string.Concat(s.Buttons.Concat(new[] { s.Destruction, s.Cancel }).Where(b => b != null).Select(b => $"| [{b}]\n")) + "+-- answer one of them\n";
                case PromptArguments p:
                    return $"+-- prompt: {p.Title}\n| {p.Message?.Replace("\n", "\n| ")}\n| ({p.Placeholder}) {p.InitialValue}\n+-- answer <text>, or [{p.Cancel}]\n";
            }
            return "";
        }

        // Records what a command can find and returns the text shown for it.
        static string Target(string shown, Element element, Action tap, params string[] keys)
        {
            targets.Add((keys.Concat(new[] { element == null ? null : Name(element), element?.AutomationId }).Where(k => !string.IsNullOrEmpty(k)).ToArray(), element, tap));
            return shown;
        }

        static void LearnNames(Element element)
        {
            if (element is BindableObject b && NameScope.GetNameScope(b) is NameScope scope
                && typeof(NameScope).GetField("_values", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(scope) is Dictionary<object, string> values)
                foreach (var pair in values)
                    names[pair.Key] = pair.Value;
        }

        // What a tap on the element does: its own or its nearest container's button, gesture or command.
        static Action TapAction(Element element, Action itemTap)
        {
            for (var e = element; e != null && !(e is ItemsView) && !(e is ListView) && !(e is TableView) && !(e is Page); e = e.Parent)
            {
                if (e is VisualElement off && !off.IsEnabled) return null;
                if (e is Button button) return button.SendClicked;
                if (e is ImageButton imageButton) return imageButton.SendClicked;
                if (e is Switch sw) return () => sw.IsToggled = !sw.IsToggled;
                if (e is CheckBox box) return () => box.IsChecked = !box.IsChecked;
                if (e is RadioButton radio) return () => radio.IsChecked = true;
                // Only the first TapGestureRecognizer fires, whatever its NumberOfTapsRequired,
                // unlike Xamarin.Forms, which fires every tap recognizer whose tap count is met.
                if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
                    return () => tap.SendTapped(view);
                if (!(e is InputView) && !(e is RefreshView) && Property(e, "Command")?.GetValue(e) is ICommand own)
                    return () => own.Execute(Property(e, "CommandParameter")?.GetValue(e));
                if (e is Cell)
                    break;
            }
            return itemTap;
        }

        static PropertyInfo Property(object o, string name) => o.GetType().GetProperties().FirstOrDefault(p => p.Name == name);

        static IEnumerable ItemsOf(Element element) =>
            Property(element, "ItemTemplate") != null ? Property(element, "ItemsSource")?.GetValue(element) as IEnumerable : null;

        static void RenderElement(Element element, List<string> lines, Action itemTap)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return;
            LearnNames(element);
            var off = element is VisualElement v && !v.IsEnabled ? " (disabled)" : "";
            string Show(string text, params string[] keys)
            {
                var tap = TapAction(element, itemTap);
                return Target(tap != null && tap != itemTap && !(element is Button) ? $"<{text}>" : text, element, tap, keys.Append(text).ToArray()) + off;
            }
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    if (!string.IsNullOrWhiteSpace(text))
                        lines.Add(Show(Readable(text.Trim(), label)));
                    else if (label.GestureRecognizers.Count > 0)
                        lines.Add(Show(Name(label) ?? "tap area"));
                    return;
                case Button button:
                    lines.Add(Show($"[{Readable(button.Text, button)}]", Readable(button.Text, button)));
                    return;
                case ImageButton imageButton:
                    lines.Add(Show($"[{Name(imageButton) ?? Icon(imageButton.Source)}]"));
                    return;
                case Image image:
                    if (image.GestureRecognizers.Count > 0)
                        lines.Add(Show($"image {Name(image) ?? Icon(image.Source)}" + (Name(image) != null && image.Source is FileImageSource file ? " " + System.IO.Path.GetFileName(file.File) : "")));
                    else if (image.Source is UriImageSource picture)
                        lines.Add(Show($"image {picture.Uri}"));
                    return;
                case Entry entry:
                    lines.Add(Show($"{Name(entry) ?? entry.Placeholder}: \"{(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}\"" + (string.IsNullOrEmpty(entry.Placeholder) ? "" : $" ({entry.Placeholder})"), entry.Placeholder, Beside(entry)));
                    return;
                case Editor editor:
                    lines.Add(Show($"{Name(editor) ?? editor.Placeholder}: \"{editor.Text}\"", editor.Placeholder));
                    return;
                case SearchBar search:
                    lines.Add(Show($"search {Name(search) ?? search.Placeholder}: \"{search.Text}\"", search.Placeholder));
                    return;
                case Switch sw:
                    lines.Add(Show($"switch {Name(sw)}: {(sw.IsToggled ? "on" : "off")}"));
                    return;
                case CheckBox box:
                    lines.Add(Show($"[{(box.IsChecked ? "x" : " ")}] {Name(box)}"));
                    return;
                case RadioButton radio:
                    lines.Add(Show($"({(radio.IsChecked ? "*" : " ")}) {radio.Content}", radio.Content?.ToString()));
                    return;
                case Slider slider:
                    lines.Add(Show($"slider {Name(slider)}: {slider.Value}", Beside(slider)));
                    return;
                case Picker picker:
                    lines.Add(Show($"pick {Name(picker) ?? picker.Title}: {picker.SelectedItem ?? "-"}  ({string.Join(" | ", picker.Items)})", picker.Title));
                    return;
                case ActivityIndicator busy:
                    if (busy.IsRunning)
                        lines.Add("(loading...)");
                    return;
                case ProgressBar bar:
                    lines.Add($"progress {bar.Progress:P0}");
                    return;
                case ListView list:
                    RenderList(list, lines);
                    return;
                case ItemsView items:
                    RenderItems(items, ItemsOf(items), items.ItemTemplate, lines, item => (items as SelectableItemsView)?.SelectionMode == SelectionMode.None ? null : () => ((SelectableItemsView)items).SelectedItem = item, (items as CarouselView)?.Position);
                    return;
                case TableView table:
                    foreach (var section in table.Root)
                    {
                        if (!string.IsNullOrEmpty(section.Title))
                            lines.Add($"-- {section.Title}");
                        foreach (var cell in section)
                            RenderCell(cell, lines, () => ((ITableViewController)table).Model.RowSelected(cell));
                    }
                    return;
                case SwipeView swipe:
                    RenderElement(swipe.Content, lines, itemTap);
                    var swipeItems = new[] { swipe.LeftItems, swipe.RightItems, swipe.TopItems, swipe.BottomItems }.Where(s => s != null).SelectMany(s => s).OfType<SwipeItemView>().Where(s => s.IsVisible).ToList();
                    string SwipeText(SwipeItemView s)
                    {
                        var parts = new List<string>();
                        RenderElement(s.Content, parts, null);
                        return parts.Count > 0 ? string.Join(" ", parts) : Name(s) ?? "swipe";
                    }
                    if (swipeItems.Count > 0)
                        lines.Add("swipe: " + string.Join(" ", swipeItems.Select(s => Target($"[{SwipeText(s)}]", s, s.OnInvoked, SwipeText(s)))));
                    return;
                case Cell cell:
                    RenderCell(cell, lines, itemTap);
                    return;
            }
            var children = ((IElementController)element).LogicalChildren.ToList();
            if (ItemsOf(element) is IEnumerable source && Property(element, "ItemTemplate").GetValue(element) is DataTemplate template)
            {
                var position = Property(element, "Position")?.GetValue(element) as int?;
                if (position == null || children.Count == 0)
                {
                    RenderItems(element, source, template, lines, null, position);
                    return;
                }
                lines.Add($"(slide {position + 1} of {source.Cast<object>().Count()}: swipe left / right)");
                lines.Add(Item(children[0], itemTap));
                return;
            }
            var before = lines.Count;
            foreach (var child in children)
                RenderElement(child, lines, itemTap);
            if (lines.Count == before && (element is Layout || element is ContentView) && TapAction(element, null) != null)
                lines.Add(Show(Name(element) ?? element.GetType().Name));
        }

        // An icon font's glyph (private use area) is shown by the element's name.
        static string Readable(string text, Element element) =>
            text?.Length > 0 && text.All(c => c >= '\uE000' && c <= '\uF8FF') ? Name(element) ?? "icon" : text;

        static string Name(Element element) => names.TryGetValue(element, out var name) ? name : null;

        // The label just before a view in its layout, as a cell's title beside its field.
        static string Beside(View view) => view.Parent is Layout<View> layout && layout.Children.IndexOf(view) is int i && i > 0 && layout.Children[i - 1] is Label label ? label.Text : null;

        static void RenderCell(Cell cell, List<string> lines, Action tap)
        {
            LearnNames(cell);
            if (!cell.IsEnabled)
                tap = null;
            switch (cell)
            {
                case ViewCell viewCell:
                    lines.Add(Item(viewCell.View, tap));
                    return;
                case TextCell text:
                    lines.Add("- " + Target(string.Join(" | ", new[] { text.Text, text.Detail }.Where(s => !string.IsNullOrEmpty(s))), cell, tap, text.Text, text.Detail));
                    return;
            }
        }

        // One line for a list item: its text pieces joined by " | ".
        static string Item(Element view, Action tap)
        {
            var parts = new List<string>();
            RenderElement(view, parts, tap);
            if (parts.Count == 0)
                parts.Add(Target("<item>", view, tap));
            return "- " + string.Join(" | ", parts);
        }

        static void RenderList(ListView list, List<string> lines)
        {
            // Every row is printed, however long the list, unlike Xamarin.Forms' Android ListView,
            // which creates only the rows that fit on screen.
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsRefreshing)
                lines.Add("(refreshing...)");
            if (list.Header is View header)
                RenderElement(header, lines, null);
            if (list.IsGroupingEnabled)
                for (var g = 0; g < items.Count; g++)
                {
                    var group = items.GetGroup(g);
                    var head = new List<string>();
                    if (group.HeaderContent != null)
                        RenderCell(group.HeaderContent, head, null);
                    lines.Add("-- " + (head.Count > 0 ? head[0].TrimStart('-', ' ') : group.Name ?? (group.BindingContext == null ? null : Property(group.BindingContext, "Key")?.GetValue(group.BindingContext) ?? group.BindingContext)));
                    for (var i = 0; i < group.Count; i++)
                    {
                        var (gi, ii, cell) = (g, i, group[i]);
                        RenderCell(cell, lines, () => list.NotifyRowTapped(gi, ii, cell));
                    }
                }
            else
                for (var i = 0; i < items.Count; i++)
                {
                    var (ii, cell) = (i, items[i]);
                    RenderCell(cell, lines, () => list.NotifyRowTapped(ii, cell));
                }
            if (list.Footer is View footer)
                RenderElement(footer, lines, null);
        }

        // The view a template makes for an item, kept for the item as a list keeps its rows.
        static View ItemView(ConditionalWeakTable<object, View> views, Element owner, object item, DataTemplate template) => views.GetValue(item, it =>
        {
            // One view is made per item and kept for as long as the item lives, unlike Android's
            // CollectionView, which recycles a few views across items as they scroll; so a
            // DataTemplateSelector is asked only once for each item here.
            var chosen = template is DataTemplateSelector selector ? selector.SelectTemplate(it, owner) : template;
            var content = chosen.CreateContent();
            var made = content as View ?? (content as ViewCell)?.View ?? (content as ContentPage)?.Content;
            if (made != null)
            {
                ((BindableObject)content).BindingContext = made.BindingContext = it;
                ((Element)(content as Page) ?? made).Parent = owner;
            }
            return made;
        });

        static void RenderItems(Element owner, IEnumerable source, DataTemplate template, List<string> lines, Func<object, Action> select, int? position)
        {
            var all = source?.Cast<object>().ToList() ?? new List<object>();
            if (position != null)
            {
                lines.Add($"(slide {position + 1} of {all.Count}: swipe left / right)");
                all = all.Skip(position.Value).Take(1).ToList();
            }
            foreach (var item in all)
            {
                if (item is IEnumerable group && !(item is string) && owner is GroupableItemsView grouped && grouped.IsGrouped)
                {
                    var header = new List<string>();
                    if (grouped.GroupHeaderTemplate != null)
                        RenderElement(ItemView(groupViews, owner, group, grouped.GroupHeaderTemplate), header, null);
                    lines.Add("-- " + (header.Count > 0 ? string.Join(" | ", header) : (Property(group, "Key")?.GetValue(group) ?? group).ToString()));
                    RenderItems(owner, group, template, lines, select, null);
                    continue;
                }
                var view = template == null ? null : ItemView(itemViews, owner, item, template);
                if (view == null)
                    lines.Add("- " + Target(item?.ToString(), owner, select?.Invoke(item), item?.ToString()));
                else
                    lines.Add(Item(view, select?.Invoke(item)));
            }
        }
    }
}
