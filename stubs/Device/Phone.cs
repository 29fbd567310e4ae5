// Stand-in for the phone that runs the app: it loads the app assembly (Client.UI.Android), runs the
// UI thread (the main Looper), starts the app as Android does (its Application, then the launcher
// activity, or the activity that takes a file opened from another app), shows what is on the
// screen and passes input on. Tests use it in-process: Start, Send, Screen, WaitFor, Stop.
//
// Commands (a view is named by its id's resource name or by its "text"):
//   screen                      show the screen
//   tap <view> [<row> [<view>]] tap a view, a row of a list, or a view in a row
//   type <view> <text>          type into a field (replacing its text) or a search view
//   enter <view>                the keyboard's action key (the field's imeOptions, else Done)
//   link <view> [<n>]           tap the n-th link (from 0) in a text, or in the web page in a view
//   seek <view> <n>             drag a seek bar to n
//   close <view>                the close button of a search view
//   menu <item>                 pick an item (id name or title) of the shown popup or options menu
//   home                        the action bar's home (up) button
//   back                        the Back key
//   leave, return               the phone's Home key (the app goes to the background), then the app's icon
//   open <path>                 another app opens the file with the app
//   touch <page> <x> <y>        tap a point of a shown PDF page (pages from 1, points from its top-left)
//   drag <page> <x1> <y1> <x2> <y2>  drag on a shown PDF page (in drawing mode it draws a rectangle)
//   swipe <n>                   scroll the PDF document to view n (from 0)
//   wait <text> [<seconds>]     wait until the text is on the screen
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Com.Pelteno.Pdf;

namespace Client.Device
{
    /// <summary>
    /// Start runs the main Looper on a background thread named main, waits until it is prepared,
    /// then launches the app on it and waits for it to go idle; Stop shuts the app down there,
    /// quits the Looper and joins the thread. Send splits a command into words, runs it on the UI
    /// thread, waits for idle and renders the screen, with any error put first. Render lists only
    /// the errors and outside intents that arrived since the last render, through two counters that
    /// Start resets.
    /// </summary>
    public static class Phone
    {
        private static Thread _uiThread;
        private static int _errorsShown;
        private static int _outsideShown;

        public static void Start(string openPath = null)
        {
            Start(Assembly.Load("Client.UI.Android"), openPath);
        }

        public static void Start(Assembly app, string openPath = null)
        {
            using (var ready = new ManualResetEventSlim())
            {
                _uiThread = new Thread(() =>
                {
                    Looper.PrepareMainLooper();
                    ready.Set();
                    Looper.Loop();
                }) {IsBackground = true, Name = "main"};
                _uiThread.Start();
                ready.Wait();
            }
            _errorsShown = _outsideShown = 0;
            ActivityThread.RunOnMainSync(() => ActivityThread.Launch(app, openPath == null ? null : FileIntent(openPath)));
            ActivityThread.WaitForIdle(100, 5000);
        }

        public static void Stop()
        {
            try
            {
                ActivityThread.RunOnMainSync(ActivityThread.Shutdown);
            }
            finally
            {
                Looper.MainLooper.Quit();
                _uiThread.Join();
            }
        }

        // Runs one command and gives the screen after it.
        public static string Send(string command)
        {
            string error = null;
            try
            {
                // For tap "Log in" 2 this gives three words: tap, then Log in with only its
                // opening quote kept, then 2; Plain strips that quote again.
                var words = Regex.Matches(command, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? "\"" + m.Groups[1].Value : m.Value).ToList();
                if (words.Count > 0 && words[0] == "wait")
                {
                    if (!WaitFor(Plain(words[1]), words.Count > 2 ? int.Parse(words[2]) : 10))
                    {
                        error = "not on the screen: " + Plain(words[1]);
                    }
                }
                else if (words.Count > 0)
                {
                    ActivityThread.RunOnMainSync(() => Run(words, command));
                    ActivityThread.WaitForIdle(100, 5000);
                }
            }
            catch (Exception e)
            {
                error = e.GetType().Name + ": " + e.Message;
            }
            return (error == null ? "" : "error: " + error + "\n") + Screen();
        }

        public static string Screen()
        {
            string screen = null;
            ActivityThread.RunOnMainSync(() => screen = Render());
            return screen;
        }

