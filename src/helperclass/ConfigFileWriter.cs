/*
 * Brings the XML configuration file at the path from ConfigFilePath up to the layout the program
 * expects, and does it all from the constructor. An INI-style file, one whose first line starts
 * with "[", is first rewritten as XML from its key=value pairs. A missing file is replaced by a
 * full default document. An existing file then gets any missing general and eBay settings
 * appended. The upgrade loads the XML once and hands the same XmlDocument to each writer in a
 * fixed order, because later writers select elements that earlier ones create. Each writer saves
 * the file itself, so steps that succeed stay on disk even if a later one throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace de.welrotix.ShopConnector.helperclass
{
    public class ConfigFileWriter
    {
        /// <summary>
        /// Resolved once in the constructor and used by every read and save, so all steps work on
        /// the same file.
        /// </summary>
        private readonly String configPath;

        public ConfigFileWriter()
        {
            configPath = (new ConfigFilePath()).GetConfigFilePath();
            // The INI conversion has to run before the existence check. A conversion that reads no
            // usable pairs leaves the INI file in place, and that file then counts as existing.
            if (isConfigIni()) updateConfigToXml();
            // CreateBasicDscConfig already ends with updateConfigToNewer, so a freshly created
            // file goes through the upgrade twice. The second pass adds nothing as long as each
            // writer's existence check sees what the first pass wrote.
            if (!File.Exists(configPath)) CreateBasicDscConfig();
            // Checked again rather than with else, because the lines above may have just converted
            // or created the file. Load errors inside the upgrade are logged rather than thrown.
            if (File.Exists(configPath)) updateConfigToNewer();
        }

        /// <summary>
        /// Returns true when the first line starts with "[", the form of an INI section header. An
        /// empty file gives a null first line and counts as not INI, and read errors are logged and
        /// also give false.
        /// </summary>
        private bool isConfigIni()
        {
            Boolean found = false;
            try
            {
                if (File.Exists(configPath))
                {
                    String firstLine;
                    using (StreamReader reader = new StreamReader(configPath))
                    {
                        firstLine = reader.ReadLine();
                    }
                    if (firstLine != null && firstLine.StartsWith("["))
                        found = true;
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
            }
            return found;
        }

        /// <summary>
        /// Converts an INI file to the XML layout. For "isPaid=True" the split gives key "isPaid"
        /// and value true. A value Convert.ToBoolean cannot parse (anything but true or false in
        /// any case) or a key seen twice throws inside the try. The error is then logged and the
        /// old file stays as it was. If no rule was read, nothing is written.
        /// </summary>
        private void updateConfigToXml()
        {
            String path = configPath;
            var rules = new Dictionary<String, Boolean>();
            try
            {
                if (File.Exists(path))
                {
                    // Read Values from the old file
                    using (StreamReader reader = new StreamReader(path))
                    {
                        while (!reader.EndOfStream)
                        {
                            String line = reader.ReadLine();
                            // Section headers and lines without "=" are skipped. The key is the
                            // text before the first "=", and the value is the text between the
                            // first and any second "=".
                            if (!line.StartsWith("[") && !String.IsNullOrEmpty(line) && line.Contains("="))
                                {
                                String[] res = line.Split(new Char[] { '=' });
                                rules.Add(res[0], Convert.ToBoolean(res[1]));
                            }
                        }
                    }
                }
                if (rules.Count > 0)
                {
                    #region Create new file
                    var document = new XmlDocument();
                    var scConfig = document.CreateElement("velviFenConfig");
                    document.AppendChild(scConfig);

                    var Generell = document.CreateElement("generell");
                    // Only SPLIT_PACKAGES is carried over into generell, under the name
                    // PackageSplitting. bool.ToString writes it as "True" or "False".
                    if(rules.ContainsKey("SPLIT_PACKAGES"))
                        Generell.AppendChild(document.CreateElement("PackageSplitting")).InnerText = rules["SPLIT_PACKAGES"].ToString();
                    scConfig.AppendChild(Generell);

                    var Shops = document.CreateElement("shops");
                    scConfig.AppendChild(Shops);

                        var Amazon = document.CreateElement("amazon");
                        Shops.AppendChild(Amazon);

                            // The Amazon order flags have no INI counterpart, so they get the same
                            // fixed values that CreateBasicDscConfig writes.
                            var Order = document.CreateElement("order");
                            Amazon.AppendChild(Order);
                            Order.AppendChild(document.CreateElement("canceled")).InnerText = "false";
                            Order.AppendChild(document.CreateElement("partiallyShipped")).InnerText = "true";
                            Order.AppendChild(document.CreateElement("pending")).InnerText = "false";
                            Order.AppendChild(document.CreateElement("shipped")).InnerText = "false";
                            Order.AppendChild(document.CreateElement("unfulfillable")).InnerText = "false";
                            Order.AppendChild(document.CreateElement("unshipped")).InnerText = "true";

                        var Strato = document.CreateElement("strato");
                        Shops.AppendChild(Strato);

                            var Order2 = document.CreateElement("order");
                            Strato.AppendChild(Order2);

                            // Each rule whose key starts with "is" or "DoNot" is copied as an
                            // element under strato/order, so isPaid=True becomes
                            // <isPaid>True</isPaid>. Other keys are dropped unless handled
                            // separately. A key that is not a valid XML name makes CreateElement
                            // throw, and the outer catch logs it.
                            foreach (var item in rules)
                            {
                                if (item.Key.StartsWith("is") || item.Key.StartsWith("DoNot"))
                                    Order2.AppendChild(document.CreateElement(item.Key)).InnerText = item.Value.ToString();
                            }
                            // The Artikelbeschreibung rule feeds two importAttributes elements,
                            // one in strato/order and one in a new strato/articleimport element.
                            // Without that rule neither element is written.
                            if(rules.ContainsKey("Artikelbeschreibung"))
                            { 
                                Order2.AppendChild(document.CreateElement("importAttributes")).InnerText = rules["Artikelbeschreibung"].ToString();
                                var ArticleGen = document.CreateElement("articleimport");
                                ArticleGen.AppendChild(document.CreateElement("importAttributes")).InnerText = rules["Artikelbeschreibung"].ToString();
                                Strato.AppendChild(ArticleGen);
                            }
                    #endregion
                    // The INI file is deleted only after the whole document has been built, so an
                    // exception while building leaves the original file untouched.
                    File.Delete(path);
                    document.Save(path);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        #region Backup
        /// <summary>
        /// Writes the complete default document and then runs the upgrade, so a new file also
        /// receives the splitting amount, eBay and security-protocol entries. Unlike the other
        /// steps it has no try/catch. A failing Save reaches the caller, and when that caller is
        /// the constructor, construction fails.
        /// </summary>
        public void CreateBasicDscConfig()
        {
            // Create XML and add basic values.
            var document = new XmlDocument();
            var scConfig = document.CreateElement("velviFenConfig");
            document.AppendChild(scConfig);

            var Generell = document.CreateElement("generell");
            Generell.AppendChild(document.CreateElement("PackageSplitting")).InnerText = "true";
            scConfig.AppendChild(Generell);

            var Shops = document.CreateElement("shops");
            scConfig.AppendChild(Shops);

                var Amazon = document.CreateElement("amazon");
                Shops.AppendChild(Amazon);

                    var Order = document.CreateElement("order");
                    Amazon.AppendChild(Order);
                    Order.AppendChild(document.CreateElement("canceled")).InnerText = "false";
                    Order.AppendChild(document.CreateElement("partiallyShipped")).InnerText = "true";
                    Order.AppendChild(document.CreateElement("pending")).InnerText = "false";
                    Order.AppendChild(document.CreateElement("shipped")).InnerText = "false";
                    Order.AppendChild(document.CreateElement("unfulfillable")).InnerText = "false";
                    Order.AppendChild(document.CreateElement("unshipped")).InnerText = "true";

                var Strato = document.CreateElement("strato");
                Shops.AppendChild(Strato);

                    var Order2 = document.CreateElement("order");
                    Strato.AppendChild(Order2);

                    // The element names here match the "is" and "DoNot" keys that
                    // updateConfigToXml copies from an INI file, so both paths build the same
                    // strato/order structure.
                    Order2.AppendChild(document.CreateElement("isViewed")).InnerText = "True";
                    Order2.AppendChild(document.CreateElement("isNotViewed")).InnerText = "True";
                    Order2.AppendChild(document.CreateElement("isInProcess")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("isPending")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("isReadyForShipping")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("isPartlyDispatched")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("isDispatched")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("isShipped")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("isPartlyPaid")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("isPaid")).InnerText = "True";
                    Order2.AppendChild(document.CreateElement("isPartlyInvoiced")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("isInvoiced")).InnerText = "False";
                    Order2.AppendChild(document.CreateElement("DoNotImportArchivedOrders")).InnerText = "True";
                    Order2.AppendChild(document.CreateElement("DoNotImportClosedOrders")).InnerText = "True";
                    Order2.AppendChild(document.CreateElement("DoNotImportCancelledOrders")).InnerText = "True";
                    Order2.AppendChild(document.CreateElement("importAttributes")).InnerText = "True";

                    var ArticleGen = document.CreateElement("articleimport");
                    ArticleGen.AppendChild(document.CreateElement("importAttributes")).InnerText = "true";
                    Strato.AppendChild(ArticleGen);

            document.Save(configPath);
            updateConfigToNewer();
        }
        #endregion

        /// <summary>
        /// Loads the file once and passes the same in-memory document through each writer. The
        /// order is required: writeEbay creates shops/ebay, which writeEbayFormatting selects, and
        /// writeEbayFormatting creates the formatting element that writeOldEbayFormatting selects.
        /// If a selection finds nothing, AppendChild on null throws. The catch logs it and the
        /// remaining writers are skipped, while changes already saved by earlier writers remain.
        /// </summary>
        private void updateConfigToNewer()
        {
            try
            {
                var document = new XmlDocument();
                document.Load(configPath);
                writePackageSplittingAmount(document);
                writeEbay(document);
                writeEbayFormatting(document);
                writeOldEbayFormatting(document);
                writeSecurityProtocols(document);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        #region methods to write several general and ebay config values
        /// <summary>
        /// Adds generell/PackageSplittingAmount with the value 100 when the reader reports it
        /// missing. If the document has no generell element, it neither appends nor saves.
        /// </summary>
        private void writePackageSplittingAmount(XmlDocument doc)
        {
            if (!ConfigFileReader.DoesConfigValueExist(new string[2] { "generell", "PackageSplittingAmount" }))
            {
                // The "//" step matches generell at any depth below the root element, and
                // SelectSingleNode returns the first match in document order.
                var generell = doc.SelectSingleNode("velviFenConfig//generell");
                var newNode = doc.CreateNode(XmlNodeType.Element, "PackageSplittingAmount", null);
                newNode.InnerText = "100";
                if (generell != null)
                {
                    generell.AppendChild(newNode);
                    doc.Save(configPath);
                }
            }
        }

        /// <summary>
        /// Adds the shops/ebay section with a PaidStatusCode element that holds one child per
        /// listed status name. There are 15 children set to "false" and 4 set to "true", 19 in all.
        /// The file is saved once after the empty PaidStatusCode is attached and again after the
        /// children are added.
        /// </summary>
        private void writeEbay(XmlDocument doc)
        {
            if (!ConfigFileReader.DoesConfigValueExist(new string[2] { "shops", "ebay" }))
            {
                var shops = doc.SelectSingleNode("velviFenConfig//shops");
                var ebay = doc.CreateElement("ebay");
                shops.AppendChild(ebay);

                XmlElement PaidStatusCode = doc.CreateElement("PaidStatusCode");
                ebay.AppendChild(PaidStatusCode);
                doc.Save(configPath);

                // The new element is looked up again by XPath instead of reusing PaidStatusCode.
                // Because the existence check found no ebay section, this match is the element
                // just created.
                XmlNode psCode = doc.SelectSingleNode("velviFenConfig//ebay//PaidStatusCode");

                List<string> falseList = new List<string>()
                {
                    "NotPaid",
                    "PaymentPendingWithPayPal",
                    "PaymentPendingWithEscrow",
                    "PaidWithEscrow",
                    "EscrowPaymentCancelled",
                    "PaymentPendingWithPaisaPay",
                    "PaidWithPaisaPay",
                    "PaymentPending",
                    "PaymentPendingWithPaisaPayEscrow",
                    "PaidWithPaisaPayEscrow",
                    "PaisaPayNotPaid",
                    "Refunded",
                    "WaitingForCODPayment",
                    "PaidCOD",
                    "CustomCode"
                };

                List<string> trueList = new List<string>()
                {
                    "BuyerHasNotCompletedCheckout",
                    "PaidWithPayPal",
                    "MarkedAsPaid",
                    "Paid"
                };

                XmlNode newNode;
                // Children are appended from the false list first and the true list second, so
                // their document order follows the two lists.
                foreach (string node in falseList)
                {
                    newNode = doc.CreateNode(XmlNodeType.Element, node, null);
                    newNode.InnerText = "false";
                    psCode.AppendChild(newNode);
                }
                foreach (string node in trueList)
                {
                    newNode = doc.CreateNode(XmlNodeType.Element, node, null);
                    newNode.InnerText = "true";
                    psCode.AppendChild(newNode);
                }

                doc.Save(configPath);
            }
        }

        /// <summary>
        /// Adds a formatting element under shops/ebay holding useShippingAsPaymentAdress = false.
        /// It needs writeEbay to have run first on the same document, since without an ebay element
        /// the selection is null and AppendChild throws.
        /// </summary>
        private void writeEbayFormatting(XmlDocument doc)
        {
            if (!ConfigFileReader.DoesConfigValueExist(new string[4] { "shops", "ebay", "formatting", "useShippingAsPaymentAdress" }))
            {
                var ebay = doc.SelectSingleNode("velviFenConfig//shops//ebay");
                var formatting = doc.CreateElement("formatting");
                ebay.AppendChild(formatting);
                
                XmlElement newElement = doc.CreateElement("useShippingAsPaymentAdress");
                newElement.InnerText = "false";
                formatting.AppendChild(newElement);
               
                doc.Save(configPath);
            }
        }
        /// <summary>
        /// Adds useShippingAsMainAdress = false to the first shops/ebay/formatting element, which
        /// writeEbayFormatting creates when the file lacks it.
        /// </summary>
        private void writeOldEbayFormatting(XmlDocument doc)
        {
            if (!ConfigFileReader.DoesConfigValueExist(new string[4] { "shops", "ebay", "formatting", "useShippingAsMainAdress" }))
            {
                var formatting = doc.SelectSingleNode("velviFenConfig//shops//ebay//formatting");
                XmlElement newElement = doc.CreateElement("useShippingAsMainAdress");
                newElement.InnerText = "false";
                formatting.AppendChild(newElement);

                doc.Save(configPath);
            }
        }
        #endregion

        /// <summary>
        /// Adds generell/SecurityProtocols with a comma-separated list of protocol names when
        /// missing. As the last writer, a failure here still leaves every earlier addition saved.
        /// </summary>
        private void writeSecurityProtocols(XmlDocument doc)
        {
            if (!ConfigFileReader.DoesConfigValueExist(new string[2] { "generell", "SecurityProtocols" }))
            {
                var generell = doc.SelectSingleNode("velviFenConfig//generell");
                var newNode = doc.CreateElement("SecurityProtocols");
                newNode.InnerText = "Tls12,Tls11,Tls";
                generell.AppendChild(newNode);
                doc.Save(configPath);
            }
        }
    }
}
