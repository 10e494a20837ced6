using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using de.welrotix.ShopConnector.helperclass;

namespace de.welrotix.ShopConnector.Serialization.XML
{
    /// <summary>
    /// Writes a list of T to a file as XML. A serializer is built once for each root name and kept,
    /// since each one built with a root attribute loads an assembly of its own that stays loaded.
    /// </summary>
    public class XmlSaver<T>
    {
        private static readonly Dictionary<string, XmlSerializer> serializers = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// Generic save method
        /// </summary>
        /// <param name="data">The to serialize generic</param>
        /// <param name="path">The output file path</param>
        /// <param name="rootName">The xml root tag</param>
        /// <param name="removeNamespaces">Remove the xml namespaces (default: true)</param>
        public int Save(List<T> data, string path, string rootName, bool removeNamespaces = true)
        {
            // Try to save the data as xml
            try
            {
                // Get the xml serializer for this root name, or initialize it
                XmlSerializer serializer;
                lock (serializers)
                {
                    if (!serializers.TryGetValue(rootName, out serializer))
                    {
                        serializer = new XmlSerializer(typeof(List<T>), new XmlRootAttribute(rootName));
                        serializers.Add(rootName, serializer);
                    }
                }

                // Initialize the file stream; it is closed also when serializing fails
                using (FileStream stream = new FileStream(path, FileMode.Create))
                {
                    // If we want to remove the default namespace entries, we have to use a special writer
                    if (removeNamespaces)
                    {
                        // Serialize the data to the file stream using the special writer
                        serializer.Serialize(new NoTypeAttributeXmlWriter(stream, System.Text.Encoding.UTF8), data);
                    }
                    else
                    {
                        // Serialize the data to the file stream
                        serializer.Serialize(stream, data);
                    }
                }

                // Return the success code
                return 1;
            }
            catch (Exception e)
            {
                // Log the error
                Logger.LogError(e);
                // Return error code
                return -1;
            }
        }
    }
}