        public static bool WaitFor(string text, int seconds = 10)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!Screen().Contains(text))
            {
                if (DateTime.UtcNow > deadline)
                {
                    return false;
                }
                // The screen is rendered again every 50 ms on the UI thread until the text shows
                // or the deadline passes. Each render consumes new errors and outside intents, so
                // those that appear while waiting are not listed again in the screen that Send
                // returns.
                Thread.Sleep(50);
            }
            return true;
        }

        private static void Run(List<string> words, string line)
        {
            var activity = ActivityThread.TopActivity;
            switch (words[0])
            {
                case "screen":
                    return;
                case "back":
                    ActivityThread.Back();
                    return;
                case "leave":
                    ActivityThread.Leave();
                    return;
                case "return":
                    ActivityThread.Return();
                    return;
                case "home":
                    if (!ActivityThread.Home())
                    {
                        throw new InvalidOperationException("no home button to press");
                    }
                    return;
                case "open":
                    var intent = FileIntent(line.Substring(line.IndexOf("open") + 4).Trim().Trim('"'));
                    if (activity == null)
                    {
                        ActivityThread.Launch(ActivityThread.AppAssembly, intent);
                    }
                    else
                    {
                        Android.App.Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
                    }
                    return;
                case "menu":
                    var name = Plain(words[1]);
                    var menu = ActivityThread.Popup?.Menu ?? (ActivityThread.Dialogs.Count > 0 ? null : ActivityThread.OptionsMenu);
                    var item = Items(menu).FirstOrDefault(i => Matches(activity, i.ItemId, i.TitleFormatted?.ToString(), name) && i.IsVisible)
                               ?? throw new InvalidOperationException("no menu item " + name);
                    if (!item.IsEnabled)
                    {
                        throw new InvalidOperationException("the menu item is disabled");
                    }
                    ActivityThread.SelectMenuItem(item);
                    return;
                case "touch":
                case "drag":
                case "swipe":
                    var reader = Roots().SelectMany(Shown).OfType<PeltenoPDFReaderView>().FirstOrDefault() ?? throw new InvalidOperationException("no PDF document on the screen");
                    var numbers = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                    if (words[0] == "swipe")
                    {
                        reader.Scroll((int) numbers[0]);
                    }
                    else if (words[0] == "touch")
                    {
                        reader.Tap((int) numbers[0] - 1, numbers[1], numbers[2]);
                    }
                    else
                    {
                        reader.Draw((int) numbers[0] - 1, numbers[1], numbers[2], numbers[3], numbers[4]);
                    }
                    return;
            }
            var view = Find(words[1]);
            switch (words[0])
            {
                case "tap":
                    Tap(view, words);
                    break;
                case "type":
                    var text = Plain(Regex.Match(line, "^\\s*type\\s+(\"[^\"]*\"|\\S+)\\s?(.*)$").Groups[2].Value);
                    // Typing sets the whole text or query at once after focusing the view; no key
                    // events reach the view as they would from a real keyboard.
                    view.RequestFocus();
                    if (view is SearchView search)
                    {
                        search.SetQuery(text, false);
                    }
                    else
                    {
                        ((TextView) view).Text = text;
                    }
                    break;
                case "enter":
                    if (view is SearchView query)
                    {
                        query.SetQuery(query.Query, true);
                    }
                    else
                    {
                        var field = (TextView) view;
                        field.OnEditorAction(field.ImeOptions == ImeAction.Unspecified ? ImeAction.Done : field.ImeOptions);
                    }
                    break;
                case "link" when !(view is TextView):
                    Crosswalk.XWalkScreen.TapLink(view, words.Count > 2 ? int.Parse(words[2]) : 0);
                    break;
                case "link":
                    var textView = (TextView) view;
                    var spanned = textView.MovementMethod is LinkMovementMethod ? textView.TextFormatted as ISpanned : null;
                    var links = spanned?.GetSpans(0, spanned.Length(), Java.Lang.Class.FromType(typeof(ClickableSpan))) ?? new Java.Lang.Object[0];
                    ((ClickableSpan) links[words.Count > 2 ? int.Parse(words[2]) : 0]).OnClick(textView);
                    break;
                case "seek":
                    ((SeekBar) view).DragTo(int.Parse(words[2]));
                    break;
                case "close":
                    ((SearchView) view).PerformClose();
                    break;
                default:
                    throw new InvalidOperationException("unknown command " + words[0]);
            }
        }

        private static void Tap(View view, List<string> words)
        {
            if (words.Count > 2)
            {
                var list = (AbsListView) view;
                var position = int.Parse(words[2]);
                // The number picks a child view of the list and is also passed as the item
                // position and to GetItemId.
                var row = list.GetChildAt(position) ?? throw new InvalidOperationException("no row " + position);
                if (words.Count > 3)
                {
                    Tap(Shown(row).FirstOrDefault(v => Matches(v, Plain(words[3]))) ?? throw new InvalidOperationException("no " + words[3] + " in the row"), words.Take(2).ToList());
                    return;
                }
                list.PerformItemClick(row, position, list.Adapter.GetItemId(position));
                return;
            }
            if (!view.Enabled)
            {
                throw new InvalidOperationException("the view is disabled");
            }
            // PerformClick stands for the whole tap: no touch events are sent, so only a click
            // listener reacts. When it reports no listener, the loop below passes the tap to the
            // enclosing list row.
            if (view.PerformClick())
            {
                return;
            }
            // A tap that no view takes goes to the row of the list that it is in.
            for (View child = view; child?.Parent != null; child = child.Parent as View)
            {
                if (child.Parent is AbsListView rows)
                {
                    var position = rows.IndexOfChild(child);
                    rows.PerformItemClick(child, position, rows.Adapter.GetItemId(position));
                    return;
                }
            }
        }

        private static View Find(string name)
        {
            var dialog = ActivityThread.Dialogs.LastOrDefault();
            var activity = ActivityThread.TopActivity;
            var view = Roots().SelectMany(Shown).FirstOrDefault(v => Matches(v, Plain(name)))
                       ?? Items(ActivityThread.OptionsMenu).FirstOrDefault(i => i.IsVisible && i.ActionView != null && Matches(activity, i.ItemId, null, Plain(name)))?.ActionView
                       ?? throw new InvalidOperationException("no view " + Plain(name) + " on the screen");
            // A view found outside the top dialog's window cannot be used while the dialog is
            // shown, as a real dialog covers the screen.
            if (dialog != null && view.RootView != dialog.Window.DecorView)
            {
                throw new InvalidOperationException("the view is behind a dialog");
            }
            return view;
        }

        private static IEnumerable<View> Roots()
        {
            var dialog = ActivityThread.Dialogs.LastOrDefault();
            if (dialog != null)
            {
                yield return dialog.Window.DecorView;
            }
            var activity = ActivityThread.TopActivity;
            if (activity == null)
            {
                yield break;
            }
            if (activity.ActionBar?.IsShowing == true && activity.ActionBar.CustomView != null)
            {
                yield return activity.ActionBar.CustomView;
            }
            foreach (var item in Items(ActivityThread.OptionsMenu).Where(i => i.IsVisible && i.ActionView != null))
            {
                yield return item.ActionView;
            }
            yield return activity.Window.DecorView;
        }

        // The view and those of its children that are on the screen (a closed drawer is not).
        private static IEnumerable<View> Shown(View view)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                yield break;
            }
            yield return view;
            var group = view as ViewGroup;
            for (var i = 0; group != null && i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i);
                if (i == 0 || !(group is DrawerLayout drawers) || drawers.IsDrawerOpen(child))
                {
                    foreach (var shown in Shown(child))
                    {
                        yield return shown;
                    }
                }
            }
        }

        private static string Render()
        {
            var screen = new StringBuilder();
            var activity = ActivityThread.TopActivity;
            if (activity == null)
            {
                screen.Append("(no activity: the app is closed)\n");
            }
            else
            {
                screen.Append("== ").Append(activity.GetType().Name).Append(" \"").Append(activity.Title).Append("\"\n");
                var bar = activity.ActionBar;
                if (bar?.IsShowing == true)
                {
                    screen.Append("bar: \"").Append(bar.Title).Append('"').Append(bar.HomeButtonEnabled ? " [home]" : "").Append('\n');
                    if (bar.CustomView != null)
                    {
                        Render(screen, bar.CustomView, 1);
                    }
                }
                var items = Items(ActivityThread.OptionsMenu).Where(i => i.IsVisible).ToList();
                if (items.Count > 0)
                {
                    screen.Append("menu: ").Append(string.Join(" | ", items.Select(i => Name(activity, i.ItemId) + " \"" + i.TitleFormatted + "\"" + (i.IsEnabled ? "" : " (disabled)") + (i.IsChecked ? " (checked)" : "")))).Append('\n');
                    foreach (var item in items.Where(i => i.ActionView != null))
                    {
                        Render(screen, item.ActionView, 1);
                    }
                }
                var content = (ViewGroup) activity.Window.DecorView;
                for (var i = 0; i < content.ChildCount; i++)
                {
                    Render(screen, content.GetChildAt(i), 0);
                }
            }
            var popup = ActivityThread.Popup;
            if (popup != null)
            {
                screen.Append("popup: ").Append(string.Join(" | ", Items(popup.Menu).Where(i => i.IsVisible).Select(i => Name(activity, i.ItemId) + " \"" + i.TitleFormatted + "\"" + (i.IsEnabled ? "" : " (disabled)")))).Append('\n');
            }
            foreach (var dialog in ActivityThread.Dialogs)
            {
                screen.Append("dialog:\n");
                var content = (ViewGroup) dialog.Window.DecorView;
                for (var i = 0; i < content.ChildCount; i++)
                {
                    Render(screen, content.GetChildAt(i), 1);
                }
            }
            foreach (var toast in ActivityThread.ReadToasts())
            {
                screen.Append("toast: \"").Append((toast.View as TextView)?.Text).Append("\"\n");
            }
            foreach (var intent in ActivityThread.OutsideIntents.Skip(_outsideShown))
            {
                screen.Append("outside: ").Append(intent.Action).Append(' ').Append(intent.DataString).Append('\n');
            }
            _outsideShown = ActivityThread.OutsideIntents.Count;
            foreach (var error in ActivityThread.Errors.Skip(_errorsShown))
            {
                screen.Append("error: ").Append(error.GetType().Name).Append(": ").Append(error.Message).Append('\n');
            }
            _errorsShown = ActivityThread.Errors.Count;
            return screen.ToString();
        }

        // One line a view that has an id or a text; a row of a list is shown as [n].
        private static void Render(StringBuilder screen, View view, int depth)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }
            var text = Text(view);
            var row = view.Parent is AbsListView list ? list.IndexOfChild(view) : -1;
            if (view.Id != View.NoId || text != null || row >= 0)
            {
                screen.Append(' ', depth * 2).Append(row >= 0 ? "[" + row + "] " : "").Append(view.GetType().Name);
                if (view.Id != View.NoId)
                {
                    screen.Append(' ').Append(Name(view.Context, view.Id));
                }
                screen.Append(text == null ? "" : " \"" + text + "\"");
                if (view is TextView field && field.Text.Length == 0 && field.Hint != null)
                {
                    screen.Append(" hint=\"").Append(field.Hint).Append('"');
                }
                if (view is SeekBar seek)
                {
                    screen.Append(' ').Append(seek.Progress).Append('/').Append(seek.Max);
                }
                if (!view.Enabled)
                {
                    screen.Append(" (disabled)");
                }
                if (view is CompoundButton button && button.Checked || row >= 0 && ((AbsListView) view.Parent).IsItemChecked(row))
                {
                    screen.Append(" (checked)");
                }
                screen.Append('\n');
                depth++;
            }
            var group = view as ViewGroup;
            for (var i = 0; group != null && i < group.ChildCount; i++)
            {
                if (i == 0 || !(group is DrawerLayout drawers) || drawers.IsDrawerOpen(group.GetChildAt(i)))
                {
                    Render(screen, group.GetChildAt(i), depth);
                }
            }
        }

        private static string Text(View view)
        {
            if (view is SearchView search)
            {
                return search.Query;
            }
            if (view is PeltenoPDFPageView page)
            {
                return page.ToString();
            }
            var text = view is TextView field ? field.Text : Crosswalk.XWalkScreen.Page(view);
            return string.IsNullOrEmpty(text) ? null : text;
        }

        private static string Name(Context context, int id)
        {
            try
            {
                return context.Resources.GetResourceEntryName(id);
            }
            catch (Exception)
            {
                // An id with no resource entry shows as # followed by its hex value; for example,
                // 2131 becomes #853.
                return "#" + id.ToString("x");
            }
        }

        private static bool Matches(View view, string name)
        {
            return Matches(view.Context, view.Id, Text(view), name);
        }

        private static bool Matches(Context context, int id, string text, string name)
        {
            return text == name || id != View.NoId && id != 0 && string.Equals(Name(context, id), name, StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<IMenuItem> Items(IMenu menu)
        {
            for (var i = 0; menu != null && i < menu.Size(); i++)
            {
                yield return menu.GetItem(i);
            }
        }

        private static string Plain(string word)
        {
            return word.Trim().Trim('"');
        }

        private static Intent FileIntent(string path)
        {
            return new Intent(Intent.ActionView, Android.Net.Uri.Parse("file://" + Path.GetFullPath(path)));
        }
    }
}
