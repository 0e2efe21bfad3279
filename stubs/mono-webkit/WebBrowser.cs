// A plain stand-in for the page renderer that Mono's WinForms loads when
// MONO_BROWSER_ENGINE=webkit (Mono.WebBrowser.Manager creates "Mono.WebKit.WebBrowser"
// from the assembly "mono-webkit"). It fetches a page (file:, http:, https:, about:blank),
// parses it with HtmlAgilityPack and hands the DOM to System.Windows.Forms.WebBrowser
// through Mono.WebBrowser's interfaces. It runs no script and draws nothing.
//
// Load events are posted to the SynchronizationContext of the thread that created the
// control (WinForms installs its own there), so Navigating, Navigated and
// DocumentCompleted run later from the message loop, never inside Navigate itself; an
// exception from their handlers goes to Application.ThreadException.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser
    {
        private const string Blank = "about:blank";

        private readonly Navigation navigation;
        private SynchronizationContext context;
        private Document document;
        private int generation;
        private bool initialized;
        private bool shutDown;

        public WebBrowser()
        {
            navigation = new Navigation(this);
        }

        // Raised by this engine; WinForms turns them into Navigating, Navigated,
        // ProgressChanged and DocumentCompleted.
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;

#pragma warning disable 67
        // WinForms subscribes to these; a page that runs no script and takes no input
        // never raises them.
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
#pragma warning restore 67

        public bool Initialized => initialized;

        public IWindow Window => throw Fail.NotSupported();

        public IDocument Document => document;

        public bool Offline
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public INavigation Navigation => navigation;

        // Called from WebBrowserBase's constructor on the UI thread, after Control's
        // constructor has installed the WinForms SynchronizationContext.
        public bool Load(IntPtr handle, int width, int height)
        {
            context = SynchronizationContext.Current;
            document = new Document(this, Blank, string.Empty);
            initialized = true;
            return true;
        }

        public void Shutdown()
        {
            shutDown = true;
            generation++;
        }

        // Focus, visibility and size mean nothing to a renderer that draws nothing.
        public void FocusIn(FocusOption focus)
        {
        }

        public void FocusOut()
        {
        }

        public void Activate()
        {
        }

        public void Deactivate()
        {
        }

        public void Resize(int width, int height)
        {
        }

        public void Render(byte[] data)
        {
            Show(Blank, Encoding.UTF8.GetString(data));
        }

        public void Render(string html)
        {
            Show(Blank, html);
        }

        public void Render(string html, string uri, string contentType)
        {
            Show(string.IsNullOrEmpty(uri) ? Blank : uri, html);
        }

        public void ExecuteScript(string script)
        {
            throw Fail.NotSupported();
        }

        internal void Go(string url)
        {
            string target = Absolute(url);
            if (target.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            Start(target, () => Fetch(target));
        }

        internal void Show(string url, string html)
        {
            Start(url, () => new Document(this, url, html ?? string.Empty));
        }

        internal void Stop()
        {
            generation++;
        }

        internal void Reload()
        {
            if (document != null && document.Url == Blank)
            {
                Show(Blank, document.Source);
            }
            else
            {
                Go(document?.Url);
            }
        }

        // Posts LoadStarted, loads the page off the UI thread, then posts LoadCommited,
        // ProgressChanged and LoadFinished one by one. A newer load, Stop or Shutdown
        // drops whatever an older one has still queued.
        private void Start(string url, Func<Document> load)
        {
            int id = ++generation;
            Post(id, () =>
            {
                // Queued first, so a Navigating handler that throws does not stop the load.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Document loaded;
                    try
                    {
                        loaded = load();
                    }
                    catch (System.Exception e)
                    {
                        loaded = ErrorPage(url, e);
                    }
                    Post(id, () =>
                    {
                        document = loaded;
                        LoadCommited?.Invoke(this, new LoadCommitedEventArgs(loaded.Url));
                    });
                    Post(id, () => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(1, 1)));
                    Post(id, () => LoadFinished?.Invoke(this, new LoadFinishedEventArgs(loaded.Url)));
                });
                LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, string.Empty));
            });
        }

        // Mono's WindowsFormsSynchronizationContext posts through Control.BeginInvoke,
        // which keeps a callback's exception to itself. A handler's exception is handed
        // to Application.OnThreadException instead, as Mono's own window procedure does,
        // so it reaches Application.ThreadException.
        private void Post(int id, Action action)
        {
            (context ?? SynchronizationContext.Current ?? new SynchronizationContext()).Post(state =>
            {
                if (id != generation || shutDown)
                {
                    return;
                }
                try
                {
                    action();
                }
                catch (System.Exception e)
                {
                    Application.OnThreadException(e);
                }
            }, null);
        }

        private Document Fetch(string url)
        {
            Uri uri = new Uri(url);
            if (uri.Scheme == "about")
            {
                return new Document(this, url, string.Empty);
            }
            if (uri.IsFile)
            {
                return new Document(this, url, File.ReadAllText(uri.LocalPath));
            }
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return new Document(this, url, client.DownloadString(uri));
            }
        }

        private Document ErrorPage(string url, System.Exception e)
        {
            string message = WebUtility.HtmlEncode(e.Message);
            return new Document(this, url, "<html><head><title>Navigation failed</title></head><body>" + message + "</body></html>");
        }

        private static string Absolute(string url)
        {
            url = (url ?? string.Empty).Trim();
            if (url.Length == 0)
            {
                return Blank;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.AbsoluteUri : new Uri(Path.GetFullPath(url)).AbsoluteUri;
        }
    }

    internal sealed class Navigation : INavigation
    {
        private readonly WebBrowser browser;

        internal Navigation(WebBrowser browser)
        {
            this.browser = browser;
        }

        public bool CanGoBack => throw Fail.NotSupported();

        public bool CanGoForward => throw Fail.NotSupported();

        public int HistoryCount => throw Fail.NotSupported();

        public bool Back()
        {
            throw Fail.NotSupported();
        }

        public bool Forward()
        {
            throw Fail.NotSupported();
        }

        public void Home()
        {
            throw Fail.NotSupported();
        }

        public void Reload()
        {
            browser.Reload();
        }

        public void Reload(ReloadOption option)
        {
            browser.Reload();
        }

        public void Stop()
        {
            browser.Stop();
        }

        public void Go(int index)
        {
            throw Fail.NotSupported();
        }

        public void Go(int index, bool relative)
        {
            throw Fail.NotSupported();
        }

        public void Go(string url)
        {
            browser.Go(url);
        }

        public void Go(string url, LoadFlags flags)
        {
            browser.Go(url);
        }
    }

    internal static class Fail
    {
        internal static NotSupportedException NotSupported()
        {
            return new NotSupportedException("The mono-webkit stand-in does not support this.");
        }
    }
}
