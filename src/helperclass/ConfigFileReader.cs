/*
 * Reads single values from the XML configuration file whose path comes from ConfigFilePath. Each
 * call loads the file again. If the file is missing, most methods first create a basic file
 * through ConfigFileWriter; DoesConfigValueExist returns false instead. Queries are XPath strings
 * built by joining names with "//" below velviFenConfig. Any exception is logged, and a fallback
 * is returned: false, 10 or an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace de.welrotix.ShopConnector.helperclass
{
    class ConfigFileReader
    {
        /// <summary>
        /// Diese Methode gibt erwartet 
        /// shop = PHP_Shop | Oscommerce | WooCommerce
        /// action = hole_Artikel | update_Stock 
        /// key =  genutzte Funktion
        /// </summary>
        /// <returns> true wenn Funktion existiert sonst false</returns>
        public static bool GetValueFromShop(string shop, string action, string key)
        {
            // The path is read before the file might be created, so ConfigFileWriter has to write
            // to this same path for the later Load to succeed.
            string path = new ConfigFilePath().GetConfigFilePath();
            if (!File.Exists(path))
            {
                ConfigFileWriter wr = new ConfigFileWriter();
                wr.CreateBasicDscConfig();
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                bool value = false;
                // "//" is the descendant axis, so shop, action and key may sit at any depth below
                // the previous name, and the first match in document order wins. A name that is
                // not valid in XPath throws, and the method returns false through the catch.
                System.Xml.XmlNode node = document.SelectSingleNode("velviFenConfig//shops//" + shop + "//" + action + "//" + key);
                // Convert.ToBoolean accepts "true" or "false" in any case. Other text such as "1"
                // throws, so the method returns false.
                if (node != null && Convert.ToBoolean(node.InnerText))
                {
                    value = true;
                }
                return value;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Methode überprägt XML-Generell-Tag
        /// </summary>
        public static bool GetValueFromGenerellConfig(string key)
        {
            string path = new ConfigFilePath().GetConfigFilePath();
            if (!File.Exists(path))
            {
                ConfigFileWriter wr = new ConfigFileWriter();
                wr.CreateBasicDscConfig();
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                bool value = false;
                System.Xml.XmlNode node = document.SelectSingleNode(
                    "velviFenConfig//generell//" + key);
                if (node != null)
                {
                    // Text that is not a boolean throws here and ends in the same false as a
                    // missing node.
                    value = Convert.ToBoolean(node.InnerText);
                }
                return value;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Methode überprägt XML-Generell-Tag == Integer
        /// </summary>
        public static int getValueFromGenerellConfig_Int(string key)
        {
            string path = new ConfigFilePath().GetConfigFilePath();
            if (!File.Exists(path))
            {
                ConfigFileWriter wr = new ConfigFileWriter();
                wr.CreateBasicDscConfig();
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                System.Xml.XmlNode node = document.SelectSingleNode(
                    "velviFenConfig//generell//" + key);
                if (node != null)
                {
                    // Text that is not numeric throws and also ends in 10. A missing node, bad
                    // text and a stored 10 therefore cannot be told apart.
                    return Convert.ToInt32(node.InnerText);
                }

                return 10; //Standardwert--> macht keine Sinn an dieser Stelle 0 zu übergeben
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return 10;
            }
        }

        /// <summary>
        /// Methode überprägt XML-Generell-Tag == String
        /// </summary>
        public static String getValueFromGenerellConfig_String(string key)
        {
            string path = new ConfigFilePath().GetConfigFilePath();
            if (!File.Exists(path))
            {
                ConfigFileWriter wr = new ConfigFileWriter();
                wr.CreateBasicDscConfig();
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                System.Xml.XmlNode node = document.SelectSingleNode(
                    "velviFenConfig//generell//" + key);
                if (node != null)
                {
                    // InnerText joins the text of all child nodes, so a node with nested elements
                    // returns their combined text.
                    return node.InnerText;
                }

                return "";
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return "";
            }
        }


        public static bool DoesConfigValueExist(IEnumerable<string> args)
        {
            string path = new ConfigFilePath().GetConfigFilePath();
            // Unlike the other readers, this method creates no default file; a missing file simply
            // means the value does not exist.
            if (!File.Exists(path))
            {

                return false;
            }
            try
            {
                bool value = false;
                XmlDocument document = new XmlDocument();
                document.Load(path);
                string xmlPath = "";
                // For example, args "shops" and "PHP_Shop" give "velviFenConfig//shops//PHP_Shop".
                // Empty args leave only "velviFenConfig", which matches the root element.
                foreach (string p in args)
                {
                    xmlPath = xmlPath + "//" + p;
                }
                // Only the presence of a node is checked; its text is not read.
                if (document.SelectSingleNode("velviFenConfig" + xmlPath) != null)
                {
                    value = true;
                }
                return value;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return false;
            }


        }
    }
}
