// Stand-in for the phone platform: the Windows Phone pages, frame, navigation and application service that src/ calls, plain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }
    public class NavigationFailedEventArgs : EventArgs { }

    public class NavigationContext
    {
        public IDictionary<String, String> QueryString { get; } = new Dictionary<String, String>();
    }

    public class NavigationService
    {
        private PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; } = new NavigationContext();

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        internal void navigatedTo()
        {
            OnNavigatedTo(new NavigationEventArgs());
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        internal List<PhoneApplicationPage> pages = new List<PhoneApplicationPage>();   // the back stack, the current page last

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // creates the page of the x:Class in the embedded XAML at the uri's path, with its query string
        public bool Navigate(Uri source)
        {
            String[] parts = source.OriginalString.Split('?');
            // In this stub the page is built, and OnNavigatedTo runs, before Navigate returns; on
            // the phone, navigation is asynchronous and finishes after the calling handler
            // returns.
            Stream xaml = GetType().Assembly.GetManifestResourceStream(parts[0].TrimStart('/'));
            if (xaml == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return false;
            }
            String cls = (String)XDocument.Load(xaml).Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"));
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(GetType().Assembly.GetType(cls));
            page.NavigationService = new NavigationService(this);
            foreach (String pair in parts.Length > 1 ? parts[1].Split('&') : new String[0])
            {
                page.NavigationContext.QueryString[pair.Split('=')[0]] = Uri.UnescapeDataString(pair.Substring(pair.IndexOf('=') + 1));
            }
            pages.Add(page);
            show();
            return true;
        }

        public void GoBack()
        {
            pages.RemoveAt(pages.Count - 1);
            show();
        }

        private void show()
        {
            pages[pages.Count - 1].navigatedTo();
            Navigated?.Invoke(this, new NavigationEventArgs());
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }
    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        public PhoneApplicationService()
        {
            Current = this;
        }

        internal void launch()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        // the Start button, then a return to the app
        internal void home()
        {
            // Here both events fire back to back on the same App and pages; on the phone the app
            // may be tombstoned in between and its pages rebuilt on return.
            Deactivated?.Invoke(this, new DeactivatedEventArgs());
            Activated?.Invoke(this, new ActivatedEventArgs());
        }

        internal void close()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }
}
