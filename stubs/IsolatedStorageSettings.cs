// Stand-in for the phone platform: the application settings, kept as JSON in a file of .NET's own isolated user store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private const String fileName = "__ApplicationSettings";
        internal static IsolatedStorageSettings applicationSettings;   // read from the file on first use
        private Dictionary<String, Object> values = new Dictionary<String, Object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    applicationSettings = new IsolatedStorageSettings();
                    applicationSettings.load();
                }
                return applicationSettings;
            }
        }

        public Object this[String key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool TryGetValue<T>(String key, out T value)
        {
            Object found;
            bool has = values.TryGetValue(key, out found);
            value = has ? (T)found : default(T);
            return has;
        }

        // each value is kept with the name of its type
        public void Save()
        {
            Dictionary<String, String[]> file = values.ToDictionary(v => v.Key, v => new String[] { v.Value.GetType().FullName, JsonSerializer.Serialize(v.Value, v.Value.GetType()) });
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (StreamWriter writer = new StreamWriter(store.OpenFile(fileName, FileMode.Create)))
            {
                writer.Write(JsonSerializer.Serialize(file));
            }
        }

        private void load()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (store.FileExists(fileName))
                {
                    using (StreamReader reader = new StreamReader(store.OpenFile(fileName, FileMode.Open)))
                    {
                        foreach (KeyValuePair<String, String[]> v in JsonSerializer.Deserialize<Dictionary<String, String[]>>(reader.ReadToEnd()))
                        {
                            values[v.Key] = JsonSerializer.Deserialize(v.Value[1], Type.GetType(v.Value[0]));
                        }
                    }
                }
            }
        }
    }
}
