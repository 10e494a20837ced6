using System.Collections;
using de.welrotix.ShopConnector.CustomerServiceRef;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Properties;

namespace de.welrotix.ShopConnector.model.shops.ePages.service.customer
{
    /// <summary>
    /// Wraps the customer web service with the shared credential; results with an error are logged
    /// and skipped, not returned.
    /// </summary>
    internal class CustomerServiceClient
    {
        private readonly CustomerService stub;

        /// <summary>
        /// Konstruktor der CustomerServiceClient
        /// </summary>
        public CustomerServiceClient()
        {
            var settings = new Settings();

            stub = new CustomerService();
            var networkCredential = CredentialBuilder.GetCredential();
            stub.Credentials = networkCredential;
            stub.Timeout = 5000000;
            stub.PreAuthenticate = true;
            stub.Url = settings.WEBSERVICE_URL;
        }

        /// <summary>
        /// Diese Funktion ist fuer die Erstellung neuer Kunden.
        /// </summary>
        /// <param name="customers">Paket an Kundedaten fuer die Initialisierung der Erstellung</param>
        /// <returns>ArrayList rueckgabe: Liste an erstellten Kunden</returns>
        public ArrayList Create(TCreate_Input[] customers)
        {
            // Transport faults are not caught here and propagate to the caller.
            TCreate_Return[] createCustomers = stub.create(customers);



            //rueckgabeobjekt
            var rueckgabe = new ArrayList();
            foreach (TCreate_Return createCustomer in createCustomers)
            {
                if (createCustomer.Error == null)
                {
                    Logger.LogInfo("Erstellung des Kunden erfolreich: " + createCustomer.Path);
                    rueckgabe.Add(createCustomer);
                }
                else
                {
                    Logger.LogError("Erstellung des Kunden fehlerhaft: (Epages Fehler):\n" + createCustomer.Error.Message);
                }
            }

            return rueckgabe;
        }

        /// <summary>
        /// Diese Funktion liefert alle zu dem Kunden gehoerenden Informationen abhaengig von den 
        /// uebergebenen Parametern zurueck.
        /// </summary>
        /// <param name="CustomerPaths">Pfade zu den Kunden(-informationen) deren Informationen abgerufen 
        /// werden sollen</param>
        /// <param name="attributes">Liste an Attributen, deren Informationen abgerufen werden sollen</param>
        /// <param name="addressAtributes">Liste an Adressdaten, deren Informationen abgerufen werden sollen</param>
        /// <returns>ArrayList rueckgabe :Informationen zu dem Kunden</returns>
        public ArrayList getInfo(string[] CustomerPaths, string[] attributes, string[] addressAtributes)
        {
            try
            {
                TGetInfo_Return[] customersReturnValues = stub.getInfo(CustomerPaths, attributes, addressAtributes);

                var returnValues = new ArrayList();
                foreach (TGetInfo_Return customer in customersReturnValues)
                {
                    if (customer.Error == null)
                    {
                        Logger.LogInfo("Informationen zum Kunden erfolreich abgerufen: " + customer.Path);
                        returnValues.Add(customer);
                    }
                    else
                    {
                        Logger.LogError("Informationen zum Kunden fehlerhaft abgerufen: (Epages Fehler):\n" + customer.Error.Message);
                    }
                }
                return returnValues;
            }
            catch (System.Exception e)
            {
                Logger.LogError("Informationen zum Kunden fehlerhaft abgerufen: " + e.Message);
                return new ArrayList();
            }
        }
    }
}
