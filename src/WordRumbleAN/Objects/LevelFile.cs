/*
 * Loads and saves the level list as XML in one fixed file in the per-assembly user isolated store.
 */
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using WordRumbleAN.FFWS;
using System.IO;
using System.Xml.Serialization;

namespace WordRumbleAN.Objects
{
    class LevelFile
    {
        private const string LocalSettings = "__LevelSettings";

        private IsolatedStorageFile container;

        public List<Level> levels = new List<Level>();

        public LevelFile()
        {
            container = IsolatedStorageFile.GetUserStoreForAssembly();
            // With no saved file the list stays empty, so any lookup by level ID finds nothing.
            if (!container.FileExists(LocalSettings))
            {
                levels = new List<Level>();
                return;
            }

            using (IsolatedStorageFileStream stream = container.OpenFile(LocalSettings, FileMode.Open))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    // The serializer type comes from the list, so the file must hold a serialized
                    // List<Level>.
                    XmlSerializer serializer = new XmlSerializer(levels.GetType());

                    levels = serializer.Deserialize(reader) as List<Level>;
                }
            }
        }

        public void Save()
        {
            // CreateFile replaces any existing file, so Save writes the whole current list rather
            // than merging.
            using (IsolatedStorageFileStream stream = container.CreateFile(LocalSettings))
            {
                XmlSerializer serializer = new XmlSerializer(levels.GetType());
                serializer.Serialize(stream, levels);
            }
        }
    }
}
