// Part of the platform stand-in (see Platform.cs): creates and starts the real App, shows the screen as
// text whenever it changes, and takes a person's commands: type NAME TEXT, complete NAME, tap NAME,
// pick NAME INDEX, tab TITLE, answer accept|cancel, sleep MS, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Internals;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using LiveTrace;
using LiveTrace.Data;

namespace LiveTraceHost
{
    public class Host
    {
        public static Host Current { get; private set; }

        readonly MainLoop loop = new MainLoop();
        readonly object outputLock = new object();
        readonly List<string> output = new List<string>();
        AlertArguments pendingAlert;
        Page shownPage;
        string lastScreen;

        public App App { get; private set; }

        /// <summary>
        /// Where the screens and alerts go; the console unless set before Start.
        /// </summary>
        public Action<string> Print { get; set; } = Console.WriteLine;

        public void Start()
        {
            Current = this;
            new Thread(loop.Run) { IsBackground = true }.Start();
            loop.Idle += showScreen;
            invoke(() =>
            {
                Device.PlatformServices = new PlatformServices(loop);
                DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
                DependencyService.Register<IAppVersionAndBuild, AppVersionAndBuild>();
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => showAlert(alert));
                PopupNavigation.Instance.PopAllAsync();
                App = new App();
                App.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage)) showPage(App.MainPage);
                };
                showPage(App.MainPage);
            });
        }

        public void Stop()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            loop.Stop();
        }

        public void Output(string text)
        {
            lock (outputLock) output.Add(text);
            Print(text);
        }

        /// <summary>
        /// Everything shown since the last command.
        /// </summary>
        public string Shown
        {
            get { lock (outputLock) return string.Join("\n", output); }
        }

        /// <summary>
        /// The screen as last shown.
        /// </summary>
        public string Screen => lastScreen;

        /// <summary>
        /// Waits until the screen, or what was shown since the last command, holds the text.
        /// </summary>
        public bool WaitFor(string text, int timeoutMs = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Shown.Contains(text) || (lastScreen ?? "").Contains(text)) return true;
                Thread.Sleep(50);
            }
            return false;
        }

        void invoke(Action action)
        {
            using (var done = new ManualResetEventSlim())
            {
                loop.Post(_ =>
                {
                    try
                    {
                        action();
                    }
                    finally
                    {
                        done.Set();
                    }
                }, null);
                done.Wait();
            }
        }

        void enable(Page page)
        {
            page.IsPlatformEnabled = true;
            foreach (var child in (page as MultiPage<Page>)?.Children ?? Enumerable.Empty<Page>())
                enable(child);
        }

        void showPage(Page page)
        {
            if (page == shownPage) return;
            shownPage?.SendDisappearing();
            shownPage = page;
            enable(page);
            page.SendAppearing();
        }

        void showAlert(AlertArguments alert)
        {
            var buttons = alert.Accept == null ? "[" + alert.Cancel + "]" : "[accept: " + alert.Accept + "] [cancel: " + alert.Cancel + "]";
            Output("ALERT " + alert.Title + ": " + alert.Message + " " + buttons);
            // This differs from the Xamarin platforms. There, a one-button alert's task completes
            // only when the user dismisses it. Here it completes with false as soon as the alert
            // is printed. An alert that has an accept button waits until the answer command
            // resolves it.
            if (alert.Accept == null) alert.SetResult(false);
            else pendingAlert = alert;
        }

        /// <summary>
        /// Runs one command; false when it is quit.
        /// </summary>
        public bool Run(string line)
        {
            lock (outputLock) output.Clear();
            var parts = line.Trim().Split(' ', 3);
            var name = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "":
                    return true;
                case "quit":
                    return false;
                case "sleep":
                    Thread.Sleep(int.Parse(name));
                    return true;
            }
            invoke(() =>
            {
                try
                {
                    runOnMainThread(parts[0], name, parts.Length > 2 ? parts[2] : "");
                }
                catch (Exception e)
                {
                    Output("error: " + e.Message);
                }
            });
            return true;
        }

        void runOnMainThread(string command, string name, string argument)
        {
            if (command == "answer")
            {
                var alert = pendingAlert ?? throw new InvalidOperationException("no alert is waiting for an answer");
                pendingAlert = null;
                alert.SetResult(name == "accept");
                return;
            }
            if (command == "tab")
            {
                var tabs = shownPage as TabbedPage ?? throw new InvalidOperationException("the page has no tabs");
                var title = (name + " " + argument).Trim();
                var tab = tabs.Children.FirstOrDefault(child => child.Title == title) ?? throw new InvalidOperationException("no tab " + title);
                tabs.CurrentPage.SendDisappearing();
                tabs.CurrentPage = tab;
                tab.SendAppearing();
                return;
            }
            if (!new[] { "type", "complete", "tap", "pick" }.Contains(command))
                throw new InvalidOperationException("unknown command " + command);
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (command == "tap" && name == "background" && popup != null)
            {
                popup.SendBackgroundClick();
                return;
            }
            var element = find(popup ?? currentPage(), name) ?? throw new InvalidOperationException("nothing named " + name + " on the screen");
            switch (command)
            {
                case "type":
                    ((Entry)element).Text = argument;
                    break;
                case "complete":
                    ((Entry)element).SendCompleted();
                    break;
                case "tap":
                    if (element is Button button) button.SendClicked();
                    else foreach (var tap in ((View)element).GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) tap.SendTapped((View)element);
                    break;
                case "pick":
                    var index = int.Parse(argument, CultureInfo.InvariantCulture);
                    if (element is Picker picker) picker.SelectedIndex = index;
                    else ((ListView)element).NotifyRowTapped(index, null);
                    break;
            }
        }

        Page currentPage() => (shownPage as TabbedPage)?.CurrentPage ?? shownPage;

        static Element find(Element element, string name)
        {
            if (element.StyleId == name) return element;
            return element.LogicalChildren.Select(child => find(child, name)).FirstOrDefault(found => found != null);
        }

        void showScreen()
        {
            if (shownPage == null) return;
            var text = new StringBuilder();
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (shownPage is TabbedPage tabs)
                text.AppendLine("tabs: " + string.Join(" | ", tabs.Children.Select(child => child == tabs.CurrentPage ? "[" + child.Title + "]" : child.Title)));
            describe(popup == null ? currentPage() : popup, text, "");
            var screen = text.ToString();
            if (screen == lastScreen) return;
            lastScreen = screen;
            Output("=== " + screen.TrimEnd());
        }

        static void describe(Element element, StringBuilder text, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            var name = string.IsNullOrEmpty(element.StyleId) ? "" : element.StyleId + " ";
            switch (element)
            {
                case PopupPage page:
                    text.AppendLine(indent + "popup " + page.GetType().Name);
                    break;
                case Page page:
                    text.AppendLine(indent + "page " + page.GetType().Name + ": " + page.Title);
                    break;
                case Label label:
                    text.AppendLine(indent + "label " + name + "\"" + label.Text + "\"" + (label.GestureRecognizers.Count > 0 ? " (tap)" : ""));
                    return;
                case Entry entry:
                    var entryText = entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text;
                    text.AppendLine(indent + "entry " + name + "[" + entryText + "] (" + entry.Placeholder + ")");
                    return;
                case Button button:
                    text.AppendLine(indent + "button " + name + "<" + button.Text + ">");
                    return;
                case Picker picker:
                    text.AppendLine(indent + "picker " + name + string.Join(" | ", picker.Items.Select((item, i) => i == picker.SelectedIndex ? "[" + item + "]" : item)));
                    return;
                case ListView list:
                    text.AppendLine(indent + "list " + name);
                    var row = 0;
                    foreach (var item in list.ItemsSource ?? new object[0])
                        text.AppendLine(indent + "  " + row++ + ": " + describeRow(list, item));
                    return;
                case Map map:
                    text.AppendLine(indent + "map " + name + string.Join(" ", map.Pins.Select(pin => "pin \"" + pin.Label + "\" at " + position(pin.Position))));
                    if (map.VisibleRegion != null)
                        text.AppendLine(indent + "  centre " + position(map.VisibleRegion.Center) + " radius " + map.VisibleRegion.Radius.Kilometers.ToString("0.###", CultureInfo.InvariantCulture) + " km");
                    return;
                case Image image:
                    if (image.GestureRecognizers.Count > 0) text.AppendLine(indent + "image " + name + "(tap)");
                    return;
                case ActivityIndicator indicator:
                    text.AppendLine(indent + "busy...");
                    return;
            }
            foreach (var child in element.LogicalChildren)
                describe(child, text, indent + "  ");
        }

        static string describeRow(ListView list, object item)
        {
            var cell = list.ItemTemplate?.CreateContent() as TextCell;
            if (cell == null) return item?.ToString();
            cell.BindingContext = item;
            return cell.Text + (string.IsNullOrEmpty(cell.Detail) ? "" : " - " + cell.Detail);
        }

        static string position(Position position)
        {
            return position.Latitude.ToString("0.0000", CultureInfo.InvariantCulture) + "," + position.Longitude.ToString("0.0000", CultureInfo.InvariantCulture);
        }
    }
}
