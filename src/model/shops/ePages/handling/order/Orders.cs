/*
 * Queries the shop's order web service for orders whose status matches flags read from the config
 * file, and writes those orders to an XML export file. CheckConnection, FindOrders and GetOrders
 * each build a find filter through SetOrderStatusToFind and then call Find. Only GetOrders goes on
 * to load order details and pass them to writeXmlOrders, which also looks up each order's customer
 * and products through further service calls. The methods share state through static fields:
 * orderError carries the latest failure text, settings holds the loaded settings, and CSC is the
 * customer client that GetOrders creates and writeXmlOrders uses and then clears. Callers get 1
 * for success or orders found, 0 for none and -1 for failure.
 */
namespace de.welrotix.ShopConnector.model.shops.ePages.handling.order
{

    using ShopConnector.helperclass;
    using ShopConnector.OrderServiceRef;
    using ShopConnector.Properties;
    using ShopConnector.view;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.IO.Compression;
    using System.Windows.Forms;
    using System;
    
    /// <summary>
    /// Every member of this class is static, so the three fields below are process-wide: two
    /// exports running at the same time would read and overwrite the same error text, settings
    /// instance and customer client.
    /// </summary>
    class Orders
    {
        /// <summary>
        /// Replaced with a new Settings() by GetOrders, writeXmlOrders and SetOrderStatusToFind.
        /// SetOrderStatusToFind copies the three do-not-import flags into this instance, reads them
        /// back from it to choose the archived, cancelled and closed filters, and then saves it.
        /// </summary>
        private static Settings settings;
        /// <summary>
        /// Customer service client shared by two methods. GetOrders creates it before calling Find.
        /// writeXmlOrders calls getInfo on it once per exported order and sets it to null in its
        /// finally block. writeXmlOrders therefore only works after GetOrders has set this field.
        /// </summary>
        private static model.shops.ePages.service.customer.CustomerServiceClient CSC;

        /// <summary>
        /// Latest error text. It is passed by ref into the service calls so they can write their
        /// own messages into it. The methods here compare it with the empty string to decide
        /// success. Each assignment replaces the previous text; nothing is appended.
        /// </summary>
        public static string orderError = "";
        /// <summary>
        /// Tests the order service by running one Find with the configured status filter and
        /// discarding the found IDs. Returns 1 when orderError is empty after Find, and -1 when
        /// Find left a message or an exception occurred; in the second case the exception message
        /// replaces orderError. The stub is cleared in finally on every path.
        /// </summary>
        public static int CheckConnection(string error)
        {
            orderError = "";
            // The caller's text is placed in orderError before Find receives it by ref, so the
            // check below reads whatever Find leaves there. An empty argument starts the call with
            // no message.
            orderError = error;
            model.shops.ePages.service.order.OrderServiceClient os = new model.shops.ePages.service.order.OrderServiceClient();
            try
            {
                TFind_Input findstatus = new TFind_Input();
                // Orderstatus zuordnen
                SetOrderStatusToFind(findstatus);
                // The IDs that Find returns are ignored here; only the error text it leaves in
                // orderError counts.
                os.Find(findstatus, ref orderError);

                if (orderError.Equals(""))
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                orderError = ex.Message;
                return -1;
            }
            finally
            {
                // ClearStub is called in finally, so it runs on success, after an error message
                // and after an exception alike.
                os.ClearStub();
                os = null;
            }
        }

