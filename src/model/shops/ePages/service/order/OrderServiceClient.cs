using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Web;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.OrderServiceRef;
using de.welrotix.ShopConnector.Properties;

namespace de.welrotix.ShopConnector.model.shops.ePages.service.order
{
    /// <summary>
    /// Wraps the order web service; its Update returns either the updated order or false, never
    /// throws.
    /// </summary>
    public class OrderServiceClient
    {
        private readonly OrderService stub = new OrderService();

        public OrderServiceClient()
        {
            //Get Connection String From Config File
            var settings = new Settings();

            var networkCredential = CredentialBuilder.GetCredential();
            stub.PreAuthenticate = true;
            stub.Url = settings.WEBSERVICE_URL;
            // 5000000 ms is about 83 minutes.
            stub.Timeout = 5000000;
            stub.Credentials = networkCredential;
        }

        /// <summary>
        /// The stub cannot be used after this call.
        /// </summary>
        public void ClearStub()
        {
            stub.Dispose();
        }

        /// <summary>
        /// Diese Funktion ist fuer das Aktualisieren bestimmter Bestellungen im Shop.
        /// </summary>
        /// <param name="orders">Paket an Bestellungen, die Aktualisiert werden wollen.</param>
        /// <returns>
        /// Object rueckgabe 
        ///     = die aktualisierte Bestellung (TUpdate_Return),
        ///     = false, falls die Aktualisierung fehlgeschlagen ist.
        /// </returns>
        public Object Update(TUpdate_Input[] orders)
        {
            try
            {
                TUpdate_Return[] order_out = stub.update(orders);

                if (order_out != null)
                {
                    // Only the first result is checked, so callers should pass one order per call.
                    TUpdate_Return updatedOrder = order_out[0];
                    if (updatedOrder.Error == null)
                    {
                        Logger.LogInfo("Update der Bestellung erfolreich: " + updatedOrder.Path);
                        return updatedOrder;
                    }
                    Logger.LogError("Update der Bestellung fehlerhaft: " + updatedOrder.Error.Message);
                    return false;
                }
                else
                {
                    Logger.LogError("Update der Bestellung fehlerhaft: Order_out == null");
                    return false;
                }
            }
            catch (WebException ex)
            {
                Logger.LogError("OrderServiceClient.update:  - " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                Logger.LogError("OrderServiceClient.update:  - " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Diese Funktion dient der Informationsausgabe ueber Bestellungen
        /// ueber range aus der von Inputfile erhaltenden Bestellungspfade-Liste.
        /// </summary>
        /// <param name="orderPaths">Die Bestellungspfade (Kundenordnerstruktur)</param>
        /// <param name="attributes"> NULL = Alle Attribute, Bestellung</param>
        /// <param name="languages">NULL = Sprache der Anfrage, Bestellung</param>
        /// <param name="orderError">Epages-Error</param>
        /// <returns>
        /// ArrayList 
        ///     = Empfangene Bestellung(en),
        ///     = leere ArrayList bei ausgelesenen Bestellungen fehlerhaft noch NULL-Ausgabe
        /// </returns>
        public ArrayList getInfo(string[] orderPaths, string[] attributes, string[] languages, ref string orderError)
        {
            try
            {
                if (orderPaths.Length > 0)
                {
                    // The empty array and the "Id" list are passed to further getInfo parameters
                    // of the generated client, between attributes and languages.
                    TGetInfo_Return[] orders = stub.getInfo(orderPaths, attributes, new string[0], new string[] { "Id" }, languages);

                    var returnValues = new ArrayList();
                    foreach (TGetInfo_Return order in orders)
                    {
                        if (order.Error == null)
                        {
                            Logger.LogInfo("Informationen zur Bestellung erfolreich abgerufen: " + order.Path);
                            returnValues.Add(order);
                        }
                        else
                        {
                            orderError = Resources.ORDER_GETINFO_ERROR;
                            Logger.LogError("Informationen zur Bestellung fehlerhaft abgerufen: (Epages Fehler):\n" + order.Error.Message);
                        }
                    }
                    return returnValues;
                }
                return new ArrayList();
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message);
                orderError = Resources.ORDER_GETINFO_ERROR;
                return new ArrayList();
            }
        }

        /// <summary>
        /// Diese Funktion liefert eine Liste mit den Bestellungen zurueck, die den uebergebenen Suchparametern
        /// entsprechen.
        /// </summary>
        /// <param name="parameters">
        /// Die Suchparameter sind vom Typ:
        /// > inCustomerPath: der Pfad zum Kunden dessen Bestellungen durchsucht werden
        /// > inModifiedSinceDate: das Seriendatum seit dem nach Bestellungen gesucht werden soll
        /// > inFindSubtree: (ja/nein) innerhalb des Beriches des CustomerPath (beinhaltet alle Artikel aus Unterkategorien
        /// oder nur die Artikel der direkten Kategorie)
        /// > inFindAttribut: bestimmte der zurueckgebenden Arrays verwendeter Attribute
        /// > inRange: Bereichsangabe der zurueck zugebenden Daten (objekte)
        /// </param>
        /// <param name="orderError">Epages-Error</param>
        /// <returns>
        /// Die Liste an SubPfaden Pfaden: Array von Pfaden
        /// </returns>
        public String[] Find(TFind_Input parameters, ref string orderError)
        {
            try
            {
                // A null result from the service throws on Length and is reported as an error with
                // an empty array.
                string[] found = stub.find(parameters);
                Logger.LogInfo("Bestellungen gefunden: " + found.Length);
                return found;
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message);
                orderError = Resources.ORDER_GETINFO_ERROR;
                return new string[0];
            }
        }
    }
}
