using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Linq;
using System.IO.IsolatedStorage;

namespace Yathzee_1._0
{
    public partial class App : Application
    {
        // for keeping value after page deactivation (when home button is pressed)
        public String savePlayerName;
        /// <summary>
        /// Fixed ten slots; the game keeps player 1's total in [1] and player 2's in [2].
        /// </summary>
        public int[] savePlayerScore = new int[10];

        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Prevent the screen from turning off while under the debugger by disabling
                // the application's idle detection.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            LoadStateData();
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            LoadStateData();
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            saveStateData();
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            saveStateData();
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        /// <summary>
        /// Load the stored value of the player name and player score,
        /// using for keeping value after page deactivation ( when home button is pressed)
        /// </summary>
        private void LoadStateData()
        {

            // Both keys must be present, or the defaults are used.
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

            String getPlayerName;
            int[] getPlayerScore;

            // the keys that saveStateData writes
            if (settings.TryGetValue("savedPlayerName", out getPlayerName) &&
                settings.TryGetValue("savedPlayerScore", out getPlayerScore))
            {
                savePlayerName = getPlayerName;
                savePlayerScore = getPlayerScore;
            }


            else
            {
                // Default used on first run or whenever either stored value is missing.
                savePlayerName = "BoB";
                savePlayerScore[1] = 0;
            }

        }

        /// <summary>
        /// Save the stored value of the player name and player score,
        /// using for keeping value after page deactivation ( when home button is pressed)
        /// </summary>
        private void saveStateData()
        {
            // Called on both deactivation and closing, so the values persist through tombstoning
            // and a full exit.
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

            settings["savedPlayerName"] = savePlayerName;
            // Stores the whole int array, read back whole by LoadStateData.
            settings["savedPlayerScore"] = savePlayerScore;

            settings.Save();
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // Guard so the frame and its handlers are created once even if this is called again.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // RootVisual is set only after the first navigation, which keeps the splash screen up
            // until a page is ready.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