        /// <summary>
        /// sucht im Shop nach Bestellungen
        /// </summary>
        /// <returns></returns>
        public static int FindOrders()
        {
            // Reports whether any order matches the configured filter, without fetching order
            // details. Returns 1 when Find returns at least one ID and 0 when it returns none.
            // Returns -1 when orderError is non-empty after Find or an exception occurs; in the
            // exception case the exception message replaces orderError.
            try
            {
                model.shops.ePages.service.order.OrderServiceClient os = new model.shops.ePages.service.order.OrderServiceClient();
                TFind_Input findstatus = new TFind_Input();
                // Orderstatus zuordnen
                SetOrderStatusToFind(findstatus);
                
                // Only the length of the returned ID array matters here. An empty array with no
                // error is the normal no-orders case and gives 0.
                string[] orders =  os.Find(findstatus, ref orderError);
                if (orderError.Equals(""))
                {
                    if (orders.Length == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                orderError = ex.Message;
                return -1;
            }

        }

        /// <summary>
        /// Methode zum Holen der Bestellungen aus dem Webshop. Die Methode wird im Backgroundworker ausgeführt.
        /// In diesem Thread wird auch die XML-Datei erzeugt.
        /// </summary>
        /// <param name="error"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        public static int GetOrders(string error, formWorker worker)
        {
            // Runs a full export. It filters and finds orders, loads their details, checks the
            // target file path from the settings and writes the XML through writeXmlOrders, whose
            // result it returns (1, or 0 when there are no orders). Both service clients are
            // created before anything else because writeXmlOrders reads CSC. Returns -1 when Find
            // reports an error, when the path is rejected or when anything throws.
            model.shops.ePages.service.order.OrderServiceClient os = new model.shops.ePages.service.order.OrderServiceClient();
            CSC = new model.shops.ePages.service.customer.CustomerServiceClient();
            try
            {
                orderError = error;
                // The export path is read from freshly loaded settings. SetOrderStatusToFind below
                // replaces this instance again, but sFileRef has already been read from it by
                // then.
                settings = new Settings();
                string sFileRef = settings.WEBSERVICE_RESULT_FILEPATH;
                TFind_Input findstatus = new TFind_Input();
                // Orderstatus zuordnen
                SetOrderStatusToFind(findstatus);
                
                string[] orders = os.Find(findstatus, ref orderError);

                if (orderError.Equals(""))
                {
                    // getInfo is asked for the CustomerComment attribute only, which is why
                    // writeXmlOrders can read the order comment as Attributes[0]. An error that
                    // getInfo writes into orderError does not stop the export; it only takes
                    // precedence over the file-name message further down.
                    ArrayList importedOrders = os.getInfo(orders, 
                        new string[] { "CustomerComment" },
                        new string[] { },
                        ref orderError);

                    // Each returned item is cast to TGetInfo_Return as it is copied. An item of
                    // another type throws InvalidCastException, which the outer catch logs and
                    // turns into -1.
                    ArrayList orderList = new ArrayList();
                    foreach (TGetInfo_Return importedOrder in importedOrders)
                    {
                        orderList.Add(importedOrder);
                    }

                    // The path is checked only after both service calls, so orders are fetched
                    // even when the path turns out to be unusable. In that case no file is opened
                    // and -1 is returned.
                    if (IsFileNameValid(sFileRef))
                    {
                        worker.setUserStatusMessage(orderList.Count + " Bestellungen gefunden.", -1);
                        return writeXmlOrders(orderList, sFileRef, worker);
                    }
                    else
                    {
                        // IsFileNameValid may already have put an exception message into
                        // orderError, and getInfo may have too. The generic invalid-path text is
                        // used only when neither did.
                        if (orderError.Equals(""))
                        {
                            orderError = "XML Import-Datei Bestellungen " + sFileRef + ": ungültiger Dateiname.";
                        }
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // This branch only logs the message and stack trace. A caller that reads
                // orderError after this -1 sees whatever text was there before the exception.
                Logger.LogError("Orders: " + ex.Message);
                Logger.LogError("Orders: StackTraces -> " + Environment.NewLine + ex.StackTrace);
                return -1;
            }
            finally
            {
                // Only the order client is cleared here. CSC is set to null by writeXmlOrders, so
                // when the export fails before writeXmlOrders runs, CSC keeps the client created
                // above until the next GetOrders replaces it.
                os.ClearStub();
                os = null;
            }
        }

        /// <summary>
        /// In dieser Methode wird die XML-Auftragsexportdatei geschrieben.
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="fileRef"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        private static int writeXmlOrders(ArrayList orders, string fileRef, formWorker worker)
        {
            // Writes one Bestellvorgang element per order inside an OrderNotification root in the
            // given file. Returns 1, or 0 when the list is empty, or -1 after any exception. Each
            // order gets header fields, customer, bank, delivery and billing data, freight and
            // surcharge amounts, and then one BestellArtikel each for every product, deposit and
            // shipping option. The method calls the customer service once per order and the
            // product service for each product line, so the number of remote calls grows with the
            // number of orders and products.
            XmlTextWriter xmlwriter = null;
            settings = new Settings();
            try
            {
                // The progress maximum is the number of orders passed in. This includes orders
                // that are skipped below for having no product lines, so progress still reaches
                // the maximum.
                worker.SetMaxValue(orders.Count);
                // XML-Datei öffnen
                xmlwriter = new XmlTextWriter(fileRef, Encoding.UTF8);
                // Opening the writer on fileRef creates or overwrites the file in UTF-8.
                // WriteStartDocument(true) writes the XML declaration with standalone set to yes.
                xmlwriter.WriteStartDocument(true);
                // The comment holds the local time of the export, formatted by DateTime's ToString
                // under the current culture.
                xmlwriter.WriteComment(DateTime.Now + " - Transfer Shopbestellungen");
                xmlwriter.WriteStartElement("OrderNotification");

                // Anfang PositionsNummer
                int i_positionsnummer = 1;

                // i_positionsnummer is set once, before this loop, so position numbers continue
                // across all orders in the file. For example, an order with two products takes 1
                // and 2, and the next order's first product gets 3. Deposit and shipping-option
                // lines draw from the same counter.
                for (int x = 0; x < orders.Count; x++)
                {
                    // The second argument runs from 1 to orders.Count, which matches the maximum
                    // set above. The status text shows the same 1-based number.
                    worker.setUserStatusMessage("Bestellung " + (x + 1) + " von " + orders.Count + " wird abgeholt...", x + 1);

                    TGetInfo_Return order = (TGetInfo_Return)orders[x];
                    // An order whose ProductLineItems is null produces no Bestellvorgang at all,
                    // so none of its header, customer or cost data reaches the file.
                    if (order.LineItemContainer.ProductLineItems != null)
                    {
                        xmlwriter.WriteStartElement("Bestellvorgang");
                        xmlwriter.WriteElementString("BestellnummerShop", order.Alias);
                        // CreationDate is written through ToString() rather than WriteValue, so
                        // its text format is whatever that type's ToString produces.
                        xmlwriter.WriteElementString("Bestelldatum", order.CreationDate.ToString());

                        xmlwriter.WriteStartElement("BestellwertBrutto");
                        // GrandTotal is always written as the gross order value, whatever the
                        // TaxModel is. WriteValue formats it in the XML number format, independent
                        // of the current culture.
                        xmlwriter.WriteValue(order.LineItemContainer.GrandTotal);
                        xmlwriter.WriteEndElement();

                        xmlwriter.WriteElementString("Wunschlieferdatum", "");

                        try
                        {
                            // With no ShippingLineItem, this block writes no Lieferart element at
                            // all. With a line item present, the shipping method reference is used
                            // when it is set, and the line item's name otherwise.
                            if (order.LineItemContainer.ShippingLineItem != null)
                            {
                                if (order.LineItemContainer.ShippingLineItem.ShippingMethod != null)
                                {
                                    // The reference is cut after the text ShippingMethods. That
                                    // text has 15 characters, so adding 16 also skips the one
                                    // character that follows it, and any quotes are then removed;
                                    // a made-up value x/ShippingMethods/Std gives Std. When the
                                    // text is missing, IndexOf returns -1 and the cut starts at
                                    // index 15. A reference shorter than that throws, and the
                                    // catch below handles it.
                                    string shippingMethod = order.LineItemContainer.ShippingLineItem.ShippingMethod.Substring(
                                        order.LineItemContainer.ShippingLineItem.ShippingMethod.IndexOf("ShippingMethods") + 16).Replace("\"", "");
                                    xmlwriter.WriteElementString("Lieferart", shippingMethod);
                                }
                                else
                                {
                                    // Without a method reference, the line item's display name is
                                    // written as the delivery type.
                                    xmlwriter.WriteElementString("Lieferart", order.LineItemContainer.ShippingLineItem.Name);
                                }
                            }
                        }
                        catch
                        {
                            // Any exception in the block above, such as the Substring on a short
                            // reference, results in an empty Lieferart, and the rest of the order
                            // is still written.
                            xmlwriter.WriteElementString("Lieferart", "");
                        }

                        if (order.LineItemContainer.PaymentLineItem != null)
                        {
                            try
                            {
                                if (order.LineItemContainer.PaymentLineItem.PaymentMethod != null)
                                {
                                    // This uses the same cut as for shipping. PaymentMethods has
                                    // 14 characters, so adding 15 skips it plus one following
                                    // character, and quotes are removed; a made-up
                                    // x/PaymentMethods/Inv gives Inv. With no PaymentLineItem, no
                                    // Zahlungsart element is written; an exception in this block
                                    // writes an empty one.
                                    string paymentmethod = order.LineItemContainer.PaymentLineItem.PaymentMethod.Substring(
                                        order.LineItemContainer.PaymentLineItem.PaymentMethod.IndexOf("PaymentMethods") + 15).Replace("\"", "");
                                    xmlwriter.WriteElementString("Zahlungsart", paymentmethod);
                                }
                                else
                                {
                                    xmlwriter.WriteElementString("Zahlungsart", order.LineItemContainer.PaymentLineItem.Name);
                                }
                            }
                            catch
                            {
                                xmlwriter.WriteElementString("Zahlungsart", "");
                            }
                        }

                        // The five order extra fields are always written empty. The comment
                        // element below reads Attributes[0], which is the CustomerComment
                        // attribute requested by GetOrders, and writes an empty string when its
                        // value is null.
                        xmlwriter.WriteElementString("ZusatzfeldBestellung1", "");
                        xmlwriter.WriteElementString("ZusatzfeldBestellung2", "");
                        xmlwriter.WriteElementString("ZusatzfeldBestellung3", "");
                        xmlwriter.WriteElementString("ZusatzfeldBestellung4", "");
                        xmlwriter.WriteElementString("ZusatzfeldBestellung5", "");

                        // Bestellkommentar
                        xmlwriter.WriteElementString("AnmerkungenBestellung", order.Attributes[0].Value != null ? order.Attributes[0].Value : "");

                        // Kundendaten opens here and stays open until after Frachtkosten. Kunde is
                        // closed after the customer extra fields, so Kontodaten,
                        // AbweichendLieferung, AbweichendRechnung and Frachtkosten sit next to
                        // Kunde as children of Kundendaten.
                        xmlwriter.WriteStartElement("Kundendaten");
                        xmlwriter.WriteStartElement("Kunde");
                        // The order carries only a customer reference, so one getInfo call on CSC
                        // per order fetches the customer record. The first result is taken, and
                        // only its Alias is used, written as the shop customer number. A failing
                        // call ends the whole export through the outer catch.
                        CustomerServiceRef.TGetInfo_Return customer;
                        //Kundendaten aus extra Service holen
                        customer = (CustomerServiceRef.TGetInfo_Return)CSC.getInfo(new string[] { order.Customer },  new string[] { },
                            new string[] { })[0];

                        // Kundennummer is always written empty; the shop's own number goes into
                        // KundennummerWebshop on the next line.
                        xmlwriter.WriteElementString("Kundennummer", "");
                        xmlwriter.WriteElementString("KundennummerWebshop", customer.Alias);
                        xmlwriter.WriteElementString("Firmenname", order.BillingAddress.Company);
                        xmlwriter.WriteElementString("Firmenzusatzname", order.BillingAddress.AddressExtension);
                        xmlwriter.WriteElementString("PersonAnrede", order.BillingAddress.Salutation);
                        // Gender maps the value 1 to m and any other non-null value to w; a null
                        // gender gives an empty string. The delivery and billing blocks below use
                        // the same mapping.
                        xmlwriter.WriteElementString("PersonGeschlecht", (order.BillingAddress.Gender != null) ? (order.BillingAddress.Gender.Equals("1") ? "m" : "w") : "");

                        xmlwriter.WriteElementString("PersonNachname", order.BillingAddress.LastName);
                        xmlwriter.WriteElementString("PersonVorname", order.BillingAddress.FirstName);
                        // getStreetName joins Street and Street2 with a comma and leaves out parts
                        // that are null or empty.
                        xmlwriter.WriteElementString("Strasse", getStreetName(order.BillingAddress.Street, order.BillingAddress.Street2));
                        xmlwriter.WriteElementString("Postleitzahl", order.BillingAddress.Zipcode);
                        xmlwriter.WriteElementString("Ort", order.BillingAddress.City);

                        // ParseISOCode returns at most one name/code pair, and the loop copies it
                        // out. For a code the method does not know, both strings stay empty. For
                        // example, CountryID 276 gives Land Deutschland and Laendercode DE. The
                        // two values are reused later in the billing block.
                        Dictionary<string, string> countryCodes = Orders.ParseISOCode(order.BillingAddress.CountryID);
                        string sCountryName, sCountryCode;
                        sCountryName = "";
                        sCountryCode = "";
                        foreach (KeyValuePair<string, string> pair in countryCodes)
                        {
                            sCountryName = pair.Key;
                            sCountryCode = pair.Value;
                        }
                        xmlwriter.WriteElementString("Laendercode", sCountryCode);
                        xmlwriter.WriteElementString("Land", sCountryName);
                        xmlwriter.WriteElementString("Email", order.BillingAddress.EMail);
                        xmlwriter.WriteElementString("Telefon", order.BillingAddress.Phone);
                        xmlwriter.WriteElementString("Fax", order.BillingAddress.Fax);

                        xmlwriter.WriteElementString("Umsatzsteueridentnummer", order.BillingAddress.VATID);

                        xmlwriter.WriteElementString("ZusatzfeldKunde1", "");
                        xmlwriter.WriteElementString("ZusatzfeldKunde2", "");
                        xmlwriter.WriteElementString("ZusatzfeldKunde3", "");
                        xmlwriter.WriteElementString("ZusatzfeldKunde4", "");
                        xmlwriter.WriteElementString("ZusatzfeldKunde5", "");
                        xmlwriter.WriteEndElement();

                        // All four values start empty, so whichever pair the routing below does
                        // not pick is written as empty elements. For each order, either the
                        // account number and bank code are filled or the IBAN and BIC are, never
                        // both.
                        String accountnumber = "", bankcode = "", iban = "", bic = "";
                        long num = 0;

                        // The two fields are routed by content: if both parse as numbers they are
                        // written as account number and bank code, otherwise as IBAN and BIC. The
                        // TryParse result in num is discarded. A long holds every ten-digit
                        // account number.
                        bool isAccountNumber = long.TryParse(order.BillingAddress.BankAccountNo, out num);
                        bool isBankCode = long.TryParse(order.BillingAddress.BankCode, out num);

                        if (isAccountNumber && isBankCode)
                        {
                            accountnumber = order.BillingAddress.BankAccountNo;
                            bankcode = order.BillingAddress.BankCode;
                        }
                        else
                        {
                            iban = order.BillingAddress.BankAccountNo;
                            bic = order.BillingAddress.BankCode; 
                        }
                        // The account holder and bank name are written as given, whichever of the
                        // two pairs was chosen above.
                        xmlwriter.WriteStartElement("Kontodaten");
                        xmlwriter.WriteElementString("BankkontoInhaber", order.BillingAddress.BankAccountHolder);
                        xmlwriter.WriteElementString("Bankkontonummer", accountnumber);
                        xmlwriter.WriteElementString("BankkontoBLZ", bankcode);
                        xmlwriter.WriteElementString("BankkontoBIC", bic);
                        xmlwriter.WriteElementString("BankkontoIBAN", iban);
                        xmlwriter.WriteElementString("BankkontoBankName", order.BillingAddress.BankName);
                        xmlwriter.WriteEndElement();

                        // AbweichendLieferung always contains the same fifteen elements. They are
                        // filled from ShippingAddress when the order has one, and all written
                        // empty otherwise.
                        xmlwriter.WriteStartElement("AbweichendLieferung");
                        if (order.ShippingAddress != null)
                        {

                            // The country is resolved the same way as for billing, but into
                            // separate variables, so the billing values stay available for
                            // AbweichendRechnung.
                            Dictionary<string, string> additionalCountryCodes = Orders.ParseISOCode(order.ShippingAddress.CountryID);
                            string sAdditionalCountryName, sAdditionalCountryCode;
                            sAdditionalCountryName = "";
                            sAdditionalCountryCode = "";
                            foreach (KeyValuePair<string, string> pair in additionalCountryCodes)
                            {
                                sAdditionalCountryName = pair.Key;
                                sAdditionalCountryCode = pair.Value;
                            }

                            xmlwriter.WriteElementString("abweichendLieferungFirmenname", order.ShippingAddress.Company);
                            // Firmenzusatz is always empty for delivery. The delivery address
                            // extension is appended to the street instead, as the third part given
                            // to getStreetName: parts A 1, empty and B give A 1, B.
                            xmlwriter.WriteElementString("abweichendLieferungFirmenzusatz", "");
                            xmlwriter.WriteElementString("abweichendLieferungPersAnrede", order.ShippingAddress.Salutation);
                            xmlwriter.WriteElementString("abweichendLieferungPersGeschl", order.ShippingAddress.Gender != null ? (order.ShippingAddress.Gender.Equals("1") ? "m" : "w") : "");
                            xmlwriter.WriteElementString("abweichendLieferungPersTitel", order.ShippingAddress.Title);
                            xmlwriter.WriteElementString("abweichendLieferungPersNachname", order.ShippingAddress.LastName);
                            xmlwriter.WriteElementString("abweichendLieferungPersVorname", order.ShippingAddress.FirstName);
                            xmlwriter.WriteElementString("abweichendLieferungStrasse", getStreetName(order.ShippingAddress.Street, order.ShippingAddress.Street2, order.ShippingAddress.AddressExtension));
                            xmlwriter.WriteElementString("abweichendLieferungPostleitzahl", order.ShippingAddress.Zipcode);
                            xmlwriter.WriteElementString("abweichendLieferungOrt", order.ShippingAddress.City);
                            xmlwriter.WriteElementString("abweichendLieferungLaendercode", sAdditionalCountryCode);
                            xmlwriter.WriteElementString("abweichendLieferungLand", sAdditionalCountryName);
                            xmlwriter.WriteElementString("abweichendLieferungEmail", order.ShippingAddress.EMail);
                            xmlwriter.WriteElementString("abweichendLieferungTelefon", order.ShippingAddress.Phone);
                            xmlwriter.WriteElementString("abweichendLieferungFax", order.ShippingAddress.Fax);
                        }
                        else
                        {
                            xmlwriter.WriteElementString("abweichendLieferungFirmenname", "");
                            xmlwriter.WriteElementString("abweichendLieferungFirmenzusatz", "");
                            xmlwriter.WriteElementString("abweichendLieferungPersAnrede", "");
                            xmlwriter.WriteElementString("abweichendLieferungPersGeschl", "");
                            xmlwriter.WriteElementString("abweichendLieferungPersTitel", "");
                            xmlwriter.WriteElementString("abweichendLieferungPersNachname", "");
                            xmlwriter.WriteElementString("abweichendLieferungPersVorname", "");
                            xmlwriter.WriteElementString("abweichendLieferungStrasse", "");
                            xmlwriter.WriteElementString("abweichendLieferungPostleitzahl", "");
                            xmlwriter.WriteElementString("abweichendLieferungOrt", "");
                            xmlwriter.WriteElementString("abweichendLieferungLaendercode", "");
                            xmlwriter.WriteElementString("abweichendLieferungLand", "");
                            xmlwriter.WriteElementString("abweichendLieferungEmail", "");
                            xmlwriter.WriteElementString("abweichendLieferungTelefon", "");
                            xmlwriter.WriteElementString("abweichendLieferungFax", "");
                        }
                        xmlwriter.WriteEndElement(); // abweichendLieferung schließen

                        // Daten Rechnung
                        xmlwriter.WriteStartElement("AbweichendRechnung");
                        // The billing block repeats the billing address already written under
                        // Kunde, adds the title, and reuses the country pair resolved there.
                        xmlwriter.WriteElementString("abweichendRechnungFirmenname", order.BillingAddress.Company);
                        xmlwriter.WriteElementString("abweichendRechnungFirmenzusatz", order.BillingAddress.AddressExtension);
                        xmlwriter.WriteElementString("abweichendRechnungPersAnrede", order.BillingAddress.Salutation);
                        xmlwriter.WriteElementString("abweichendRechnungPersGeschl", order.BillingAddress.Gender != null ? (order.BillingAddress.Gender.Equals("1") ? "m" : "w") : "");
                        xmlwriter.WriteElementString("abweichendRechnungPersTitel", order.BillingAddress.Title);
                        xmlwriter.WriteElementString("abweichendRechnungPersNachname", order.BillingAddress.LastName);
                        xmlwriter.WriteElementString("abweichendRechnungPersVorname", order.BillingAddress.FirstName);
                        xmlwriter.WriteElementString("abweichendRechnungStrasse", getStreetName(order.BillingAddress.Street, order.BillingAddress.Street2));
                        xmlwriter.WriteElementString("abweichendRechnungPostleitzahl", order.BillingAddress.Zipcode);
                        xmlwriter.WriteElementString("abweichendRechnungOrt", order.BillingAddress.City);
                        xmlwriter.WriteElementString("abweichendRechnungLaendercode", sCountryCode);
                        xmlwriter.WriteElementString("abweichendRechnungLand", sCountryName);
                        xmlwriter.WriteElementString("abweichendRechnungEmail", order.BillingAddress.EMail);
                        xmlwriter.WriteElementString("abweichendRechnungTelefon", order.BillingAddress.Phone);
                        xmlwriter.WriteElementString("abweichendRechnungFax", order.BillingAddress.Fax);
                        xmlwriter.WriteEndElement();

                        // Frachtkosten
                        xmlwriter.WriteStartElement("Frachtkosten");
                        // Freight goes into either the net or the gross element, depending on
                        // TaxModel; the tax percent is always empty. The comparison here is exact,
                        // so only the lower-case value net selects the net element. Without a
                        // ShippingLineItem, all three elements are written empty.
                        if (order.LineItemContainer.ShippingLineItem != null)
                        {
                            if (order.LineItemContainer.TaxModel.Equals("net"))
                            {
                                xmlwriter.WriteStartElement("FrachtkostenNetto");
                                xmlwriter.WriteValue(order.LineItemContainer.ShippingLineItem.LineItemPrice);
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteElementString("FrachtkostenBrutto", "");
                            }
                            else
                            {
                                xmlwriter.WriteElementString("FrachtkostenNetto", "");
                                xmlwriter.WriteStartElement("FrachtkostenBrutto");
                                xmlwriter.WriteValue(order.LineItemContainer.ShippingLineItem.LineItemPrice);
                                xmlwriter.WriteEndElement();
                            }
                            xmlwriter.WriteElementString("FrachtkostenMwStProzent", "");
                        }
                        else
                        {
                            xmlwriter.WriteElementString("FrachtkostenNetto", "");
                            xmlwriter.WriteElementString("FrachtkostenBrutto", "");
                            xmlwriter.WriteElementString("FrachtkostenMwStProzent", "");
                        }
                        xmlwriter.WriteEndElement(); // Frachkosten End
                        // Kunde was closed before Kontodaten, so this second end closes
                        // Kundendaten. Zuschlagkosten therefore sits directly inside
                        // Bestellvorgang.
                        xmlwriter.WriteEndElement(); // Kunde End
                        // Zuschlagkosten holds three numbered slots: 1 for payment fees, 2 for
                        // coupons and 3 for global value discounts. Each slot is written as a
                        // Netto, Brutto and MwStProzent triple in which at most one amount is
                        // filled.
                        xmlwriter.WriteStartElement("Zuschlagkosten");
                        TPaymentLineItem payLineItem = order.LineItemContainer.PaymentLineItem;
                        // Zahlungart
                        if (payLineItem != null)
                        {
                            // Slot 1 starts from the payment line price. When discount lines
                            // exist, only the first one is added to it. A sum of zero leaves the
                            // element empty: a fee of 2.5 with a discount of -2.5 adds up to 0 and
                            // writes an empty element, while 2.5 alone writes 2.5. Without a
                            // PaymentLineItem, all three slot-1 elements are empty.
                            float myPrice = payLineItem.LineItemPrice;

                            //PaymentSurchange
                            if (order.LineItemContainer.PaymentDiscountLineItems != null)
                            {
                                if (order.LineItemContainer.PaymentDiscountLineItems[0] != null)
                                {
                                    TPaymentDiscountLineItem paymentDiscount = order.LineItemContainer.PaymentDiscountLineItems[0];

                                    myPrice += paymentDiscount.LineItemPrice;

                                    // Here TaxModel is lowercased before the comparison, so Net or
                                    // NET also select the net element. The freight, coupon,
                                    // article, deposit and shipping-option branches compare
                                    // without lowercasing.
                                    if (order.LineItemContainer.TaxModel.ToLower().Equals("net"))
                                    {
                                        xmlwriter.WriteStartElement("ZuschlagkostenNetto1");
                                        if (myPrice != 0)
                                        {
                                            xmlwriter.WriteValue(myPrice);
                                        }
                                        xmlwriter.WriteEndElement();
                                        xmlwriter.WriteElementString("ZuschlagkostenBrutto1", "");
                                        xmlwriter.WriteElementString("ZuschlagkostenMwStProzent1", "");
                                    }
                                    else
                                    {
                                        xmlwriter.WriteElementString("ZuschlagkostenNetto1", "");
                                        xmlwriter.WriteStartElement("ZuschlagkostenBrutto1");
                                        if (myPrice != 0)
                                        {
                                            xmlwriter.WriteValue(myPrice);
                                        }
                                        xmlwriter.WriteEndElement();
                                        xmlwriter.WriteElementString("ZuschlagkostenMwStProzent1", "");
                                    }
                                }
                            }
                            else
                            {
                                // When there are no discount lines, this writes the same output as
                                // the branch above, using the payment price alone.
                                if (order.LineItemContainer.TaxModel.ToLower().Equals("net"))
                                {
                                    xmlwriter.WriteStartElement("ZuschlagkostenNetto1");
                                    if (myPrice != 0)
                                    {
                                        xmlwriter.WriteValue(myPrice);
                                    }
                                    xmlwriter.WriteEndElement();
                                    xmlwriter.WriteElementString("ZuschlagkostenBrutto1", "");
                                    xmlwriter.WriteElementString("ZuschlagkostenMwStProzent1", "");
                                }
                                else
                                {
                                    xmlwriter.WriteElementString("ZuschlagkostenNetto1", "");
                                    xmlwriter.WriteStartElement("ZuschlagkostenBrutto1");
                                    if (myPrice != 0)
                                    {
                                        xmlwriter.WriteValue(myPrice);
                                    }
                                    xmlwriter.WriteEndElement();
                                    xmlwriter.WriteElementString("ZuschlagkostenMwStProzent1", "");
                                }
                            }
                        }
                        else
                        {
                            xmlwriter.WriteElementString("ZuschlagkostenNetto1", "");
                            xmlwriter.WriteElementString("ZuschlagkostenBrutto1", "");
                            xmlwriter.WriteElementString("ZuschlagkostenMwStProzent1", "");
                        }

                        // Gutcheins
                        if (order.LineItemContainer.CouponLineItems != null)
                        {
                            // Every coupon writes its own slot-2 triple, so an order with two
                            // coupons gets two ZuschlagkostenNetto2 or two ZuschlagkostenBrutto2
                            // values. A positive price is divided by the quantity to give a unit
                            // amount: 10 with quantity 2 writes 5. A zero or negative price is
                            // written as is, without dividing. With no coupon list, all three
                            // slot-2 elements are written empty.
                            foreach (TCouponLineItem cli in order.LineItemContainer.CouponLineItems)
                            {
                                if (order.LineItemContainer.TaxModel.Equals("net"))
                                {
                                    xmlwriter.WriteStartElement("ZuschlagkostenNetto2");
                                    if (cli.LineItemPrice > 0)
                                    {
                                        xmlwriter.WriteValue(System.Convert.ToDouble(cli.LineItemPrice) / System.Convert.ToDouble(cli.Quantity));
                                    }
                                    else
                                    {
                                        xmlwriter.WriteValue(System.Convert.ToDouble(cli.LineItemPrice));
                                    }
                                    xmlwriter.WriteEndElement();
                                    xmlwriter.WriteElementString("ZuschlagkostenBrutto2", "");
                                    xmlwriter.WriteElementString("ZuschlagkostenMwStProzent2", "");
                                }
                                else
                                {
                                    xmlwriter.WriteElementString("ZuschlagkostenNetto2", "");
                                    xmlwriter.WriteStartElement("ZuschlagkostenBrutto2");
                                    if (cli.LineItemPrice > 0)
                                    {
                                        xmlwriter.WriteValue(System.Convert.ToDouble(cli.LineItemPrice) / System.Convert.ToDouble(cli.Quantity));
                                    }
                                    else
                                    {
                                        xmlwriter.WriteValue(System.Convert.ToDouble(cli.LineItemPrice));
                                    }
                                    xmlwriter.WriteEndElement();
                                    xmlwriter.WriteElementString("ZuschlagkostenMwStProzent2", "");
                                }
                            }
                        }
                        else
                        {
                            xmlwriter.WriteElementString("ZuschlagkostenNetto2", "");
                            xmlwriter.WriteElementString("ZuschlagkostenBrutto2", "");
                            xmlwriter.WriteElementString("ZuschlagkostenMwStProzent2", "");
                        }

                        // Globaler Wertrabatt nach Mindestbestellmenge...
                        if (order.LineItemContainer.GlobalValueDiscountLineItems != null)
                        {
                            // Each global value discount writes its own slot-3 triple with its
                            // price unchanged. The net case is chosen case-insensitively here.
                            foreach (TGlobalValueDiscountLineItem glvdli in order.LineItemContainer.GlobalValueDiscountLineItems)
                            {
                                if (order.LineItemContainer.TaxModel.ToLower().Equals("net"))
                                {
                                    xmlwriter.WriteStartElement("ZuschlagkostenNetto3");
                                    xmlwriter.WriteValue(glvdli.LineItemPrice);
                                    xmlwriter.WriteEndElement();
                                    xmlwriter.WriteElementString("ZuschlagkostenBrutto3", "");
                                    xmlwriter.WriteElementString("ZuschlagkostenMwStProzent3", "");
                                }
                                else
                                {
                                    xmlwriter.WriteElementString("ZuschlagkostenNetto3", "");
                                    xmlwriter.WriteStartElement("ZuschlagkostenBrutto3");
                                    xmlwriter.WriteValue(glvdli.LineItemPrice);
                                    xmlwriter.WriteEndElement();
                                    xmlwriter.WriteElementString("ZuschlagkostenMwStProzent3", "");
                                }
                            }
                        }
                        else
                        {
                            xmlwriter.WriteElementString("ZuschlagkostenNetto3", "");
                            xmlwriter.WriteElementString("ZuschlagkostenBrutto3", "");
                            xmlwriter.WriteElementString("ZuschlagkostenMwStProzent3", "");
                        }
                        xmlwriter.WriteEndElement(); // Zuschlagkosten End

                        // This check always passes at this point, because orders with null
                        // ProductLineItems were skipped above.
                        if (order.LineItemContainer.ProductLineItems != null)
                        {
                            // One BestellArtikel is written per product line, numbered from the
                            // shared counter. The internal article number is left empty, and the
                            // shop SKU identifies the article.
                            foreach (TProductLineItemOut product in order.LineItemContainer.ProductLineItems)
                            {
                                xmlwriter.WriteStartElement("BestellArtikel");
                                xmlwriter.WriteElementString("Positionsnummer", i_positionsnummer.ToString());
                                i_positionsnummer++;
                                xmlwriter.WriteElementString("Artikelnummer", "");
                                xmlwriter.WriteElementString("ArtikelnummerShop", product.SKU);

                                xmlwriter.WriteStartElement("Menge");
                                xmlwriter.WriteValue(product.Quantity);
                                xmlwriter.WriteEndElement();

                                if (order.LineItemContainer.TaxModel.Equals("net"))
                                {
                                    xmlwriter.WriteStartElement("abweichenderEinzelpreisNetto");
                                    // The unit price is the line total divided by the quantity in
                                    // double arithmetic: a total of 30 for three pieces gives 10.
                                    // It goes into the net or the gross element depending on an
                                    // exact comparison of TaxModel with net.
                                    xmlwriter.WriteValue(System.Convert.ToDouble(product.LineItemPrice) / System.Convert.ToDouble(product.Quantity));
                                    xmlwriter.WriteEndElement();
                                    xmlwriter.WriteElementString("abweichenderEinzelpreisBrutto", "");
                                }
                                else
                                {
                                    xmlwriter.WriteElementString("abweichenderEinzelpreisNetto", "");
                                    xmlwriter.WriteStartElement("abweichenderEinzelpreisBrutto");
                                    xmlwriter.WriteValue(System.Convert.ToDouble(product.LineItemPrice) / System.Convert.ToDouble(product.Quantity));
                                    xmlwriter.WriteEndElement();
                                }

                                // The rate is multiplied by 100 and written as a percentage, so
                                // 0.19 becomes 19. A zero or negative rate is written as 0.
                                xmlwriter.WriteStartElement("abweichendeMwStProzent");
                                // mw-steuersatz ist angebracht
                                if (product.TaxRate > 0)
                                {
                                    xmlwriter.WriteValue(product.TaxRate * 100);
                                }
                                else
                                {
                                    xmlwriter.WriteValue(0.0);
                                }
                                xmlwriter.WriteEndElement();

                                // Hole Info vom Produkt. Kombiartikel haben die Eigenschaft VariationAttributes,
                                // die zum Beispiel Choices oder CustomProperties enthalten...
                                try
                                {
                                    // When the importAttributes flag is set in the order section
                                    // of the config file and the line references a product, the
                                    // product is loaded again and its variation attribute values
                                    // are appended to the name, each followed by a space. For
                                    // example, Shirt with Red and L becomes Shirt Red L with a
                                    // trailing space. Otherwise, or when any step throws, the
                                    // plain name is used, or an empty string when the name is null
                                    // or empty.
                                    if (ConfigFileReader.GetValueFromShop("strato", "order", "importAttributes") && product.Product != null)
                                    // Artikelname + Choicename
                                    {
                                        //Produkt direkt holen, um Name abweichend schreiben zu können
                                        ProductServiceRef.TGetInfo_Return shopProduct = (ProductServiceRef.TGetInfo_Return)model.shops.ePages.handling.product.Products.GetSingleArticle(product.Product)[0];
                                        if (shopProduct != null)
                                        {
                                            string attrValue = "";
                                            foreach (ProductServiceRef.TAttribute att in shopProduct.VariationAttributes)
                                            {
                                                attrValue += att.Value + " ";
                                            }
                                            xmlwriter.WriteElementString("abweichenderArtikeltext", product.Name + " " + attrValue);
                                        }
                                        else
                                        {
                                            xmlwriter.WriteElementString("abweichenderArtikeltext", product.Name);
                                        }

                                    }
                                    else
                                    {
                                        xmlwriter.WriteElementString("abweichenderArtikeltext", product.Name);
                                    }
                                }
                                catch
                                {
                                    if (!string.IsNullOrEmpty(product.Name))
                                    {
                                        xmlwriter.WriteElementString("abweichenderArtikeltext", product.Name);
                                    }
                                    else
                                    {
                                        xmlwriter.WriteElementString("abweichenderArtikeltext", "");
                                    }
                                }

                                xmlwriter.WriteElementString("RabattProzent", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition1", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition2", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition3", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition4", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition5", "");
                                xmlwriter.WriteEndElement(); // BestellArtikel End

                                // Prüfe ob Artikel kein Kombiartikel ist, dann schaue ob Pfandwert gesetzt ist...
                                model.shops.ePages.service.product.ProductServiceClient PSC = new model.shops.ePages.service.product.ProductServiceClient();
                                // A new product client is created for every product line. The SKU
                                // is searched as an alias, and only when that search returns IDs
                                // is the product's info loaded to look for deposits. Errors these
                                // calls write into orderError are not checked. These calls are
                                // outside the inner try, so an exception here ends the whole
                                // export.
                                ProductServiceRef.TFind_Input findstatus = new ProductServiceRef.TFind_Input();
                                findstatus.Alias = product.SKU;

                                string[] result = PSC.Find(findstatus, ref orderError);

                                if (result != null)
                                {
                                    if (result.Length != 0)
                                    {
                                        var productInfos = PSC.GetInfo(new String[] { product.Product }, ref orderError);

                                        foreach (ProductServiceRef.TGetInfo_Return productInfo in productInfos)
                                        {
                                            if (productInfo.DepositPrices != null)
                                            {
                                                foreach (ProductServiceRef.TProductPrice dp in productInfo.DepositPrices)
                                                {
                                                    // The first deposit price in EUR that is above zero
                                                    // adds one extra BestellArtikel with SKU and text
                                                    // Pfand, the product's quantity and tax rate, and
                                                    // the deposit as unit price. The break stops the
                                                    // search at that first deposit for this product
                                                    // info. The deposit line follows its product and
                                                    // takes the next position number, so a product at 4
                                                    // gets its deposit at 5.
                                                    if (dp.CurrencyID.Equals("EUR") && dp.Price > 0)
                                                    {
                                                        xmlwriter.WriteStartElement("BestellArtikel");
                                                        xmlwriter.WriteElementString("Positionsnummer", i_positionsnummer.ToString());
                                                        i_positionsnummer++;
                                                        xmlwriter.WriteElementString("Artikelnummer", "");
                                                        xmlwriter.WriteElementString("ArtikelnummerShop", "Pfand");
                                                        xmlwriter.WriteStartElement("Menge");
                                                        xmlwriter.WriteValue(product.Quantity);
                                                        xmlwriter.WriteEndElement();
                                                        if (order.LineItemContainer.TaxModel.Equals("net"))
                                                        {
                                                            xmlwriter.WriteStartElement("abweichenderEinzelpreisNetto");
                                                            // The deposit price is written unchanged as the unit
                                                            // price; unlike the product price above, it is not
                                                            // divided by the quantity.
                                                            xmlwriter.WriteValue(dp.Price);
                                                            xmlwriter.WriteEndElement();
                                                            xmlwriter.WriteElementString("abweichenderEinzelpreisBrutto", "");
                                                        }
                                                        else
                                                        {
                                                            xmlwriter.WriteElementString("abweichenderEinzelpreisNetto", "");
                                                            xmlwriter.WriteStartElement("abweichenderEinzelpreisBrutto");
                                                            xmlwriter.WriteValue(dp.Price);
                                                            xmlwriter.WriteEndElement();
                                                        }
                                                        xmlwriter.WriteStartElement("abweichendeMwStProzent");
                                                        if (product.TaxRate > 0)
                                                        {
                                                            xmlwriter.WriteValue(product.TaxRate * 100);
                                                        }
                                                        else
                                                        {
                                                            xmlwriter.WriteValue(0.0);
                                                        }
                                                        xmlwriter.WriteEndElement();
                                                        xmlwriter.WriteElementString("abweichenderArtikeltext", "Pfand");
                                                        xmlwriter.WriteElementString("RabattProzent", "");
                                                        xmlwriter.WriteElementString("ZusatzfeldPosition1", "");
                                                        xmlwriter.WriteElementString("ZusatzfeldPosition2", "");
                                                        xmlwriter.WriteElementString("ZusatzfeldPosition3", "");
                                                        xmlwriter.WriteElementString("ZusatzfeldPosition4", "");
                                                        xmlwriter.WriteElementString("ZusatzfeldPosition5", "");
                                                        xmlwriter.WriteEndElement(); // BestellArtikel End
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Shipping options become article lines after all products and deposits,
                        // continuing the position counter. Their text joins Name and ChoiceName
                        // with a space, and their unit price is the line total divided by the
                        // quantity, as for products. The tax rate is converted to a percentage in
                        // the same way.
                        if (order.LineItemContainer.ShippingOptionLineItems != null && order.LineItemContainer.ShippingOptionLineItems.Length > 0)
                        {
                            foreach (TShippingOptionLineItem sol in order.LineItemContainer.ShippingOptionLineItems)
                            {
                                xmlwriter.WriteStartElement("BestellArtikel");
                                xmlwriter.WriteElementString("Positionsnummer", i_positionsnummer.ToString());
                                i_positionsnummer++;
                                xmlwriter.WriteElementString("Artikelnummer", "");
                                xmlwriter.WriteElementString("ArtikelnummerShop", sol.SKU);

                                xmlwriter.WriteStartElement("Menge");
                                xmlwriter.WriteValue(sol.Quantity);
                                xmlwriter.WriteEndElement();

                                if (order.LineItemContainer.TaxModel.Equals("net"))
                                {
                                    xmlwriter.WriteStartElement("abweichenderEinzelpreisNetto");
                                    xmlwriter.WriteValue(System.Convert.ToDouble(sol.LineItemPrice) / System.Convert.ToDouble(sol.Quantity));
                                    xmlwriter.WriteEndElement();
                                    xmlwriter.WriteElementString("abweichenderEinzelpreisBrutto", "");
                                }
                                else
                                {
                                    xmlwriter.WriteElementString("abweichenderEinzelpreisNetto", "");
                                    xmlwriter.WriteStartElement("abweichenderEinzelpreisBrutto");
                                    xmlwriter.WriteValue(System.Convert.ToDouble(sol.LineItemPrice) / System.Convert.ToDouble(sol.Quantity));
                                    xmlwriter.WriteEndElement();
                                }

                                xmlwriter.WriteStartElement("abweichendeMwStProzent");
                                // mw-steuersatz ist angebracht
                                if (sol.TaxRate > 0)
                                {
                                    xmlwriter.WriteValue(sol.TaxRate * 100);
                                }
                                else
                                {
                                    xmlwriter.WriteValue(0.0);
                                }
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteElementString("abweichenderArtikeltext", sol.Name + " " + sol.ChoiceName);
                                xmlwriter.WriteElementString("RabattProzent", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition1", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition2", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition3", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition4", "");
                                xmlwriter.WriteElementString("ZusatzfeldPosition5", "");
                                xmlwriter.WriteEndElement(); // BestellArtikel End
                            }
                        }
                        xmlwriter.WriteEndElement(); // Bestellvorgang End
                    }
                }

                // WriteEndDocument closes every element still open, which here is the
                // OrderNotification root. Flush writes the buffered output before the writer is
                // closed in finally.
                xmlwriter.WriteEndDocument();
                xmlwriter.Flush();
            }
            catch (Exception ex)
            {
                // Any exception anywhere in the loop ends up here. orderError gets the fixed
                // resource text, the details go only to the log, and -1 is returned. The writer is
                // still closed in finally, so the file keeps whatever was written up to the
                // failure.
                orderError = Resources.ORDER_GETINFO_ERROR;
                Logger.LogError("writeXmlOrders Fehler -> " + ex.Source + " - " + ex.Message);
                return -1;
            }
            finally
            {
                if (xmlwriter != null)
                    xmlwriter.Close();

                // CSC is cleared on every path, so each export needs a fresh client, which
                // GetOrders creates.
                CSC = null;
            }

            // An empty list still produces a file with an empty OrderNotification root and returns
            // 0. Any other list returns 1, even when every order was skipped for lacking product
            // lines.
            if (orders != null && orders.Count == 0)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Adressen zusammenbauen
        /// </summary>
        /// <param name="streets"></param>
        /// <returns></returns>
        private static string getStreetName(params string[] streets)
        {
            // Joins the parts with a comma and a space, dropping null and empty entries. The parts
            // A 1, null and B give A 1, B, and input that is all empty gives an empty string.
            return string.Join(", ", streets.Where(s => !string.IsNullOrEmpty(s)).ToArray());
        }

        /// <summary>
        /// Orderstatus zuordnen, basierend auf den Eingaben in der Konfigurationsdatei
        /// </summary>
        /// <param name="findStatus"></param>
        private static void SetOrderStatusToFind(TFind_Input findStatus)
        {
            // Fills the find filter from boolean flags in the config file. Status flags are only
            // ever set to true here and never cleared. The three do-not-import flags are stored in
            // settings instead, and they then choose between the Not and the Is field for
            // archived, cancelled and closed orders. The settings are saved at the end, even after
            // an exception, which is logged and written to orderError.
            try
            {
                Dictionary<string, string> orderStates = new Dictionary<string, string>();

                // NotInProcess is set on every call, whatever the config says, together with its
                // Specified flag. Under the XmlSerializer convention for optional value fields,
                // that flag decides whether the value is sent at all.
                findStatus.NotInProcess = true;
                findStatus.NotInProcessSpecified = true;

                // Loaded anew on each call: an instance kept from an earlier call would save its
                // stale values, such as an earlier shop URL, over the current ones below.
                settings = new Settings();

                if (File.Exists(new ConfigFilePath().GetConfigFilePath()))
                {
                    // Each value is a bool converted through ToString and lowercased, so True
                    // becomes true and matches the comparison below. Each key is added once, so
                    // Add never meets a duplicate key.
                    orderStates.Add("ISVIEWED", ConfigFileReader.GetValueFromShop("strato", "order", "isViewed").ToString().ToLower());
                    orderStates.Add("ISNOTVIEWED", ConfigFileReader.GetValueFromShop("strato", "order", "isNotViewed").ToString().ToLower());
                    orderStates.Add("DoNotImportCancelledOrders", ConfigFileReader.GetValueFromShop("strato", "order", "DoNotImportCancelledOrders").ToString().ToLower());
                    orderStates.Add("ISINPROCESS", ConfigFileReader.GetValueFromShop("strato", "order", "isInProcess").ToString().ToLower());
                    orderStates.Add("ISPENDING", ConfigFileReader.GetValueFromShop("strato", "order", "isPending").ToString().ToLower());
                    orderStates.Add("ISREADYFORSHIPPING", ConfigFileReader.GetValueFromShop("strato", "order", "isReadyForShipping").ToString().ToLower());
                    orderStates.Add("ISPARTLYDISPATCHED", ConfigFileReader.GetValueFromShop("strato", "order", "isPartlyDispatched").ToString().ToLower());
                    orderStates.Add("ISDISPATCHED", ConfigFileReader.GetValueFromShop("strato", "order", "isDispatched").ToString().ToLower());
                    orderStates.Add("ISSHIPPED", ConfigFileReader.GetValueFromShop("strato", "order", "isShipped").ToString().ToLower());
                    orderStates.Add("ISPARTLYPAID", ConfigFileReader.GetValueFromShop("strato", "order", "isPartlyPaid").ToString().ToLower());
                    orderStates.Add("ISPAID", ConfigFileReader.GetValueFromShop("strato", "order", "isPaid").ToString().ToLower());
                    orderStates.Add("DoNotImportClosedOrders", ConfigFileReader.GetValueFromShop("strato", "order", "DoNotImportClosedOrders").ToString().ToLower());
                    orderStates.Add("DoNotImportArchivedOrders", ConfigFileReader.GetValueFromShop("strato", "order", "DoNotImportArchivedOrders").ToString().ToLower());
                    orderStates.Add("ISPARTLYINVOICED", ConfigFileReader.GetValueFromShop("strato", "order", "isPartlyInvoiced").ToString().ToLower());
                    orderStates.Add("ISINVOICED", ConfigFileReader.GetValueFromShop("strato", "order", "isInvoiced").ToString().ToLower());

                    // Each key is handled in its own case, and no case depends on another, so the
                    // order in which the dictionary enumerates its keys does not affect the
                    // result.
                    foreach (string state in orderStates.Keys)
                    {
                        bool isActive = orderStates[state].Equals("true");
                        switch (state)
                        {
                            case "ISVIEWED":
                                if (isActive)
                                    findStatus.IsViewed = true;
                                break;
                            case "ISNOTVIEWED":
                                if (isActive)
                                    findStatus.NotViewed = true;
                                break;
                            case "DoNotImportCancelledOrders":
                                // The three do-not-import flags are copied into settings whether
                                // they are true or false, unlike the status flags, which are set
                                // only when true.
                                settings.strato_doNotImportCancelledOrders = isActive;
                                break;
                            case "ISINPROCESS":
                                if (isActive)
                                    findStatus.IsInProcess = true;
                                break;
                            case "ISPENDING":
                                if (isActive)
                                    findStatus.IsPending = true;
                                break;
                            case "ISREADYFORSHIPPING":
                                if (isActive)
                                    findStatus.IsReadyForShipping = true;
                                break;
                            case "ISPARTLYDISPATCHED":
                                if (isActive)
                                    findStatus.IsPartlyDispatched = true;
                                break;
                            case "ISDISPATCHED":
                                if (isActive)
                                    findStatus.IsDispatched = true;
                                break;
                            case "ISSHIPPED":
                                if (isActive)
                                    findStatus.IsShipped = true;
                                break;
                            case "ISPARTLYPAID":
                                if (isActive)
                                    findStatus.IsPartlyPaid = true;
                                break;
                            case "ISPAID":
                                if (isActive)
                                    findStatus.IsPaid = true;
                                break;
                            case "DoNotImportClosedOrders":
                                settings.strato_doNotImportClosedOrders = isActive;
                                break;
                            case "DoNotImportArchivedOrders":
                                settings.strato_doNotImportArchivedOrders = isActive;
                                break;
                            case "ISPARTLYINVOICED":
                                if (isActive)
                                    findStatus.IsPartlyInvoiced = true;
                                break;
                            case "ISINVOICED":
                                if (isActive)
                                    findStatus.IsInvoiced = true;
                                break;
                        }
                    }
                }
                else
                {
                    // Without a config file, the filter takes viewed, not-viewed and paid orders.
                    // The do-not-import flags below then come from the previously saved settings.
                    findStatus.IsViewed = true;
                    findStatus.NotViewed = true;
                    findStatus.IsPaid = true;
                }

                // When the flag is on, only the Not field is set, together with its Specified
                // flag; otherwise IsArchived is set to true. The same pattern follows for
                // cancelled and closed orders.
                if (settings.strato_doNotImportArchivedOrders)
                {
                    findStatus.NotArchived = true;
                    findStatus.NotArchivedSpecified = true;
                }
                else
                {
                    findStatus.IsArchived = true;
                }

                if (settings.strato_doNotImportCancelledOrders)
                {
                    findStatus.NotCancelled = true;
                    findStatus.NotCancelledSpecified = true;
                }
                else
                {
                    findStatus.IsCancelled = true;
                }

                if (settings.strato_doNotImportClosedOrders)
                {
                    findStatus.NotClosed = true;
                    findStatus.NotClosedSpecified = true;
                }
                else
                {
                    findStatus.IsClosed = true;
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the config leaves the filter partly filled. The message
                // goes to orderError and the log, and the calling method still runs Find with that
                // filter.
                orderError = ex.Message;
                Logger.LogError("SetOrderStatusToFind Fehler -> " + ex.Source + " - " + ex.Message);
            }
            // Save runs after the try, so the do-not-import flags gathered so far are stored even
            // when reading the config failed.
            settings.Save();
        }

        /// <summary>
        /// der ISOCode wird geparst um an den von ePages erwarteten Laendercode zu gelangen
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        private static Dictionary<string, string> ParseISOCode(string Code)
        {
            // Maps a numeric country code string to a dictionary holding one German country name
            // and its country code; for example, 276 gives Deutschland and DE. Matching is by
            // exact string comparison. Codes below 100 are listed with and without leading zeros,
            // so 040 and 40 both give Österreich and A. A value with spaces, an unlisted code or
            // null gives an empty dictionary.
            Dictionary<string, string> returnValue = new Dictionary<string, string>();

            switch (Code)
            {
                case "276":
                    {
                        returnValue.Add("Deutschland", "DE");
                        break;
                    }
                case "040":
                case "40":
                    {
                        returnValue.Add("Österreich", "A");
                        break;
                    }
                case "004":
                case "4":
                    {
                        returnValue.Add("Afghanistan", "AFG");
                        break;
                    }
                case "818":
                    {
                        returnValue.Add("Ägypten", "EG");
                        break;
                    }
                case "008":
                case "8":
                    {
                        returnValue.Add("Albanien", "AL");
                        break;
                    }
                case "036":
                case "36":
                    {
                        returnValue.Add("Australien", "AUS");
                        break;
                    }
                case "044":
                case "44":
                    {
                        returnValue.Add("Bahamas", "BS");
                        break;
                    }
                case "048":
                case "48":
                    {
                        returnValue.Add("Bahrain", "BRN");
                        break;
                    }
                case "056":
                case "56":
                    {
                        returnValue.Add("Belgien", "B");
                        break;
                    }
                case "076":
                case "76":
                    {
                        returnValue.Add("Brasilien", "BR");
                        break;
                    }
                case "100":
                    {
                        returnValue.Add("Bulgarien", "BG");
                        break;
                    }
                case "152":
                    {
                        returnValue.Add("Chile", "CL");
                        break;
                    }
                case "156":
                    {
                        returnValue.Add("China", "RCH");
                        break;
                    }
                case "384":
                    {
                        returnValue.Add("Elfenbeinküste", "CI");
                        break;
                    }
                case "208":
                    {
                        returnValue.Add("Dänemark", "DK");
                        break;
                    }
                case "214":
                    {
                        returnValue.Add("Dominikanische Republik", "DOM");
                        break;
                    }
                case "218":
                    {
                        returnValue.Add("Ecuador", "EC");
                        break;
                    }
                case "234":
                    {
                        returnValue.Add("Färöer", "FO");
                        break;
                    }
                case "246":
                    {
                        returnValue.Add("Finnland", "FIN");
                        break;
                    }
                case "250":
                    {
                        returnValue.Add("Frankreich", "F");
                        break;
                    }
                case "268":
                    {
                        returnValue.Add("Georgien", "GE");
                        break;
                    }
                case "288":
                    {
                        returnValue.Add("Ghana", "GH");
                        break;
                    }
                case "300":
                    {
                        returnValue.Add("Griechenland", "GR");
                        break;
                    }
                case "304":
                    {
                        returnValue.Add("Grönland", "GL");
                        break;
                    }
                case "340":
                    {
                        returnValue.Add("Honduras", "HN");
                        break;
                    }
                case "344":
                    {
                        returnValue.Add("Hongkong", "HK");
                        break;
                    }
                case "356":
                    {
                        returnValue.Add("Indien", "IND");
                        break;
                    }
                case "360":
                    {
                        returnValue.Add("Indonesien", "RI");
                        break;
                    }
                case "368":
                    {
                        returnValue.Add("Irak", "IRQ");
                        break;
                    }
                case "364":
                    {
                        returnValue.Add("Iran", "IR");
                        break;
                    }
                case "372":
                    {
                        returnValue.Add("Irland", "IRL");
                        break;
                    }
                case "352":
                    {
                        returnValue.Add("Island", "IS");
                        break;
                    }
                case "376":
                    {
                        returnValue.Add("Israel", "IL");
                        break;
                    }
                case "380":
                    {
                        returnValue.Add("Italien", "I");
                        break;
                    }
                case "388":
                    {
                        returnValue.Add("Jamaika", "JA");
                        break;
                    }
                case "392":
                    {
                        returnValue.Add("Japan", "J");
                        break;
                    }
                case "400":
                    {
                        returnValue.Add("Jordanien", "JO");
                        break;
                    }
                case "120":
                    {
                        returnValue.Add("Kamerun", "CM");
                        break;
                    }
                case "124":
                    {
                        returnValue.Add("Kanada", "CA");
                        break;
                    }
                case "398":
                    {
                        returnValue.Add("Kasachstan", "KZ");
                        break;
                    }
                case "634":
                    {
                        returnValue.Add("Katar", "Q");
                        break;
                    }
                case "404":
                    {
                        returnValue.Add("Kenia", "KE");
                        break;
                    }
                case "170":
                    {
                        returnValue.Add("Kolumbien", "CO");
                        break;
                    }
                case "408":
                    {
                        returnValue.Add("Korea, Demokratische Volksrepublik", "KP");
                        break;
                    }
                case "410":
                    {
                        returnValue.Add("Korea, Republik", "KR");
                        break;
                    }
                case "191":
                    {
                        returnValue.Add("Kroatien", "HR");
                        break;
                    }
                case "192":
                    {
                        returnValue.Add("Kuba", "C");
                        break;
                    }
                case "428":
                    {
                        returnValue.Add("Lettland", "LV");
                        break;
                    }
                case "430":
                    {
                        returnValue.Add("Liberia", "LR");
                        break;
                    }
                case "438":
                    {
                        returnValue.Add("Lichtenstein", "FL");
                        break;
                    }
                case "440":
                    {
                        returnValue.Add("Litauen", "LT");
                        break;
                    }
                case "442":
                    {
                        returnValue.Add("Luxemburg", "L");
                        break;
                    }
                case "450":
                    {
                        returnValue.Add("Madagaskar", "MG");
                        break;
                    }
                case "458":
                    {
                        returnValue.Add("Malaysia", "MY");
                        break;
                    }
                case "462":
                    {
                        returnValue.Add("Malediven", "MV");
                        break;
                    }
                case "470":
                    {
                        returnValue.Add("Malta", "M");
                        break;
                    }
                case "504":
                    {
                        returnValue.Add("Marokko", "MA");
                        break;
                    }
                case "807":
                    {
                        returnValue.Add("Mazedonien", "MK");
                        break;
                    }
                case "484":
                    {
                        returnValue.Add("Mexiko", "MEX");
                        break;
                    }
                case "498":
                    {
                        returnValue.Add("Moldawien", "MD");
                        break;
                    }
                case "492":
                    {
                        returnValue.Add("Monaco", "MC");
                        break;
                    }
                case "499":
                    {
                        returnValue.Add("Montenegro", "ME");
                        break;
                    }
                case "524":
                    {
                        returnValue.Add("Nepal", "NP");
                        break;
                    }
                case "554":
                    {
                        returnValue.Add("Neuseeland", "NZ");
                        break;
                    }
                case "528":
                    {
                        returnValue.Add("Niederlande", "NL");
                        break;
                    }
                case "566":
                    {
                        returnValue.Add("Nigeria", "WAN");
                        break;
                    }
                case "578":
                    {
                        returnValue.Add("Norwegen", "N");
                        break;
                    }
                case "512":
                    {
                        returnValue.Add("Oman", "OM");
                        break;
                    }
                case "586":
                    {
                        returnValue.Add("Pakistan", "PK");
                        break;
                    }
                case "591":
                    {
                        returnValue.Add("Panama", "PA");
                        break;
                    }
                case "600":
                    {
                        returnValue.Add("Paraguay", "PY");
                        break;
                    }
                case "604":
                    {
                        returnValue.Add("Peru", "PE");
                        break;
                    }
                case "608":
                    {
                        returnValue.Add("Philippinen", "PH");
                        break;
                    }
                case "616":
                    {
                        returnValue.Add("Polen", "PL");
                        break;
                    }
                case "620":
                    {
                        returnValue.Add("Portugal", "P");
                        break;
                    }
                case "630":
                    {
                        returnValue.Add("Puerto Rico", "PR");
                        break;
                    }
                case "642":
                    {
                        returnValue.Add("Rumänien", "RO");
                        break;
                    }
                case "643":
                    {
                        returnValue.Add("Russland", "RU");
                        break;
                    }
                case "674":
                    {
                        returnValue.Add("San Marino", "SM");
                        break;
                    }
                case "682":
                    {
                        returnValue.Add("Saudi-Arabien", "SA");
                        break;
                    }
                case "752":
                    {
                        returnValue.Add("Schweden", "S");
                        break;
                    }
                case "756":
                    {
                        returnValue.Add("Schweiz", "CH");
                        break;
                    }
                case "688":
                    {
                        returnValue.Add("Serbien", "RS");
                        break;
                    }
                case "703":
                    {
                        returnValue.Add("Slowakei", "SK");
                        break;
                    }
                case "705":
                    {
                        returnValue.Add("Slowenien", "SLO");
                        break;
                    }
                case "724":
                    {
                        returnValue.Add("Spanien", "E");
                        break;
                    }
                case "710":
                    {
                        returnValue.Add("Süd Afrika", "ZA");
                        break;
                    }
                case "736":
                    {
                        returnValue.Add("Sudan", "SD");
                        break;
                    }
                case "760":
                    {
                        returnValue.Add("Syrien", "SY");
                        break;
                    }
                case "158":
                    {
                        returnValue.Add("Taiwan", "TW");
                        break;
                    }
                case "764":
                    {
                        returnValue.Add("Thailand", "TH");
                        break;
                    }
                case "768":
                    {
                        returnValue.Add("Togo", "TG");
                        break;
                    }
                case "203":
                    {
                        returnValue.Add("Tschechische Republik", "CZ");
                        break;
                    }
                case "788":
                    {
                        returnValue.Add("Tunesien", "TN");
                        break;
                    }
                case "792":
                    {
                        returnValue.Add("Türkei", "TR");
                        break;
                    }
                case "804":
                    {
                        returnValue.Add("Ukraine", "UA");
                        break;
                    }
                case "348":
                    {
                        returnValue.Add("Ungarn", "HU");
                        break;
                    }
                case "858":
                    {
                        returnValue.Add("Uruguay", "UY");
                        break;
                    }
                case "860":
                    {
                        returnValue.Add("Usbekistan", "UZ");
                        break;
                    }
                case "336":
                    {
                        returnValue.Add("Vatikanstadt", "VA");
                        break;
                    }
                case "862":
                    {
                        returnValue.Add("Venezuela", "VE");
                        break;
                    }
                case "784":
                    {
                        returnValue.Add("Vereinige Arabische Emirate", "UAE");
                        break;
                    }
                case "840":
                    {
                        returnValue.Add("Vereinigte Staaten von Amerika", "USA");
                        break;
                    }
                case "826":
                    {
                        returnValue.Add("Vereiniges Königreich Großbritannien und Nordirland", "GB");
                        break;
                    }
                case "704":
                    {
                        returnValue.Add("Vietnam", "VN");
                        break;
                    }
                case "140":
                    {
                        returnValue.Add("Zentralafrikanische Republik", "CF");
                        break;
                    }
                case "196":
                    {
                        returnValue.Add("Zypern", "CY");
                        break;
                    }
            }


            // Each case adds exactly one pair and then breaks, so the result holds zero or one
            // entry. The copy loops in writeXmlOrders rely on this, since they keep the last pair
            // they see.
            return returnValue;
        }

        /// <summary>
        /// prüft ob der Dateipfad im Config-File zulässig ist
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static bool IsFileNameValid(string fileName)
        {
            // Accepts a path when FileInfo can parse it and its directory part exists; the file
            // itself need not exist. A relative name resolves against the current directory. A
            // root path has no directory part, and Directory.Exists treats the missing name as not
            // existing. Empty or malformed paths make FileInfo throw; the catch logs the error,
            // writes the message and the path into orderError, and returns false.
            try
            {
                FileInfo Info = new FileInfo(fileName);
                return (Directory.Exists(Info.DirectoryName) && !string.IsNullOrEmpty(Info.DirectoryName));
            }
            catch (Exception ex)
            {
                Logger.LogError("IsFileNameValid " + ex.Source + " - " + ex.Message);
                orderError = ex.Message + " -> " + fileName;
                return false;
            }
        }
    }
}
