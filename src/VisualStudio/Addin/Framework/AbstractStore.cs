/*
 * Persists a string-to-string property dictionary as Properties.xml inside a given directory. Save
 * flattens the dictionary into a list of Entry key/value pairs and serializes that list. Load
 * deserializes the list and, if the result is not null, refills the same dictionary in place.
 * Subclasses can replace the actual file I/O by overriding SerializeToFile and
 * DeserializeFromFile. Save and Load are synchronized on the instance, so the two never
 * interleave.
 */
using System.IO;
using Dorveren.VisualStudio.Addin.Framework.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;

namespace Dorveren.VisualStudio.Addin.Framework
{
    public abstract class AbstractStore : Store
    {
        /// <summary>
        /// File name combined with the store directory in the constructor.
        /// </summary>
        private const string PROPERTIES_FILE = "Properties.xml";

        /// <summary>
        /// Serialized form of one dictionary item; it has a public parameterless constructor and
        /// public object-typed fields.
        /// </summary>
        public class Entry
        {
            public object Key;
            public object Value;

            public Entry() { }
            public Entry(object key, object value)
            {
                Key = key;
                Value = value;
            }
        }

        private DirectoryInfo storeDirectory;
        private FileInfo propertiesFile;

        /// <summary>
        /// This dictionary instance is never replaced; Load clears and refills it, so references
        /// obtained from Properties stay valid.
        /// </summary>
        private Dictionary<string, string> properties = new Dictionary<string, string>();

        public AbstractStore(DirectoryInfo storeDirectory)
        {
            this.storeDirectory = storeDirectory;
            this.propertiesFile = GetFileInfo(PROPERTIES_FILE);
        }

        /// <summary>
        /// Refresh makes Exists and length reflect the disk now, not the state cached when the
        /// FileInfo was built.
        /// </summary>
        private FileInfo PropertiesFile
        {
            get
            {
                propertiesFile.Refresh();
                return propertiesFile;
            }
        }

        /// <summary>
        /// Returns the live dictionary; edits reach disk only when Save runs.
        /// </summary>
        public Dictionary<String, String> Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// Synchronized locks on this instance, so a Save can't run while Load is rewriting the
        /// dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        virtual public void Save()
        {
            SerializeToFile(PropertiesFile, ToSerializableList(properties), typeof(List<Entry>));
        }

        protected virtual void SerializeToFile(FileInfo file, Object serializable, Type type)
        {
            SerializationUtils.SerializeToFile(file, serializable, type);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        virtual public void Load()
        {
            List<Entry> serialized = (List<Entry>)DeserializeFromFile(PropertiesFile, typeof(List<Entry>));
            // A null result leaves the current properties untouched.
            if (serialized != null)
            {
                // ToDictionary clears first, so keys missing from the file are dropped from
                // memory.
                ToDictionary(serialized, properties);
            }
        }

        protected virtual Object DeserializeFromFile(FileInfo file, Type type)
        {
            return SerializationUtils.DeserializeFromFile(file, type);
        }

        protected static List<Entry> ToSerializableList(IDictionary dictionary)
        {
            List<Entry> list = new List<Entry>(dictionary.Count);
            // Example: {"a":"1","b":"2"} becomes two entries, Entry("a","1") and Entry("b","2").
            foreach (object key in dictionary.Keys)
            {
                list.Add(new Entry(key, dictionary[key]));
            }
            return list;
        }

        protected static void ToDictionary(List<Entry> entries, IDictionary dictionary)
        {
            dictionary.Clear();
            foreach (Entry entry in entries)
            {
                // Indexer assignment rather than Add, so a key repeated in the file keeps its last
                // value instead of throwing.
                dictionary[entry.Key] = entry.Value;
            }
        }

        protected FileInfo GetFileInfo(String fileName)
        {
            return new FileInfo(Path.Combine(storeDirectory.FullName, fileName));
        }
    }
}
