using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using de.welrotix.ShopConnector.helperclass;

namespace de.welrotix.ShopConnector.Serialization.XML
{
    /// <summary>
    /// Writes a list of T to a file as XML. A serializer is built on every call because the root
    /// name can differ between calls.
    /// </summary>
    public class XmlSaver<T>
    {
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
                // Initialize the xml serializer
                XmlSerializer serializer = new XmlSerializer(typeof(List<T>), new XmlRootAttribute(rootName));

                // Initialize the file stream
                FileStream stream = new FileStream(path, FileMode.Create);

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

                // Close the stream
                stream.Close();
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
