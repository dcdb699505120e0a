using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Key-value settings kept in one file of an isolated store. Values keep their types across
    /// Save and a new instance; reading a key that was never set throws.
    /// </summary>
    public class IsolatedStorageSettings
    {
        private const string LocalSettings = "__ApplicationSettings";

        private IsolatedStorageFile container;

        private Dictionary<string, object> settings = new Dictionary<string, object>();

        public IsolatedStorageSettings(IsolatedStorageFile file)
        {
            container = file;
            if (container.FileExists(LocalSettings))
            {
                using (IsolatedStorageFileStream stream = container.OpenFile(LocalSettings, FileMode.Open))
                {
                    settings = (Dictionary<string, object>)new DataContractSerializer(settings.GetType()).ReadObject(stream);
                }
            }
        }

        public object this[string key]
        {
            get { return settings[key]; }
            set { settings[key] = value; }
        }

        public void Save()
        {
            using (IsolatedStorageFileStream stream = container.CreateFile(LocalSettings))
            {
                new DataContractSerializer(settings.GetType()).WriteObject(stream, settings);
            }
        }
    }
}
