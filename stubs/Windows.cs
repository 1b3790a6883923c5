// Stand-in for the phone platform: the Silverlight members that src/ calls, plain.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Xml.Linq;

namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs { }
    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }
    public enum MessageBoxButton { OK, OKCancel }
    public enum MessageBoxResult { None, OK, Cancel }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class FrameworkElement
    {
        internal Dictionary<String, Object> names = new Dictionary<String, Object>();
        internal List<Object> elements = new List<Object>();   // every element of the page, in document order

        public String Name { get; set; }

        public Object FindName(String name)
        {
            Object element;
            names.TryGetValue(name, out element);
            return element;
        }
    }

    public class Application
    {
        private static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static Application Current { get; private set; }
        public FrameworkElement RootVisual { get; set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
        }

        internal void unhandled()
        {
            UnhandledException?.Invoke(this, new ApplicationUnhandledExceptionEventArgs());
        }

        // creates the elements of the component's embedded XAML, names them and hooks their events
        public static void LoadComponent(Object component, Uri resourceLocator)
        {
            String path = resourceLocator.OriginalString;
            load(component, component, XDocument.Load(typeof(Application).Assembly.GetManifestResourceStream(path.Substring(path.IndexOf("component/") + 10))).Root);
        }

        private static Type typeOf(XName name)
        {
            String ns = name.NamespaceName.StartsWith("clr-namespace:") ? name.NamespaceName.Substring(14).Split(';')[0] : "System.Windows.Controls";
            return typeof(Application).Assembly.GetType(ns + "." + name.LocalName);
        }

        private static void load(Object component, Object element, XElement xml)
        {
            FrameworkElement page = component as FrameworkElement;
            foreach (XAttribute a in xml.Attributes())
            {
                EventInfo ev = element.GetType().GetEvent(a.Name.LocalName);
                PropertyInfo property = element.GetType().GetProperty(a.Name.LocalName);
                if (a.Name == x + "Name")
                {
                    ((FrameworkElement)element).Name = a.Value;
                    page.names[a.Value] = element;
                }
                else if (ev != null)
                {
                    MethodInfo method = component.GetType().GetMethod(a.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    ev.AddEventHandler(element, Delegate.CreateDelegate(ev.EventHandlerType, component, method));
                }
                else if (property != null && property.CanWrite && !a.Value.StartsWith("{"))
                {
                    // Only attribute values that are not markup extensions are set, and they are
                    // set as strings unless the property is bool?; Silverlight's XAML parser
                    // converts each value to the property's type and resolves bindings and
                    // resources.
                    property.SetValue(element, property.PropertyType == typeof(bool?) ? (Object)Boolean.Parse(a.Value) : a.Value);
                }
            }
            foreach (XElement child in xml.Elements())
            {
                Type type = typeOf(child.Name);
                if (child.Name.LocalName == "Application.ApplicationLifetimeObjects")
                {
                    load(component, element, child);
                }
                else if (type != null)
                {
                    Object created = Activator.CreateInstance(type);
                    if (page != null)
                    {
                        page.elements.Add(created);
                    }
                    load(component, created, child);
                }
            }
        }
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(String messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        // prints the message; OKCancel reads "ok" or "cancel" from standard input
        public static MessageBoxResult Show(String messageBoxText, String caption, MessageBoxButton button)
        {
            // This stub prints the text, and with OK it returns at once; the phone shows a modal
            // dialog that waits for a tap.
            Console.WriteLine("== " + caption + " ==" + Environment.NewLine + messageBoxText.Trim());
            if (button == MessageBoxButton.OK)
            {
                return MessageBoxResult.OK;
            }
            Console.WriteLine("(ok / cancel)");
            return Console.ReadLine()?.Trim() == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement { }
    public class StackPanel : FrameworkElement { }

    public class TextBox : FrameworkElement
    {
        public String Text { get; set; } = "";
    }

    public class ListBox : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public String Text { get; set; } = "";
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown;

        internal void tap()
        {
            MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs());
        }
    }

    public class Button : FrameworkElement
    {
        public Object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;

        internal void tap()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class RadioButton : FrameworkElement
    {
        public Object Content { get; set; }
        public String GroupName { get; set; }
        public bool? IsChecked { get; set; }
        public event EventHandler<RoutedEventArgs> Checked;

        // checks this one and unchecks the others of its group on the page
        internal void tap(FrameworkElement page)
        {
            if (IsChecked != true)
            {
                foreach (RadioButton other in page.elements.OfType<RadioButton>().Where(r => r.GroupName == GroupName))
                {
                    other.IsChecked = false;
                }
                IsChecked = true;
                // This stub raises only Checked; Silverlight also raises Unchecked on the button
                // in the group that loses its check.
                Checked?.Invoke(this, new RoutedEventArgs());
            }
        }
    }
}
