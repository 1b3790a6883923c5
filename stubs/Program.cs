// Stand-in for the phone platform: the start plays the phone in a terminal, one command a line on standard input.
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Yathzee_1._0;

namespace Stubs
{
    public static class Phone
    {
        public static App app;

        public static PhoneApplicationPage page
        {
            get { return app.RootFrame.pages[app.RootFrame.pages.Count - 1]; }
        }

        public static void Main()
        {
            start();
            try
            {
                do
                {
                    show();
                }
                while (command(Console.ReadLine()));
            }
            catch (Exception)
            {
                // In this stub the event args carry neither the exception nor Handled, and the
                // exception is always rethrown; Silverlight passes ExceptionObject and lets a
                // handler set Handled to keep the app running.
                app.unhandled();
                throw;
            }
        }

        // launches the app as the phone does: a new App, Launching, then its first page
        public static void start()
        {
            IsolatedStorageSettings.applicationSettings = null;
            app = new App();
            PhoneApplicationService.Current.launch();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        // runs one command; false once the app is closed (back on the first page, or end of input)
        public static bool command(String line)
        {
            String[] words = (line ?? "back").Trim().Split(' ', 3);
            Object element = words.Length > 1 ? page.FindName(words[1]) : null;
            if (words[0] == "back" && (line == null || app.RootFrame.pages.Count == 1))
            {
                PhoneApplicationService.Current.close();
                return false;
            }
            else if (words[0] == "back")
            {
                app.RootFrame.GoBack();
            }
            else if (words[0] == "home")
            {
                PhoneApplicationService.Current.home();
            }
            else if (words[0] == "tap" && element is Button)
            {
                ((Button)element).tap();
            }
            else if (words[0] == "tap" && element is RadioButton)
            {
                ((RadioButton)element).tap(page);
            }
            else if (words[0] == "tap" && element is TextBlock)
            {
                ((TextBlock)element).tap();
            }
            else if (words[0] == "type" && element is TextBox)
            {
                ((TextBox)element).Text = words.Length > 2 ? words[2] : "";
            }
            else
            {
                Console.WriteLine("commands: tap NAME, type NAME TEXT, back, home");
            }
            return true;
        }

        // prints the current page
        public static void show()
        {
            Console.WriteLine("---- " + page.GetType().Name);
            foreach (Object element in page.elements)
            {
                if (element is TextBlock)
                {
                    Console.WriteLine(((TextBlock)element).Text);
                }
                else if (element is Button)
                {
                    Console.WriteLine("[" + ((Button)element).Name + "] " + ((Button)element).Content);
                }
                else if (element is RadioButton)
                {
                    RadioButton rdo = (RadioButton)element;
                    Console.WriteLine((rdo.IsChecked == true ? "(o) [" : "( ) [") + rdo.Name + "] " + rdo.Content);
                }
                else if (element is TextBox)
                {
                    Console.WriteLine(((TextBox)element).Name + ": " + ((TextBox)element).Text);
                }
                else if (element is ListBox && ((ListBox)element).ItemsSource != null)
                {
                    foreach (Object item in ((ListBox)element).ItemsSource)
                    {
                        Console.WriteLine("  " + String.Join(" ", item.GetType().GetProperties().Select(p => p.GetValue(item))));
                    }
                }
            }
        }
    }
}
