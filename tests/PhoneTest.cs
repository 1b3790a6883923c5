using System;
using System.IO;
using System.IO.IsolatedStorage;
using Stubs;
using Xunit;
using Yathzee_1._0;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Acts as the user of the phone through the start's own calls, from a first run of the app.
    public class PhoneTest
    {
        public PhoneTest()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                foreach (String file in store.GetFileNames())
                {
                    store.DeleteFile(file);
                }
            }
            MainPage.ruleMode = 0;
            Phone.start();
        }

        // runs one command of the start, with the answer a message box reads, and returns what the phone shows
        protected String run(String line, String answer = "")
        {
            StringWriter screen = new StringWriter();
            Console.SetOut(screen);
            Console.SetIn(new StringReader(answer));
            Assert.True(Phone.command(line));
            Phone.show();
            return screen.ToString().Replace(Environment.NewLine, "\n");
        }
    }
}
