/*
 * Writes an object to a file as XML with XmlSerializer for the given type, and reads such a file
 * back. The same Type must be used for writing and reading.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class SerializationUtils
    {
        public static void SerializeToFile(FileInfo file, object serializable, Type type)
        {
            // Create truncates any existing file. The streams are closed even if serialization
            // throws.
            FileStream fileStream = file.Create();
            StreamWriter writer = new StreamWriter(fileStream);

            try {
                // The serializer is created inside the try block, so the streams are closed even
                // when the type cannot be serialized.
                XmlSerializer serializer = new XmlSerializer(type);
                serializer.Serialize(writer, serializable);
            } finally {
                writer.Close();
                writer.Dispose();
                fileStream.Close();
                fileStream.Dispose();
            }
        }

        /// <summary>
        /// Returns null for a missing file instead of throwing. Deserialization errors still
        /// propagate, after the streams are closed.
        /// </summary>
        public static object DeserializeFromFile(FileInfo file, Type type)
        {
            object result = null;

            if (file.Exists) {
                FileStream fileStream = file.OpenRead();
                StreamReader reader = new StreamReader(file.OpenRead());

                try {
                    XmlSerializer serializer = new XmlSerializer(type);
                    result = serializer.Deserialize(reader);
                } finally {
                    reader.Close();
                    fileStream.Close();
                }
            }

            return result;
        }
    }
}
