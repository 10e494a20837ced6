/*
 * Stamps the configured status names with the current time on each order listed in the result
 * file. SetOrdersStatuses builds one update input with those attributes, then ReadXmlInputFile
 * turns the file into customer/order paths. One update per path goes through OrderServiceClient,
 * reusing the same input object with only its Path changed. A false or unexpected reply stops the
 * loop with -1, and any exception is logged and also gives -1.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.model.shops.ePages.service.order;
using de.welrotix.ShopConnector.OrderServiceRef;
using de.welrotix.ShopConnector.Properties;

namespace de.welrotix.ShopConnector.model.shops.ePages.handling.status
{
    internal static class Status
    {
        /// <summary>
        ///     Diese Funktion holt sich eine Liste von offenen Artikelstatussen und setzt sie in der Xtcommerce/Epages
        ///     Datenbank.
        ///     Sie dient zur Synchronisation aller offenen Artikelstatuses.
        /// </summary>
        /// <param name="error">Das error-Field verweist auf einen String, der befuellt werden kann</param>
        /// <returns>int success: 1 = success; -1 = fehlgeschlagen;</returns>
        static public int SetOrdersStatuses(string error)
        {
            var settings = new Settings();
            string login = settings.WEBSERVICE_LOGIN;
            string resultFile = settings.WEBSERVICE_RESULT_FILEPATH;
            string webserviceURL = settings.WEBSERVICE_URL;

            var stub = new OrderServiceClient();
            var input = new TUpdate_Input();
            string[] statusliste = Properties.Settings.Default.SetOrderStatusList.Split('#');

            //Array zur Setzung der Attribute
            input.Attributes = new TAttribute[statusliste.Length];
            int attr = 0;
            //Setzung der Attribute
            foreach (string status in statusliste)  
            {
                // Empty pieces from the '#' split are skipped, e.g. "A#B#" gives attributes A and
                // B and leaves the third array slot null.
                if (status != "")
                {
                    var tAttribute = new TAttribute();
                    tAttribute.Name = status;
                    // Every attribute gets the same local time, formatted with a 24-hour clock and
                    // no time zone part.
                    tAttribute.Value = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    input.Attributes[attr] = tAttribute;
                    attr++;
                }
            }

            //Setzung der Orderpfad
            string[] pathHoster = login.Split('/');
            try
            {
                // A missing or unreadable file yields null here, and iterating it throws, so the
                // method ends in the catch with -1.
                ArrayList rueckgabeFileWithList = ReadXmlInputFile(resultFile);
                foreach (string orderPath in rueckgabeFileWithList)
                {
                    if ((webserviceURL.ToLower().Contains("wiso")) && (webserviceURL.ToLower().Contains("strato")))
                    {
                        // The whole login is the shop segment, e.g. login "demo" gives
                        // "/Shops/demo/Customers/<customer>/Orders/<order>".
                        input.Path = "/Shops/" + login + "/Customers/" + orderPath;
                    }
                    else
                    {
                        // The login's second and third '/'-separated pieces form the prefix, e.g.
                        // "x/Shops/Demo" gives "/Shops/Demo/Customers/..."; a login with fewer
                        // pieces throws and gives -1.
                        input.Path = "/" + pathHoster[1] + "/" + pathHoster[2] + "/Customers/" + orderPath;
                    }

                    // One order per call, since OrderServiceClient.Update reads only the first
                    // reply element.
                    TUpdate_Input[] orderToUpdate = { input };
                    Object result = stub.Update(orderToUpdate);

                    switch (result.GetType().Name)
                    {
                        case "Boolean":
                            return ((bool)result) ? 1 : -1;
                        case "TUpdate_Return":
                            break;
                        default:
                            return -1;
                    }
                }
                // Reached when every path updated, or when the file held no orders.
                return 1;
                
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message);   
                return -1;
            }
        }

        /// <summary>
        ///     Diese Funktion liest die Ergebnisdatei ein und liefert die Bestellungspfade
        ///     (Kundennummer/Orders/Bestellnummer) zurueck.
        /// </summary>
        /// <returns>ArrayList der Bestellungspfade; NULL, falls die Datei fehlt oder ein Fehler auftritt.</returns>
        private static ArrayList ReadXmlInputFile(string FileRef)
        {
            try
            {
                if (File.Exists(FileRef))
                {
                    var xDoc = new XmlDocument();
                    // A null resolver keeps Load from fetching external DTDs or entities.
                    xDoc.XmlResolver = null;
                    xDoc.Load(FileRef);
                    XmlNodeList orderNumberNodes = xDoc.SelectNodes("//BestellnummerShop");
                    XmlNodeList customerNumberNodes = xDoc.SelectNodes("//KundennummerWebshop");

                    var orderPaths = new ArrayList();
                    // Order and customer numbers pair by position across the whole document; with
                    // fewer customer nodes the indexer returns null, the access throws, and the
                    // method returns null.
                    for (int i = 0; i <= orderNumberNodes.Count - 1; i++)
                    {
                        orderPaths.Add(customerNumberNodes[i].InnerText + "/Orders/" + orderNumberNodes[i].InnerText);
                    }

                    return orderPaths;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message + " -> " + e.Source);
                return null;
            }

            // Reached only when the file does not exist.
            return null;
        }
    }
}
