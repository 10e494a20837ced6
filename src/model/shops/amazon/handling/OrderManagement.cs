/*
 * Turns Amazon order reports found in the folder given by ShopConnectorPaths.AmazonPath() into
 * German-named order records on an XML writer that the caller owns and passes by reference.
 * getOrdersByXML handles XML order reports and getOrdersForFBA handles tab-separated fulfillment
 * reports. Each gathers order IDs from the files, asks OrderCaller for order details in requests
 * of at most 50 IDs, then fetches the items of each matched order and writes one Bestellvorgang
 * element per exported order. Both raise the caller's running order counter, report progress
 * through the worker, delete a report file once its rows are handled, and return 1, 0 or -1.
 */
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.model.shops.amazon.service.caller;
using de.welrotix.ShopConnector.view;
using MarketplaceWebServiceOrders.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace de.welrotix.ShopConnector.model.shops.amazon.handling {
    /// <summary>
    /// Stateless holder of static import routines; all working state lives in locals and in the ref
    /// parameters each caller passes in.
    /// </summary>
    public class OrderManagement {

        /// <summary>
        /// Imports orders from the *.xml reports in two passes over one directory listing. The
        /// first pass deletes empty or address-less reports and collects distinct AmazonOrderID
        /// values, which are then resolved to Order objects through OrderCaller. The second pass
        /// reparses each remaining report, pairs every OrderReport with its fetched Order by ID,
        /// fetches that order's items and writes the record. Each record is appended to XmlWriter
        /// as raw text, so the writer must already be open where Bestellvorgang elements may
        /// follow; totalordercounter rises per exported order and carries over between calls.
        /// </summary>
        public static int getOrdersByXML(formWorker worker, ref XmlTextWriter XmlWriter, ref int totalordercounter) {
            // Stays 1 throughout; the early exits return -1 directly, so the final result depends
            // only on countOrder.
            int result = 1;
            // Orders exported in this call only; it drives the throttling pause and the 0-or-1
            // return, while totalordercounter carries the overall count shown to the user.
            int countOrder = 0;
            try {
                // One OrderCaller serves every detail, status and item request made in this call.
                OrderCaller orderService = new OrderCaller();
                // Full paths of every file in the folder, read once; both passes iterate this same
                // array, so files added after this point wait for the next call.
                string[] files = Directory.GetFiles(ShopConnectorPaths.AmazonPath());
                // Distinct order IDs over all reports in first-seen order; a list is used so that
                // order survives into the slicing below.
                List<string> orderIds = new List<string>();
                if (files.Length > 0) {
                    foreach (string filename in files) {
                        // The suffix test is case-sensitive and needs no dot, so a name ending in
                        // ".XML" is not picked up.
                        if (filename.EndsWith("xml")) {
                            // A zero-length report is deleted before any parsing; if the delete
                            // fails the error is logged and the file is still skipped.
                            if (new FileInfo(filename).Length == 0) {
                                try {
                                    File.Delete(filename);
                                    continue;
                                } catch (Exception ex) {
                                    Logger.LogError(ex);
                                    continue;
                                }
                            }
                            try {
                                // In the first pass, a report whose first "BillingData" has no
                                // "Address" child is deleted and skipped. A load failure here is
                                // only logged, so the file still goes on to the repair and the
                                // parse below.
                                XElement billingData = XDocument.Load(filename).Descendants().FirstOrDefault(p => p.Name.LocalName == "BillingData");
                                if (billingData != null) {
                                    XElement address = billingData.Descendants().FirstOrDefault(p => p.Name.LocalName == "Address");
                                    if (address == null) {
                                        File.Delete(filename);
                                        continue;
                                    }
                                }
                            } catch (Exception ex) {
                                Logger.LogError(ex);
                            }
                            // The new XMLFileRepair object is not kept; only its construction with
                            // the path matters here, and the file is read again from disk right
                            // after.
                            new XMLFileRepair(filename);
                            XmlDocument doc = new XmlDocument();
                            // With no resolver, DOCTYPE and other external references in a report
                            // are not fetched while loading.
                            doc.XmlResolver = null;
                            // Unlike the check above, this load has no try of its own: a report
                            // that still fails to parse ends the whole method through the outer
                            // catch with -1, before any order is fetched.
                            doc.Load(filename);
                            // GetElementsByTagName searches all descendants, so OrderReport
                            // elements are found at any depth.
                            foreach (XmlNode node in doc.GetElementsByTagName("OrderReport")) {
                                XmlElement elem = (XmlElement)node;
                                // The XmlNodeList indexer yields null past the end, so a report
                                // without AmazonOrderID is left out of the ID list rather than
                                // throwing.
                                if (elem.GetElementsByTagName("AmazonOrderID")[0] != null) {
                                    string aId = elem.GetElementsByTagName("AmazonOrderID")[0].InnerText;
                                    // An ID repeated within one report or across several is
                                    // requested only once.
                                    if (!orderIds.Contains(aId)) {
                                        orderIds.Add(aId);
                                    }
                                }
                            }
                        }
                    }
                }
                if (orderIds.Count > 0) {
                    List<Order> orders = new List<Order>();
                    // Fewer than 50 IDs go out in one request; 50 or more are cut into slices of
                    // at most 50.
                    if (orderIds.Count < 50) {
                        orders = orderService.GetOrderInformations(orderIds);
                    }
                    else {
                        int maxOrderableItems = 50;
                        int offset = 0;
                        while (offset < orderIds.Count) {
                            // Slice length is the smaller of 50 and the IDs left: with 130 IDs the
                            // offsets run 0, 50, 100 and the slices hold 50, 50 and 30.
                            int itemsInThisRequest = orderIds.Count - offset > maxOrderableItems ? maxOrderableItems : orderIds.Count - offset;
                            // Each slice's replies are appended in request order, so orders ends
                            // up as the concatenation of all replies.
                            orders.AddRange(orderService.GetOrderInformations(orderIds.GetRange(offset, itemsInThisRequest)));
                            offset += maxOrderableItems;
                        }
                    }
                    // If no order details came back, the second pass does not run and no report is
                    // deleted, so the same files are read again on the next call.
                    if (orders.Count > 0) {
                        // Fetched once per call and reused for every order's status test.
                        List<string> orderstatustofind = orderService.GetOrderStatusToFind();
                        // The second pass walks the same file list read at the start, less the
                        // files the first pass deleted. Each order report is matched to the
                        // details fetched above, and each file is deleted after its orders are
                        // handled.
                        foreach (string filename in files) {
                            // File.Exists drops the reports the first pass deleted; the length
                            // test here only meets files whose earlier delete failed or that
                            // became empty since.
                            if (filename.EndsWith("xml") && File.Exists(filename)) {
                                FileInfo fi = new FileInfo(filename);
                                if (fi.Length == 0) {
                                    File.Delete(filename);
                                    continue;
                                }
                                // The repair and load repeat because the first pass kept no parsed
                                // documents; a load failure here again leaves through the outer
                                // catch.
                                new XMLFileRepair(filename);
                                XmlDocument doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(filename);
                                foreach (XmlNode node in doc.GetElementsByTagName("OrderReport")) {
                                    // Each order is written to a buffer first and copied to the
                                    // shared writer only when it is complete, so an order that
                                    // fails halfway leaves no open elements behind.
                                    XmlTextWriter target = XmlWriter;
                                    // A fresh buffer for every OrderReport, so text from an order
                                    // that fails is dropped together with it.
                                    StringWriter orderBuffer = new StringWriter();
                                    // Because XmlWriter is a ref parameter, this repoints the
                                    // caller's own variable at the buffer writer until the finally
                                    // block puts target back.
                                    XmlWriter = new XmlTextWriter(orderBuffer);
                                    try {
                                        XmlElement elem = (XmlElement)node;
                                        // Stays empty when the report has no AmazonOrderID, and
                                        // then normally matches no fetched order, so the report is
                                        // passed over.
                                        string orderId = "";
                                        if (elem.GetElementsByTagName("AmazonOrderID")[0] != null) {
                                            orderId = elem.GetElementsByTagName("AmazonOrderID")[0].InnerText;
                                        }
                                        // Matching is by exact, case-sensitive ID; a report whose
                                        // order the API did not return is skipped without output.
                                        // An ID found in several reports is fetched once but
                                        // written once per report.
                                        Order xOrder = orders.FirstOrDefault(o => orderId == o.AmazonOrderId);
                                        if (xOrder != null) {
                                            // From the 31st order exported in this call onward,
                                            // each item request is preceded by a 2-second pause;
                                            // earlier orders go out without delay.
                                            if (countOrder >= 30) {
                                                Thread.Sleep(2000);
                                            }
                                            // One item request per matched order; a null reply
                                            // skips the order without output.
                                            List<OrderItem> xOrderItems = orderService.GetOrderItemsService(orderId);
                                            if (xOrderItems != null) {
                                                // Orders whose status equals any list entry after
                                                // that entry is lower-cased are left out; the
                                                // order's own status is compared unchanged, so the
                                                // test is exact on its letters.
                                                if (!orderstatustofind.Any(os => os.ToLower() == xOrder.OrderStatus)) {
                                                    // Everything from here to the final WriteEndElement
                                                    // forms one Bestellvorgang in the buffer.
                                                    // Kundendaten, opened below, stays open across the
                                                    // Kunde, Kontodaten, AbweichendLieferung,
                                                    // AbweichendRechnung and Frachtkosten blocks.
                                                    XmlWriter.WriteStartElement("Bestellvorgang");
                                                    XmlWriter.WriteElementString("BestellnummerShop", orderId);
                                                    XmlWriter.WriteStartElement("BestellwertBrutto");
                                                    // The order total is written as the API returned it,
                                                    // without conversion.
                                                    XmlWriter.WriteValue(xOrder.OrderTotal.Amount);
                                                    XmlWriter.WriteEndElement();
                                                    if (((XmlElement)elem.GetElementsByTagName("OrderDate")[0]) != null) {
                                                        // The report date is parsed and reformatted with the
                                                        // current culture; text that DateTime.Parse rejects
                                                        // throws, and the catch below turns that into a
                                                        // skipped order.
                                                        XmlWriter.WriteElementString("Bestelldatum", DateTime.Parse(((XmlElement)elem.GetElementsByTagName("OrderDate")[0]).InnerText).ToString());
                                                    }
                                                    else {
                                                        // A missing OrderDate still yields the element,
                                                        // empty, so the record keeps its fixed set of
                                                        // elements.
                                                        XmlWriter.WriteElementString("Bestelldatum", "");
                                                    }
                                                    XmlWriter.WriteElementString("Wunschlieferdatum", "");
                                                    if (((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]) != null) {
                                                        // The shipping method is read by position: the text
                                                        // of FulfillmentData's second child, whatever its
                                                        // name. A FulfillmentData with a single child yields
                                                        // null here and an empty Lieferart.
                                                        XmlElement xFulfillm = (XmlElement)((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]).ChildNodes[1];
                                                        XmlWriter.WriteElementString("Lieferart", xFulfillm != null ? xFulfillm.InnerText : "");
                                                    }
                                                    else {
                                                        XmlWriter.WriteElementString("Lieferart", "");
                                                    }
                                                    XmlWriter.WriteElementString("Zahlungsart", "");
                                                    // Always "0" on this path; getOrdersForFBA writes
                                                    // "1".
                                                    XmlWriter.WriteElementString("Amazon-FBA", "0");
                                                    XmlWriter.WriteElementString("ZusatzfeldBestellung1", "");
                                                    XmlWriter.WriteElementString("ZusatzfeldBestellung2", "");
                                                    XmlWriter.WriteElementString("ZusatzfeldBestellung3", "");
                                                    XmlWriter.WriteElementString("ZusatzfeldBestellung4", "");
                                                    XmlWriter.WriteElementString("ZusatzfeldBestellung5", "");
                                                    XmlWriter.WriteElementString("AnmerkungenBestellung", "");
                                                    // Kundendaten opens here with the two empty customer
                                                    // numbers written directly inside it; it is closed
                                                    // only after the Frachtkosten block further down.
                                                    XmlWriter.WriteStartElement("Kundendaten");
                                                    XmlWriter.WriteElementString("Kundennummer", "");
                                                    XmlWriter.WriteElementString("KundennummerWebshop", "");
                                                    string[] pArray;
                                                    string pVName = "";
                                                    string pNName = "";
                                                    string buyerName = "";
                                                    // The e-mail comes from the API order, not the
                                                    // report, and is reused in every address block
                                                    // below.
                                                    string buyeremail = xOrder.BuyerEmail;
                                                    // Without BillingData no Kunde element is written
                                                    // from it, buyerName stays empty, and the
                                                    // FulfillmentData block below supplies the customer
                                                    // instead.
                                                    if (((XmlElement)elem.GetElementsByTagName("BillingData")[0]) != null) {
                                                        XmlElement billingAddress = null;
                                                        // Only direct children named exactly "Address"
                                                        // count, and the last one wins if there are several.
                                                        // The first pass searched all descendants, so an
                                                        // Address nested deeper passes that check yet is not
                                                        // found here.
                                                        for (int i = 0; i < ((XmlElement)elem.GetElementsByTagName("BillingData")[0]).ChildNodes.Count; i++) {
                                                            if (((XmlElement)elem.GetElementsByTagName("BillingData")[0]).ChildNodes[i].Name.Equals("Address")) {
                                                                billingAddress = (XmlElement)((XmlElement)elem.GetElementsByTagName("BillingData")[0]).ChildNodes[i];
                                                            }
                                                        }
                                                        // A BillingData without an Address child stops the
                                                        // whole import: the user sees a message, the thread
                                                        // waits five seconds and -1 is returned. The finally
                                                        // block still restores the caller's writer and this
                                                        // buffered order is dropped, but orders already
                                                        // copied stay written, and this report and all later
                                                        // ones are neither processed nor deleted.
                                                        if (billingAddress == null) {
                                                            worker.setUserStatusMessage("Bitte prüfen Sie, ob die Bestellbericht das XML-Format haben.", -1);
                                                            Thread.Sleep(5000);
                                                            return -1;
                                                        }
                                                        if (billingAddress != null) {
                                                            // The Address's first child is taken as the full
                                                            // name and split at single spaces: all words but the
                                                            // last form the first name, the last word the
                                                            // surname. "X Y Z" gives first name "X Y" and
                                                            // surname "Z"; a single word gives an empty first
                                                            // name. An Address with no children throws here and
                                                            // the order is skipped.
                                                            buyerName = billingAddress.ChildNodes[0].InnerText;
                                                            pArray = buyerName.Split(' ');
                                                            pVName = "";
                                                            pNName = "";
                                                            for (int i = 0; i < pArray.Length - 1; i++) {
                                                                pVName += pArray[i] + " ";
                                                            }
                                                            pVName = pVName.Trim();
                                                            // Split never returns null entries, so the last word
                                                            // is always taken.
                                                            if (pArray[pArray.Length - 1] != null) {
                                                                pNName = pArray[pArray.Length - 1].Trim();
                                                            }
                                                            // The street line is read by position as the
                                                            // Address's second child, while the remaining fields
                                                            // are looked up by tag name and default to "".
                                                            string faddress1 = billingAddress.ChildNodes[1].InnerText;
                                                            string faddress2 = billingAddress.GetElementsByTagName("AddressFieldTwo")[0] != null ? billingAddress.GetElementsByTagName("AddressFieldTwo")[0].InnerText : "";
                                                            string fplace = billingAddress.GetElementsByTagName("City")[0] != null ? billingAddress.GetElementsByTagName("City")[0].InnerText : "";
                                                            string fpostalcode = billingAddress.GetElementsByTagName("PostalCode")[0] != null ? billingAddress.GetElementsByTagName("PostalCode")[0].InnerText : "";
                                                            string countryCode = billingAddress.GetElementsByTagName("CountryCode")[0] != null ? billingAddress.GetElementsByTagName("CountryCode")[0].InnerText : "";
                                                            string phonenumber = billingAddress.GetElementsByTagName("PhoneNumber")[0] != null ? billingAddress.GetElementsByTagName("PhoneNumber")[0].InnerText : "";
                                                            XmlWriter.WriteStartElement("Kunde");
                                                            // When the second address line contains
                                                            // "packstation" in any letter case, Firmenname is
                                                            // left empty, the first line goes to
                                                            // Amazon-Packstation, and Firmenzusatzname is not
                                                            // written.
                                                            if (faddress2.ToLower().Contains("packstation")) {
                                                                XmlWriter.WriteElementString("Firmenname", "");
                                                                XmlWriter.WriteElementString("Amazon-Packstation", faddress1);
                                                            }
                                                            else {
                                                                // A second line turns the first into the company
                                                                // name and itself becomes the street; with only one
                                                                // line that line is the street. Lines "A" and "B"
                                                                // give Firmenname "A" and Strasse "B"; "A" alone
                                                                // gives Firmenname "" and Strasse "A".
                                                                XmlWriter.WriteElementString("Firmenname", faddress2.Equals("") ? "" : faddress1);
                                                                XmlWriter.WriteElementString("Firmenzusatzname", "");
                                                            }
                                                            XmlWriter.WriteElementString("PersonAnrede", "");
                                                            XmlWriter.WriteElementString("PersonGeschlecht", "");
                                                            XmlWriter.WriteElementString("PersonTitel", "");
                                                            XmlWriter.WriteElementString("PersonNachname", pNName);
                                                            XmlWriter.WriteElementString("PersonVorname", pVName);
                                                            XmlWriter.WriteElementString("Strasse", faddress2.Equals("") ? faddress1 : faddress2);
                                                            XmlWriter.WriteElementString("Postleitzahl", fpostalcode);
                                                            XmlWriter.WriteElementString("Ort", fplace);
                                                            XmlWriter.WriteElementString("Laendercode", countryCode);
                                                            XmlWriter.WriteElementString("Land", "");
                                                            XmlWriter.WriteElementString("Email", buyeremail);
                                                            XmlWriter.WriteElementString("Telefon", phonenumber);
                                                            XmlWriter.WriteElementString("Fax", "");
                                                            XmlWriter.WriteElementString("Umsatzsteueridentnummer", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldKunde1", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldKunde2", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldKunde3", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldKunde4", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldKunde5", "");
                                                            XmlWriter.WriteEndElement();
                                                        }
                                                    }

                                                    // This second Kunde block is written only when no
                                                    // name came from the billing address, that is when
                                                    // BillingData is absent or its Address's first child
                                                    // has empty text. Otherwise the FulfillmentData
                                                    // address appears only as the delivery address
                                                    // below.
                                                    if (((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]) != null) {
                                                        // The third child of FulfillmentData is taken as the
                                                        // address, by position; with fewer than three
                                                        // children it is null and nothing is written here.
                                                        XmlElement xful = (XmlElement)((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]).ChildNodes[2];

                                                        if (xful != null) {
                                                            if (buyerName.Equals("")) {
                                                                string name = xful.ChildNodes[0].InnerText;
                                                                pArray = name.Split(' ');
                                                                pVName = "";
                                                                pNName = "";
                                                                for (int i = 0; i < pArray.Length - 1; i++) {
                                                                    pVName += pArray[i] + " ";
                                                                }
                                                                pVName = pVName.Trim();
                                                                if (pArray[pArray.Length - 1] != null) {
                                                                    pNName = pArray[pArray.Length - 1].Trim();
                                                                }
                                                                // Same layout as the billing case: first child the
                                                                // name, second child the street line, the rest by
                                                                // tag name.
                                                                string faddress1 = xful.ChildNodes[1].InnerText;
                                                                string faddress2 = xful.GetElementsByTagName("AddressFieldTwo")[0] != null ? xful.GetElementsByTagName("AddressFieldTwo")[0].InnerText : "";
                                                                string fplace = xful.GetElementsByTagName("City")[0] != null ? xful.GetElementsByTagName("City")[0].InnerText : "";
                                                                string fpostalcode = xful.GetElementsByTagName("PostalCode")[0] != null ? xful.GetElementsByTagName("PostalCode")[0].InnerText : "";
                                                                string countryCode = xful.GetElementsByTagName("CountryCode")[0] != null ? xful.GetElementsByTagName("CountryCode")[0].InnerText : "";
                                                                string phonenumber = xful.GetElementsByTagName("PhoneNumber")[0] != null ? xful.GetElementsByTagName("PhoneNumber")[0].InnerText : "";
                                                                XmlWriter.WriteStartElement("Kunde");
                                                                if (faddress2.ToLower().Contains("packstation")) {
                                                                    XmlWriter.WriteElementString("Firmenname", "");
                                                                    XmlWriter.WriteElementString("Amazon-Packstation", faddress1);
                                                                }
                                                                else {
                                                                    XmlWriter.WriteElementString("Firmenname", faddress2.Equals("") ? "" : faddress1);
                                                                    XmlWriter.WriteElementString("Firmenzusatzname", "");
                                                                }
                                                                XmlWriter.WriteElementString("PersonAnrede", "");
                                                                XmlWriter.WriteElementString("PersonGeschlecht", "");
                                                                XmlWriter.WriteElementString("PersonTitel", "");
                                                                XmlWriter.WriteElementString("PersonNachname", pNName);
                                                                XmlWriter.WriteElementString("PersonVorname", pVName);
                                                                XmlWriter.WriteElementString("Strasse", faddress2.Equals("") ? faddress1 : faddress2);
                                                                XmlWriter.WriteElementString("Postleitzahl", fpostalcode);
                                                                XmlWriter.WriteElementString("Ort", fplace);
                                                                XmlWriter.WriteElementString("Laendercode", countryCode);
                                                                XmlWriter.WriteElementString("Land", "");
                                                                XmlWriter.WriteElementString("Email", buyeremail);
                                                                XmlWriter.WriteElementString("Telefon", phonenumber);
                                                                XmlWriter.WriteElementString("Fax", "");
                                                                XmlWriter.WriteElementString("Umsatzsteueridentnummer", "");
                                                                XmlWriter.WriteElementString("ZusatzfeldKunde1", "");
                                                                XmlWriter.WriteElementString("ZusatzfeldKunde2", "");
                                                                XmlWriter.WriteElementString("ZusatzfeldKunde3", "");
                                                                XmlWriter.WriteElementString("ZusatzfeldKunde4", "");
                                                                XmlWriter.WriteElementString("ZusatzfeldKunde5", "");
                                                                XmlWriter.WriteEndElement();
                                                            }
                                                        }
                                                    }
                                                    // Bank fields are always written empty; this path
                                                    // has no payment data to fill them.
                                                    XmlWriter.WriteStartElement("Kontodaten");
                                                    XmlWriter.WriteElementString("BankkontoInhaber", "");
                                                    XmlWriter.WriteElementString("Bankkontonummer", "");
                                                    XmlWriter.WriteElementString("BankkontoBLZ", "");
                                                    XmlWriter.WriteElementString("BankkontoBankName", "");
                                                    XmlWriter.WriteEndElement();
                                                    // Without FulfillmentData no AbweichendLieferung
                                                    // element is written at all.
                                                    if (((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]) != null) {
                                                        XmlElement xfdel = (XmlElement)((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]).ChildNodes[2];
                                                        // If the third child of FulfillmentData is
                                                        // "FulfillmentCenterID", the address is taken to be
                                                        // the fourth child. Otherwise the last child named
                                                        // "Address" is used, and if none exists the third
                                                        // child itself stays selected (none with fewer than
                                                        // three children).
                                                        if (xfdel != null && xfdel.Name.ToLower() == "FulfillmentCenterID".ToLower()) {
                                                            xfdel = (XmlElement)((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]).ChildNodes[3];
                                                        }
                                                        else {
                                                            for (int i = 0; i < ((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]).ChildNodes.Count; i++) {
                                                                if (((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]).ChildNodes[i].Name.Equals("Address")) {
                                                                    xfdel = (XmlElement)((XmlElement)elem.GetElementsByTagName("FulfillmentData")[0]).ChildNodes[i];
                                                                }
                                                            }
                                                        }
                                                        if (xfdel != null) {
                                                            // Only the name is still read by position here, from
                                                            // the address's first child.
                                                            string name = xfdel.ChildNodes[0].InnerText;
                                                            pArray = name.Split(' ');
                                                            pVName = "";
                                                            pNName = "";
                                                            for (int i = 0; i < pArray.Length - 1; i++) {
                                                                pVName += pArray[i] + " ";
                                                            }
                                                            pVName = pVName.Trim();
                                                            if (pArray[pArray.Length - 1] != null) {
                                                                pNName = pArray[pArray.Length - 1].Trim();
                                                            }
                                                            // Unlike the customer blocks, both address lines are
                                                            // looked up by tag name AddressFieldOne and
                                                            // AddressFieldTwo rather than by position.
                                                            string faddress1 = xfdel.GetElementsByTagName("AddressFieldOne")[0] != null ? xfdel.GetElementsByTagName("AddressFieldOne")[0].InnerText : "";
                                                            string faddress2 = xfdel.GetElementsByTagName("AddressFieldTwo")[0] != null ? xfdel.GetElementsByTagName("AddressFieldTwo")[0].InnerText : "";
                                                            string fplace = xfdel.GetElementsByTagName("City")[0] != null ? xfdel.GetElementsByTagName("City")[0].InnerText : "";
                                                            string fpostalcode = xfdel.GetElementsByTagName("PostalCode")[0] != null ? xfdel.GetElementsByTagName("PostalCode")[0].InnerText : "";
                                                            string countryCode = xfdel.GetElementsByTagName("CountryCode")[0] != null ? xfdel.GetElementsByTagName("CountryCode")[0].InnerText : "";
                                                            string phonenumber = xfdel.GetElementsByTagName("PhoneNumber")[0] != null ? xfdel.GetElementsByTagName("PhoneNumber")[0].InnerText : "";
                                                            XmlWriter.WriteStartElement("AbweichendLieferung");
                                                            // Same company and street rule as for the customer:
                                                            // lines "A" and "B" give company "A" and street "B".
                                                            XmlWriter.WriteElementString("abweichendLieferungFirmenname", faddress2.Equals("") ? "" : faddress1);
                                                            XmlWriter.WriteElementString("abweichendLieferungFirmenzusatz", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersAnrede", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersGeschl", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersTitel", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersNachname", pNName);
                                                            XmlWriter.WriteElementString("abweichendLieferungPersVorname", pVName);
                                                            XmlWriter.WriteElementString("abweichendLieferungStrasse", faddress2.Equals("") ? faddress1 : faddress2);
                                                            XmlWriter.WriteElementString("abweichendLieferungPostleitzahl", fpostalcode);
                                                            XmlWriter.WriteElementString("abweichendLieferungOrt", fplace);
                                                            XmlWriter.WriteElementString("abweichendLieferungLaendercode", countryCode);
                                                            XmlWriter.WriteElementString("abweichendLieferungLand", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungEmail", buyeremail);
                                                            XmlWriter.WriteElementString("abweichendLieferungTelefon", phonenumber);
                                                            XmlWriter.WriteElementString("abweichendLieferungFax", "");
                                                            XmlWriter.WriteEndElement();
                                                        }
                                                        else {
                                                            XmlWriter.WriteStartElement("AbweichendLieferung");
                                                            XmlWriter.WriteElementString("abweichendLieferungFirmenname", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungFirmenzusatz", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersAnrede", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersGeschl", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersTitel", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersNachname", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPersVorname", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungStrasse", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungPostleitzahl", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungOrt", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungLaendercode", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungLand", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungEmail", buyeremail);
                                                            XmlWriter.WriteElementString("abweichendLieferungTelefon", "");
                                                            XmlWriter.WriteElementString("abweichendLieferungFax", "");
                                                            XmlWriter.WriteEndElement();
                                                        }
                                                    }

                                                    // Built from the same last Address child of
                                                    // BillingData as the customer block; without
                                                    // BillingData the element is omitted.
                                                    if (((XmlElement)elem.GetElementsByTagName("BillingData")[0]) != null) {
                                                        XmlElement xbilling = null;
                                                        for (int i = 0; i < ((XmlElement)elem.GetElementsByTagName("BillingData")[0]).ChildNodes.Count; i++) {
                                                            if (((XmlElement)elem.GetElementsByTagName("BillingData")[0]).ChildNodes[i].Name.Equals("Address")) {
                                                                xbilling = (XmlElement)((XmlElement)elem.GetElementsByTagName("BillingData")[0]).ChildNodes[i];
                                                            }
                                                        }
                                                        if (xbilling != null) {
                                                            string name = xbilling.ChildNodes[0].InnerText;
                                                            pArray = name.Split(' ');
                                                            pVName = "";
                                                            pNName = "";
                                                            for (int i = 0; i < pArray.Length - 1; i++) {
                                                                pVName += pArray[i] + " ";
                                                            }
                                                            pVName = pVName.Trim();
                                                            if (pArray[pArray.Length - 1] != null) {
                                                                pNName = pArray[pArray.Length - 1];
                                                            }
                                                            string faddress1 = xbilling.GetElementsByTagName("AddressFieldOne")[0] != null ? xbilling.GetElementsByTagName("AddressFieldOne")[0].InnerText : "";
                                                            string faddress2 = xbilling.GetElementsByTagName("AddressFieldTwo")[0] != null ? xbilling.GetElementsByTagName("AddressFieldTwo")[0].InnerText : "";
                                                            string fplace = xbilling.GetElementsByTagName("City")[0] != null ? xbilling.GetElementsByTagName("City")[0].InnerText : "";
                                                            string fpostalcode = xbilling.GetElementsByTagName("PostalCode")[0] != null ? xbilling.GetElementsByTagName("PostalCode")[0].InnerText : "";
                                                            string countryCode = xbilling.GetElementsByTagName("CountryCode")[0] != null ? xbilling.GetElementsByTagName("CountryCode")[0].InnerText : "";
                                                            string phonenumber = xbilling.GetElementsByTagName("PhoneNumber")[0] != null ? xbilling.GetElementsByTagName("PhoneNumber")[0].InnerText : "";
                                                            XmlWriter.WriteStartElement("AbweichendRechnung");
                                                            XmlWriter.WriteElementString("abweichendRechnungFirmenname", faddress2.Equals("") ? "" : faddress1);
                                                            XmlWriter.WriteElementString("abweichendRechnungFirmenzusatz", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersAnrede", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersGeschl", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersTitel", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersNachname", pNName);
                                                            XmlWriter.WriteElementString("abweichendRechnungPersVorname", pVName);
                                                            XmlWriter.WriteElementString("abweichendRechnungStrasse", faddress2.Equals("") ? faddress1 : faddress2);
                                                            XmlWriter.WriteElementString("abweichendRechnungPostleitzahl", fpostalcode);
                                                            XmlWriter.WriteElementString("abweichendRechnungOrt", fplace);
                                                            XmlWriter.WriteElementString("abweichendRechnungLaendercode", countryCode);
                                                            XmlWriter.WriteElementString("abweichendRechnungLand", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungEmail", buyeremail);
                                                            XmlWriter.WriteElementString("abweichendRechnungTelefon", phonenumber);
                                                            XmlWriter.WriteElementString("abweichendRechnungFax", "");
                                                            XmlWriter.WriteEndElement();
                                                        }
                                                        else {
                                                            XmlWriter.WriteStartElement("AbweichendRechnung");
                                                            XmlWriter.WriteElementString("abweichendRechnungFirmenname", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungFirmenzusatz", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersAnrede", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersGeschl", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersTitel", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersNachname", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPersVorname", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungStrasse", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungPostleitzahl", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungOrt", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungLaendercode", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungLand", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungEmail", buyeremail);
                                                            XmlWriter.WriteElementString("abweichendRechnungTelefon", "");
                                                            XmlWriter.WriteElementString("abweichendRechnungFax", "");
                                                            XmlWriter.WriteEndElement();
                                                        }
                                                    }

                                                    // The charges are summed over all item lines of the
                                                    // order. Amounts are parsed with the invariant
                                                    // culture, so "4.90" reads as 4.9 whatever the
                                                    // machine's locale.
                                                    double shippingPrice = 0;
                                                    double giftWrapPrice = 0;
                                                    double promotionDiscount = 0;
                                                    // Net cash-on-delivery charge: fees minus fee
                                                    // discounts, so a fee of 5.00 and a discount of 2.00
                                                    // give 3.
                                                    double codfeeDifference = 0;
                                                    foreach (OrderItem oi in xOrderItems) {
                                                        if (oi.IsSetCODFee()) {
                                                            codfeeDifference = codfeeDifference + Convert.ToDouble(oi.CODFee.Amount, CultureInfo.InvariantCulture);
                                                        }
                                                        if (oi.IsSetCODFeeDiscount()) {
                                                            codfeeDifference = codfeeDifference - Convert.ToDouble(oi.CODFeeDiscount.Amount, CultureInfo.InvariantCulture);
                                                        }
                                                        if (oi.IsSetPromotionDiscount()) {
                                                            promotionDiscount = promotionDiscount + Convert.ToDouble(oi.PromotionDiscount.Amount, CultureInfo.InvariantCulture);
                                                        }
                                                        if (oi.IsSetShippingPrice()) {
                                                            shippingPrice = shippingPrice + Convert.ToDouble(oi.ShippingPrice.Amount, CultureInfo.InvariantCulture);
                                                        }
                                                        // Gift-wrap tax is only added when a gift-wrap price
                                                        // is set on the same item; price 2.50 plus tax 0.48
                                                        // gives 2.98.
                                                        if (oi.IsSetGiftWrapPrice()) {
                                                            giftWrapPrice = giftWrapPrice + Convert.ToDouble(oi.GiftWrapPrice.Amount, CultureInfo.InvariantCulture);
                                                            if (oi.IsSetGiftWrapTax()) {
                                                                giftWrapPrice = giftWrapPrice + Convert.ToDouble(oi.GiftWrapTax.Amount, CultureInfo.InvariantCulture);
                                                            }
                                                        }
                                                        // Shipping discounts lower the shipping total: 4.90
                                                        // shipping with a 4.90 discount nets 0.
                                                        if (oi.IsSetShippingDiscount()) {
                                                            shippingPrice = shippingPrice - Convert.ToDouble(oi.ShippingDiscount.Amount, CultureInfo.InvariantCulture);
                                                        }
                                                    }
                                                    // FrachtkostenNetto is written as an empty element;
                                                    // only the gross value carries the summed shipping.
                                                    XmlWriter.WriteStartElement("Frachtkosten");
                                                    XmlWriter.WriteStartElement("FrachtkostenNetto");
                                                    XmlWriter.WriteEndElement();
                                                    XmlWriter.WriteStartElement("FrachtkostenBrutto");
                                                    XmlWriter.WriteValue(shippingPrice);
                                                    XmlWriter.WriteEndElement();
                                                    XmlWriter.WriteElementString("FrachtkostenMwStProzent", "");
                                                    XmlWriter.WriteEndElement();
                                                    // This second end closes Kundendaten, opened before
                                                    // the customer block, so Zuschlagkosten and the
                                                    // article lines below sit directly in
                                                    // Bestellvorgang.
                                                    XmlWriter.WriteEndElement();
                                                    // Three surcharge slots: 1 holds gift wrap, 2 the
                                                    // net cash-on-delivery fee, 3 the promotion
                                                    // discount.
                                                    XmlWriter.WriteStartElement("Zuschlagkosten");
                                                    XmlWriter.WriteElementString("ZuschlagkostenNetto1", "");
                                                    XmlWriter.WriteStartElement("ZuschlagkostenBrutto1");
                                                    XmlWriter.WriteValue(giftWrapPrice);
                                                    XmlWriter.WriteEndElement();
                                                    XmlWriter.WriteElementString("ZuschlagkostenMwStProzent1", "");
                                                    XmlWriter.WriteElementString("ZuschlagkostenNetto2", "");
                                                    XmlWriter.WriteStartElement("ZuschlagkostenBrutto2");
                                                    XmlWriter.WriteValue(codfeeDifference);
                                                    XmlWriter.WriteEndElement();
                                                    XmlWriter.WriteElementString("ZuschlagkostenMwStProzent2", "");
                                                    XmlWriter.WriteElementString("ZuschlagkostenNetto3", "");
                                                    XmlWriter.WriteStartElement("ZuschlagkostenBrutto3");
                                                    // The promotion total is written as a negative
                                                    // surcharge: 3.50 becomes -3.5, and a total that is
                                                    // already zero or negative is kept as it is.
                                                    XmlWriter.WriteValue(promotionDiscount > 0 ? promotionDiscount * -1 : promotionDiscount);
                                                    XmlWriter.WriteEndElement();
                                                    XmlWriter.WriteElementString("ZuschlagkostenMwStProzent3", "");
                                                    XmlWriter.WriteEndElement();
                                                    foreach (OrderItem oi in xOrderItems) {
                                                        // Lines with a quantity of 0 are left out, which
                                                        // also keeps the division below from dividing by
                                                        // zero.
                                                        if (oi.QuantityOrdered != 0) {
                                                            XmlWriter.WriteStartElement("BestellArtikel");
                                                            XmlWriter.WriteElementString("Positionsnummer", "");
                                                            XmlWriter.WriteElementString("Artikelnummer", "");
                                                            XmlWriter.WriteElementString("ArtikelnummerShop", oi.SellerSKU);
                                                            XmlWriter.WriteElementString("AmazonASIN", oi.ASIN);
                                                            XmlWriter.WriteStartElement("Menge");
                                                            XmlWriter.WriteValue(oi.QuantityOrdered);
                                                            XmlWriter.WriteEndElement();
                                                            XmlWriter.WriteElementString("Gewicht", "");
                                                            XmlWriter.WriteStartElement("abweichenderEinzelpreisNetto");
                                                            XmlWriter.WriteEndElement();
                                                            XmlWriter.WriteStartElement("abweichenderEinzelpreisBrutto");
                                                            // ItemPrice is the line total, so dividing by the
                                                            // quantity gives the unit price: 19.98 for 2 pieces
                                                            // gives 9.99. Tax is not added on this path.
                                                            XmlWriter.WriteValue(Convert.ToDouble(oi.ItemPrice.Amount, CultureInfo.InvariantCulture) / Convert.ToDouble(oi.QuantityOrdered));
                                                            XmlWriter.WriteEndElement();
                                                            XmlWriter.WriteStartElement("abweichendeMwStProzent");
                                                            XmlWriter.WriteEndElement();
                                                            XmlWriter.WriteElementString("abweichenderArtikeltext", oi.Title);
                                                            XmlWriter.WriteElementString("RabattProzent", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldPosition1", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldPosition2", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldPosition3", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldPosition4", "");
                                                            XmlWriter.WriteElementString("ZusatzfeldPosition5", "");
                                                            XmlWriter.WriteEndElement();
                                                        }
                                                    }

                                                    // Closes Bestellvorgang; flushing before the buffer
                                                    // is read makes sure all text written so far is in
                                                    // it.
                                                    XmlWriter.WriteEndElement();
                                                    XmlWriter.Flush();
                                                    // WriteRaw inserts the finished markup without
                                                    // escaping it again, so the target receives the one
                                                    // complete element exactly as the buffer writer
                                                    // produced it.
                                                    target.WriteRaw(orderBuffer.ToString());
                                                    // Counters and the status message change only after
                                                    // the copy, so an order that failed is never
                                                    // counted.
                                                    countOrder++;
                                                    totalordercounter++;
                                                    worker.setUserStatusMessage(totalordercounter + " Bestellung(en) abgeholt ...", -1);
                                                }
                                            }
                                        }
                                    } catch (Exception ex) {
                                        // Any exception while building one order is logged and
                                        // only that order is lost; the next OrderReport in the
                                        // file continues.
                                        Logger.LogError(ex);
                                    } finally {
                                        // Runs on every way out of the try, including the return
                                        // -1 above, so the caller always gets its own writer back.
                                        XmlWriter = target;
                                    }
                                }
                                // The report is deleted after all its OrderReports were visited,
                                // whether each was exported, filtered by status, unmatched or
                                // failed.
                                try {
                                    File.Delete(filename);
                                } catch (Exception ex) {
                                    Logger.LogError(ex);
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Errors outside the per-order try, such as a listing or load failure, end the
                // method with -1; orders already copied stay in the writer.
                Logger.LogError(ex);
                return -1;
            }
            // result is still 1 here, so the outcome is 1 when at least one order was exported and
            // 0 otherwise.
            if (countOrder > 0 && result > 0) {
                return result;
            }
            if (countOrder == 0) {
                return 0;
            }
            return result;
        }

        /// <summary>
        /// Imports orders from the *.txt fulfillment reports, one file at a time. Each file is
        /// parsed into rows keyed by its header line, rows with repeated order IDs are dropped, the
        /// IDs are resolved through OrderCaller in requests of up to 50, and each row is then
        /// paired with the order at the same position in the reply. Rows that pass the status,
        /// channel, date and ID checks are written straight to XmlWriter as Bestellvorgang elements
        /// with Amazon-FBA set to 1, without the per-order buffer of the XML path.
        /// </summary>
        public static int getOrdersForFBA(formWorker worker, ref XmlTextWriter XmlWriter, ref int totalordercounter) {
            int result = 1;
            int countOrder = 0;
            try {
                OrderCaller orderService = new OrderCaller();
                string[] files = Directory.GetFiles(ShopConnectorPaths.AmazonPath());
                if (files.Length > 0) {
                    foreach (string filename in files) {
                        // Same case-sensitive suffix test as on the XML path, here for "txt".
                        if (filename.EndsWith("txt")) {
                            FileInfo fi = new FileInfo(filename);
                            // Unlike XML reports, an empty text report is skipped but not deleted,
                            // so it is met again on every call.
                            if (fi.Length == 0) {
                                continue;
                            }
                            // Only the base name is passed on; buildAmazonDataArray rebuilds the
                            // path from AmazonPath() and ".txt" and reads the file from there.
                            Dictionary<int, Dictionary<string, string>> fileData = buildAmazonDataArray(Path.GetFileNameWithoutExtension(filename));
                            if (fileData == null) {
                                // A report that cannot be parsed is skipped and kept, so the
                                // later report files are still processed.
                                continue;
                            }
                            // Must run before the IDs are collected, because both the batching and
                            // rowIndex count the rows that remain after removal.
                            RemoveDoubleItems(fileData);
                            List<Order> orders = new List<Order>();
                            List<string> orderIds = new List<string>();
                            // Each row contributes the first value its dictionary yields, used as
                            // its order ID, and the inner loop always breaks after that one entry.
                            // An ID already collected adds nothing. A file with only a header line
                            // still makes one call with an empty list.
                            if (fileData.Count < 50) {
                                foreach (KeyValuePair<int, Dictionary<string, string>> data in fileData) {
                                    foreach (KeyValuePair<string, string> _data in data.Value) {
                                        if (orderIds.Contains(_data.Value)) {
                                            break;
                                        }
                                        orderIds.Add(_data.Value);
                                        break;
                                    }
                                }
                                // Rows are later paired with this reply by position, so its order
                                // is what rowIndex indexes into.
                                orders = orderService.GetOrderInformations(orderIds);
                            }
                            else {
                                // idCount counts the rows added so far. Whenever it reaches a
                                // multiple of 50, other than 0, the collected 50 IDs are sent and
                                // the list is cleared. The remainder goes out after the loop: 120
                                // rows are sent as 50, 50 and 20.
                                int idCount = 0;
                                // Same one-value-per-row rule as above, without the duplicate
                                // test.
                                foreach (KeyValuePair<int, Dictionary<string, string>> data in fileData) {
                                    foreach (KeyValuePair<string, string> _data in data.Value) {
                                        if (idCount % 50 == 0 && idCount != 0) {
                                            orders.AddRange(orderService.GetOrderInformations(orderIds));
                                            orderIds.Clear();
                                        }
                                        orderIds.Add(_data.Value);
                                        idCount++;
                                        break;
                                    }
                                }
                                // With at least 50 rows this list is never empty here; it holds
                                // between 1 and 50 IDs, so 100 rows go out as 50 and 50.
                                orders.AddRange(orderService.GetOrderInformations(orderIds));
                            }
                            // Position of the current row among the rows left after
                            // RemoveDoubleItems, used as the index into orders.
                            int rowIndex = 0;
                            foreach (KeyValuePair<int, Dictionary<string, string>> data in fileData) {
                                OrderManagement.FbaData fbaData = new OrderManagement.FbaData();
                                // The row is copied into FbaData by reflection: each column
                                // header, with dashes turned into underscores and an underscore in
                                // front, is looked up among the public instance fields. Columns
                                // with no matching field are ignored, and fields with no column
                                // keep "".
                                FieldInfo[] _fbaDataFields = typeof(OrderManagement.FbaData).GetFields(BindingFlags.Instance | BindingFlags.Public);
                                Type fbaDataClassType = typeof(OrderManagement.FbaData);
                                foreach (KeyValuePair<string, string> _data in data.Value) {
                                    foreach (FieldInfo fcl in _fbaDataFields) {
                                        // Header "amazon-order-id" becomes "_amazon_order_id"; the
                                        // comparison is case-sensitive, so "Amazon-Order-Id" would
                                        // match no field.
                                        if (fcl.Name == "_" + _data.Key.Replace("-", "_")) {
                                            fbaDataClassType.GetField(fcl.Name).SetValue(fbaData, _data.Value);
                                            break;
                                        }
                                    }
                                }
                                // Rows without an order ID, such as one from a trailing blank
                                // line, write nothing but still advance rowIndex at the bottom of
                                // the loop.
                                if (!string.IsNullOrEmpty(fbaData._amazon_order_id)) {
                                    // The order is picked by position, not by ID; the ID check
                                    // further down drops the row when the order at that position
                                    // is a different one.
                                    Order xOrder = orders[rowIndex];
                                    // Unlike the XML path, the pause keys on the caller's running
                                    // total, so once 30 orders are counted across calls every item
                                    // request here waits 2 seconds, including requests for rows
                                    // the checks below reject.
                                    if (totalordercounter >= 30) {
                                        Thread.Sleep(2000);
                                    }
                                    List<OrderItem> xOrderItems = orderService.GetOrderItemsService(fbaData._amazon_order_id);
                                    // A missing order or item list skips the row. rowIndex is
                                    // advanced on every skip so later rows keep their index into
                                    // the order list.
                                    if (xOrder == null || xOrderItems == null) {
                                        rowIndex++;
                                        continue;
                                    }
                                    // Only orders whose status is "shipped", in any letter case,
                                    // are exported from these reports. rowIndex still advances so
                                    // the positional lookup stays aligned.
                                    if (xOrder.OrderStatus.ToLower() != "shipped") {
                                        rowIndex++;
                                        continue;
                                    }
                                    // Orders the API reports with sales channel "Non-Amazon" are
                                    // skipped.
                                    if (xOrder.SalesChannel == "Non-Amazon") {
                                        rowIndex++;
                                        continue;
                                    }
                                    // Rows with neither a purchase nor a payment date are logged
                                    // with the order's sales channel and skipped.
                                    if (string.IsNullOrEmpty(fbaData._purchase_date) && string.IsNullOrEmpty(fbaData._payments_date)) {
                                        Logger.LogInfo("Different SalesChanel:" + xOrder.SalesChannel);
                                        rowIndex++;
                                        continue;
                                    }
                                    // Guards the positional pairing: when the order at rowIndex
                                    // carries another ID, the row is dropped instead of being
                                    // written with the wrong order's total and items.
                                    if (fbaData._amazon_order_id != xOrder.AmazonOrderId) {
                                        rowIndex++;
                                        continue;
                                    }
                                    // From here the record goes straight into the caller's writer;
                                    // an exception midway leaves the elements started so far in it
                                    // and is handled only by the outer catch, which returns -1.
                                    XmlWriter.WriteStartElement("Bestellvorgang");
                                    if (fbaData._amazon_order_id != null) {
                                        XmlWriter.WriteElementString("BestellnummerShop", fbaData._amazon_order_id);
                                    }
                                    XmlWriter.WriteStartElement("BestellwertBrutto");
                                    XmlWriter.WriteValue(xOrder.OrderTotal.Amount);
                                    XmlWriter.WriteEndElement();
                                    // The order date comes from the purchase-date column, parsed
                                    // and reformatted with the current culture; a row with only a
                                    // payment date gets an empty Bestelldatum.
                                    if (!string.IsNullOrEmpty(fbaData._purchase_date)) {
                                        XmlWriter.WriteElementString("Bestelldatum", DateTime.Parse(fbaData._purchase_date).ToString());
                                    }
                                    else {
                                        XmlWriter.WriteElementString("Bestelldatum", "");
                                    }
                                    XmlWriter.WriteElementString("Wunschlieferdatum", "");
                                    // Shipping method from the ship-service-level column, written
                                    // empty when blank.
                                    XmlWriteElementString_Wrapper("Lieferart", fbaData._ship_service_level, ref XmlWriter);
                                    XmlWriter.WriteElementString("Zahlungsart", "");
                                    // Marks the record as coming from a fulfillment report; the
                                    // XML path writes "0".
                                    XmlWriter.WriteElementString("Amazon-FBA", "1");
                                    XmlWriter.WriteElementString("ZusatzfeldBestellung1", "");
                                    XmlWriter.WriteElementString("ZusatzfeldBestellung2", "");
                                    XmlWriter.WriteElementString("ZusatzfeldBestellung3", "");
                                    XmlWriter.WriteElementString("ZusatzfeldBestellung4", "");
                                    XmlWriter.WriteElementString("ZusatzfeldBestellung5", "");
                                    XmlWriter.WriteElementString("AnmerkungenBestellung", "");
                                    // Same name split as on the XML path: "X Y Z" gives first name
                                    // "X Y" and surname "Z". These parts are reused for the
                                    // billing block below.
                                    string[] name = fbaData._buyer_name.Split(' ');
                                    string pVName = "";
                                    string pNName = "";
                                    for (int i = 0; i < name.Length - 1; i++) {
                                        pVName = pVName + name[i] + " ";
                                    }
                                    pVName = pVName.Trim();
                                    if (name[name.Length - 1] != null) {
                                        pNName = name[name.Length - 1].Trim();
                                    }
                                    // Here the customer numbers sit inside Kunde, whereas the XML
                                    // path writes them directly in Kundendaten; Kundendaten again
                                    // stays open until after Frachtkosten.
                                    XmlWriter.WriteStartElement("Kundendaten");
                                    XmlWriter.WriteStartElement("Kunde");
                                    XmlWriter.WriteElementString("Kundennummer", "");
                                    XmlWriter.WriteElementString("KundennummerWebshop", "");
                                    // Same packstation rule as on the XML path, except that
                                    // Firmenzusatzname is written in both branches here.
                                    if (fbaData._bill_address_2.ToLower().Contains("packstation")) {
                                        XmlWriter.WriteElementString("Firmenname", "");
                                        XmlWriter.WriteElementString("Amazon-Packstation", fbaData._bill_address_1);
                                    }
                                    else {
                                        XmlWriter.WriteElementString("Firmenname", fbaData._bill_address_2.Equals("") ? "" : fbaData._bill_address_1);
                                    }
                                    XmlWriter.WriteElementString("Firmenzusatzname", "");
                                    XmlWriter.WriteElementString("PersonAnrede", "");
                                    XmlWriter.WriteElementString("PersonGeschlecht", "");
                                    XmlWriter.WriteElementString("PersonTitel", "");
                                    XmlWriter.WriteElementString("PersonNachname", pNName);
                                    XmlWriter.WriteElementString("PersonVorname", pVName);
                                    XmlWriter.WriteElementString("Strasse", fbaData._bill_address_2.Equals("") ? fbaData._bill_address_1 : fbaData._bill_address_2);
                                    XmlWriter.WriteElementString("Postleitzahl", fbaData._bill_postal_code);
                                    XmlWriter.WriteElementString("Ort", fbaData._bill_city);
                                    XmlWriter.WriteElementString("Laendercode", fbaData._bill_country);
                                    XmlWriter.WriteElementString("Land", "");
                                    XmlWriter.WriteElementString("Email", fbaData._buyer_email);
                                    XmlWriter.WriteElementString("Telefon", fbaData._buyer_phone_number);
                                    XmlWriter.WriteElementString("Fax", "");
                                    XmlWriter.WriteElementString("Umsatzsteueridentnummer", "");
                                    XmlWriter.WriteElementString("ZusatzfeldKunde1", "");
                                    XmlWriter.WriteElementString("ZusatzfeldKunde2", "");
                                    XmlWriter.WriteElementString("ZusatzfeldKunde3", "");
                                    XmlWriter.WriteElementString("ZusatzfeldKunde4", "");
                                    XmlWriter.WriteElementString("ZusatzfeldKunde5", "");
                                    XmlWriter.WriteEndElement();
                                    XmlWriter.WriteStartElement("Kontodaten");
                                    XmlWriter.WriteElementString("BankkontoInhaber", "");
                                    XmlWriter.WriteElementString("Bankkontonummer", "");
                                    XmlWriter.WriteElementString("BankkontoBLZ", "");
                                    XmlWriter.WriteElementString("BankkontoBankName", "");
                                    XmlWriter.WriteEndElement();
                                    // The delivery name comes from the recipient-name column and
                                    // is split the same way, independent of the buyer name.
                                    string[] nameship = fbaData._recipient_name.Split(' ');
                                    string pVNameShip = "";
                                    string pNNameShip = "";
                                    for (int i = 0; i < nameship.Length - 1; i++) {
                                        pVNameShip = pVNameShip + nameship[i] + " ";
                                    }
                                    pVNameShip = pVNameShip.Trim();
                                    if (nameship[nameship.Length - 1] != null) {
                                        pNNameShip = nameship[nameship.Length - 1].Trim();
                                    }
                                    XmlWriter.WriteStartElement("AbweichendLieferung");
                                    XmlWriter.WriteElementString("abweichendLieferungFirmenname", fbaData._ship_address_2.Equals("") ? "" : fbaData._ship_address_1);
                                    XmlWriter.WriteElementString("abweichendLieferungFirmenzusatz", "");
                                    XmlWriter.WriteElementString("abweichendLieferungPersAnrede", "");
                                    XmlWriter.WriteElementString("abweichendLieferungPersGeschl", "");
                                    XmlWriter.WriteElementString("abweichendLieferungPersTitel", "");
                                    XmlWriter.WriteElementString("abweichendLieferungPersNachname", pNNameShip);
                                    XmlWriter.WriteElementString("abweichendLieferungPersVorname", pVNameShip);
                                    XmlWriter.WriteElementString("abweichendLieferungStrasse", fbaData._ship_address_2.Equals("") ? fbaData._ship_address_1 : fbaData._ship_address_2);
                                    XmlWriter.WriteElementString("abweichendLieferungPostleitzahl", fbaData._ship_postal_code);
                                    XmlWriter.WriteElementString("abweichendLieferungOrt", fbaData._ship_city);
                                    XmlWriter.WriteElementString("abweichendLieferungLaendercode", fbaData._ship_country);
                                    XmlWriter.WriteElementString("abweichendLieferungLand", "");
                                    // Both address blocks carry the buyer e-mail from the report,
                                    // not the one on the API order.
                                    XmlWriter.WriteElementString("abweichendLieferungEmail", fbaData._buyer_email);
                                    XmlWriter.WriteElementString("abweichendLieferungTelefon", fbaData._ship_phone_number);
                                    XmlWriter.WriteElementString("abweichendLieferungFax", "");
                                    XmlWriter.WriteEndElement();
                                    XmlWriter.WriteStartElement("AbweichendRechnung");
                                    XmlWriter.WriteElementString("abweichendRechnungFirmenname", fbaData._bill_address_2.Equals("") ? "" : fbaData._bill_address_1);
                                    XmlWriter.WriteElementString("abweichendRechnungFirmenzusatz", "");
                                    XmlWriter.WriteElementString("abweichendRechnungPersAnrede", "");
                                    XmlWriter.WriteElementString("abweichendRechnungPersGeschl", "");
                                    XmlWriter.WriteElementString("abweichendRechnungPersTitel", "");
                                    XmlWriter.WriteElementString("abweichendRechnungPersNachname", pNName);
                                    XmlWriter.WriteElementString("abweichendRechnungPersVorname", pVName);
                                    XmlWriter.WriteElementString("abweichendRechnungStrasse", fbaData._bill_address_2.Equals("") ? fbaData._bill_address_1 : fbaData._bill_address_2);
                                    XmlWriter.WriteElementString("abweichendRechnungPostleitzahl", fbaData._bill_postal_code);
                                    XmlWriter.WriteElementString("abweichendRechnungOrt", fbaData._bill_city);
                                    XmlWriter.WriteElementString("abweichendRechnungLaendercode", fbaData._bill_country);
                                    XmlWriter.WriteElementString("abweichendRechnungLand", "");
                                    XmlWriter.WriteElementString("abweichendRechnungEmail", fbaData._buyer_email);
                                    XmlWriter.WriteElementString("abweichendRechnungTelefon", fbaData._buyer_phone_number);
                                    XmlWriter.WriteElementString("abweichendRechnungFax", "");
                                    XmlWriter.WriteEndElement();
                                    // Charges come from the API item lines, not from the report's
                                    // price columns, and are summed and signed exactly as on the
                                    // XML path.
                                    double shippingPrice = 0;
                                    double giftWrapPrice = 0;
                                    double promotionDiscount = 0;
                                    double codfeeDifference = 0;
                                    foreach (OrderItem oi in xOrderItems) {
                                        if (oi.IsSetCODFee()) {
                                            codfeeDifference = codfeeDifference + Convert.ToDouble(oi.CODFee.Amount, CultureInfo.InvariantCulture);
                                        }
                                        if (oi.IsSetCODFeeDiscount()) {
                                            codfeeDifference = codfeeDifference - Convert.ToDouble(oi.CODFeeDiscount.Amount, CultureInfo.InvariantCulture);
                                        }
                                        if (oi.IsSetPromotionDiscount()) {
                                            promotionDiscount = promotionDiscount + Convert.ToDouble(oi.PromotionDiscount.Amount, CultureInfo.InvariantCulture);
                                        }
                                        if (oi.IsSetShippingPrice()) {
                                            shippingPrice = shippingPrice + Convert.ToDouble(oi.ShippingPrice.Amount, CultureInfo.InvariantCulture);
                                        }
                                        if (oi.IsSetGiftWrapPrice()) {
                                            giftWrapPrice = giftWrapPrice + Convert.ToDouble(oi.GiftWrapPrice.Amount, CultureInfo.InvariantCulture);
                                            if (oi.IsSetGiftWrapTax()) {
                                                giftWrapPrice = giftWrapPrice + Convert.ToDouble(oi.GiftWrapTax.Amount, CultureInfo.InvariantCulture);
                                            }
                                        }
                                        if (oi.IsSetShippingDiscount()) {
                                            shippingPrice = shippingPrice - Convert.ToDouble(oi.ShippingDiscount.Amount, CultureInfo.InvariantCulture);
                                        }
                                    }
                                    XmlWriter.WriteStartElement("Frachtkosten");
                                    XmlWriter.WriteStartElement("FrachtkostenNetto");
                                    XmlWriter.WriteEndElement();
                                    XmlWriter.WriteStartElement("FrachtkostenBrutto");
                                    XmlWriter.WriteValue(shippingPrice);
                                    XmlWriter.WriteEndElement();
                                    XmlWriter.WriteElementString("FrachtkostenMwStProzent", "");
                                    XmlWriter.WriteEndElement();
                                    // Closes Kundendaten, as on the XML path, so the surcharges
                                    // and articles sit directly in Bestellvorgang.
                                    XmlWriter.WriteEndElement();
                                    XmlWriter.WriteStartElement("Zuschlagkosten");
                                    XmlWriter.WriteElementString("ZuschlagkostenNetto1", "");
                                    XmlWriter.WriteStartElement("ZuschlagkostenBrutto1");
                                    XmlWriter.WriteValue(giftWrapPrice);
                                    XmlWriter.WriteEndElement();
                                    XmlWriter.WriteElementString("ZuschlagkostenMwStProzent1", "");
                                    XmlWriter.WriteElementString("ZuschlagkostenNetto2", "");
                                    XmlWriter.WriteStartElement("ZuschlagkostenBrutto2");
                                    XmlWriter.WriteValue(codfeeDifference);
                                    XmlWriter.WriteEndElement();
                                    XmlWriter.WriteElementString("ZuschlagkostenMwStProzent2", "");
                                    XmlWriter.WriteElementString("ZuschlagkostenNetto3", "");
                                    XmlWriter.WriteStartElement("ZuschlagkostenBrutto3");
                                    XmlWriter.WriteValue(promotionDiscount > 0 ? promotionDiscount * -1 : promotionDiscount);
                                    XmlWriter.WriteEndElement();
                                    XmlWriter.WriteElementString("ZuschlagkostenMwStProzent3", "");
                                    XmlWriter.WriteEndElement();
                                    // Quantity 0 lines are skipped, as on the XML path, which also
                                    // avoids a division by zero below.
                                    foreach (OrderItem oi in xOrderItems) {
                                        if (oi.QuantityOrdered != 0) {
                                            XmlWriter.WriteStartElement("BestellArtikel");
                                            XmlWriter.WriteElementString("Positionsnummer", "");
                                            XmlWriter.WriteElementString("Artikelnummer", "");
                                            XmlWriter.WriteElementString("ArtikelnummerShop", oi.SellerSKU);
                                            XmlWriter.WriteElementString("AmazonASIN", oi.ASIN);
                                            XmlWriter.WriteStartElement("Menge");
                                            XmlWriter.WriteValue(oi.QuantityOrdered);
                                            XmlWriter.WriteEndElement();
                                            XmlWriter.WriteElementString("Gewicht", "");
                                            XmlWriter.WriteStartElement("abweichenderEinzelpreisNetto");
                                            XmlWriter.WriteEndElement();
                                            XmlWriter.WriteStartElement("abweichenderEinzelpreisBrutto");
                                            // Unlike the XML path, item tax is added before
                                            // dividing: price 16.80 plus tax 3.18 for 2 pieces
                                            // gives 9.99 per piece.
                                            XmlWriter.WriteValue((Convert.ToDouble(oi.ItemPrice.Amount, CultureInfo.InvariantCulture) + Convert.ToDouble(oi.ItemTax.Amount, CultureInfo.InvariantCulture)) / Convert.ToDouble(oi.QuantityOrdered));
                                            XmlWriter.WriteEndElement();
                                            XmlWriter.WriteStartElement("abweichendeMwStProzent");
                                            XmlWriter.WriteEndElement();
                                            XmlWriter.WriteElementString("abweichenderArtikeltext", oi.Title);
                                            XmlWriter.WriteElementString("RabattProzent", "");
                                            XmlWriter.WriteElementString("ZusatzfeldPosition1", "");
                                            XmlWriter.WriteElementString("ZusatzfeldPosition2", "");
                                            XmlWriter.WriteElementString("ZusatzfeldPosition3", "");
                                            XmlWriter.WriteElementString("ZusatzfeldPosition4", "");
                                            XmlWriter.WriteElementString("ZusatzfeldPosition5", "");
                                            XmlWriter.WriteEndElement();
                                        }
                                    }
                                    // Closes Bestellvorgang; the counters rise only once the whole
                                    // record has been written.
                                    XmlWriter.WriteEndElement();
                                    countOrder++;
                                    totalordercounter++;
                                    worker.setUserStatusMessage(totalordercounter + " Bestellung(en) abgeholt ...", -1);
                                }
                                // rowIndex advances once per row, including rows without an order
                                // ID. It therefore counts rows, matching the one-ID-per-row
                                // batching above.
                                rowIndex++;
                            }
                            // The file is deleted after all its rows, whether or not any were
                            // exported; a failed delete is logged and the file is read again next
                            // call.
                            try {
                                File.Delete(filename);
                            } catch (Exception ex) {
                                Logger.LogError(ex);
                            }
                        }
                    }
                }
                else {
                    // With an empty folder the method returns 0 at once; the XML path reaches 0
                    // through its counter test instead.
                    return 0;
                }
            } catch (Exception ex) {
                // Any error here, including one from a row half written above, ends the run with
                // -1 and leaves the remaining files untouched.
                Logger.LogError(ex);
                return -1;
            }
            // As in getOrdersByXML, result never changes, so this returns 1 with at least one
            // exported row and 0 otherwise.
            if (countOrder > 0 && result > 0) {
                return result;
            }
            if (countOrder == 0) {
                return 0;
            }
            return result;
        }

        /// <summary>
        /// One row of a fulfillment report. Each field name is a column header with dashes replaced
        /// by underscores and an underscore in front, which is what the reflection lookup in
        /// getOrdersForFBA matches on; renaming a field drops its column without error. Every field
        /// starts as "", so a missing column still allows the Split, ToLower and Equals calls made
        /// on it.
        /// </summary>
        private class FbaData {
            public string _amazon_order_id = "";
            public string _merchant_order_id = "";
            public string _shipment_id = "";
            public string _shipment_item_id = "";
            public string _amazon_order_item_id = "";
            public string _merchant_order_item_id = "";
            public string _purchase_date = "";
            public string _payments_date = "";
            public string _shipment_date = "";
            public string _reporting_date = "";
            public string _buyer_email = "";
            public string _buyer_name = "";
            public string _buyer_phone_number = "";
            public string _sku = "";
            public string _product_name = "";
            public string _quantity_shipped = "";
            public string _currency = "";
            public string _item_price = "";
            public string _item_tax = "";
            public string _shipping_price = "";
            public string _shipping_tax = "";
            public string _gift_wrap_price = "";
            public string _gift_wrap_tax = "";
            public string _ship_service_level = "";
            public string _recipient_name = "";
            public string _ship_address_1 = "";
            public string _ship_address_2 = "";
            public string _ship_address_3 = "";
            public string _ship_city = "";
            public string _ship_state = "";
            public string _ship_postal_code = "";
            public string _ship_country = "";
            public string _ship_phone_number = "";
            public string _bill_address_1 = "";
            public string _bill_address_2 = "";
            public string _bill_address_3 = "";
            public string _bill_city = "";
            public string _bill_state = "";
            public string _bill_postal_code = "";
            public string _bill_country = "";
            public string _item_promotion_discount = "";
            public string _ship_promotion_discount = "";
            public string _carrier = "";
            public string _tracking_number = "";
            public string _estimated_arrival_date = "";
            public string _fulfillment_center_id = "";
            public string _fulfillment_channel = "";
            public string _sales_channel = "";

            /// <summary>
            /// Empty constructor; all values come from the field initializers.
            /// </summary>
            public FbaData() {
            }
        }

        /// <summary>
        /// Writes the element with its value, or with "" whenever the value is null or empty.
        /// </summary>
        private static void XmlWriteElementString_Wrapper(string name, string element, ref XmlTextWriter XMLWriter) {
            if (string.IsNullOrEmpty(element)) {
                XMLWriter.WriteElementString(name, "");
            }
            else {
                XMLWriter.WriteElementString(name, element);
            }
        }

        /// <summary>
        /// Removes every row whose order ID, the first value its dictionary yields, already
        /// appeared in an earlier row, keeping the first occurrence. cnt counts rows as enumerated
        /// and is used as the key to remove; buildAmazonDataArray adds keys 0, 1, 2 in file order.
        /// Rows with IDs A, B, A, C, B give deleteIndexes 2 and 4.
        /// </summary>
        private static void RemoveDoubleItems(Dictionary<int, Dictionary<string, string>> dic) {
            List<string> tmpOrderIds = new List<string>();
            List<int> deleteIndexes = new List<int>();
            int cnt = 0;
            foreach (KeyValuePair<int, Dictionary<string, string>> data in dic) {
                foreach (KeyValuePair<string, string> _data in data.Value) {
                    if (tmpOrderIds.Contains(_data.Value)) {
                        deleteIndexes.Add(cnt);
                    }

                    // The ID is added even when already present; Contains needs only one copy, so
                    // the extra entries change nothing.
                    tmpOrderIds.Add(_data.Value);
                    cnt++;
                    break;
                }
            }
            // Removal happens after the loop because a Dictionary cannot be changed while it is
            // being enumerated.
            foreach (int di in deleteIndexes) {
                dic.Remove(di);
            }
        }

        /// <summary>
        /// Parses a tab-separated report into row dictionaries keyed 0, 1, 2 in file order, each
        /// mapping a header from the first line to that row's cell. A null reportID gives an empty
        /// result. Any exception, such as a missing file, an empty file, a row with more cells than
        /// headers or a repeated header, is logged and turns the result into null.
        /// </summary>
        private static Dictionary<int, Dictionary<string, string>> buildAmazonDataArray(string reportID) {
            Dictionary<int, Dictionary<string, string>> result = new Dictionary<int, Dictionary<string, string>>();
            try {
                if (reportID != null) {
                    // The whole file is read as UTF-8 in one go, from the folder path joined with
                    // the base name and ".txt".
                    string[] fileLines = File.ReadAllLines(ShopConnectorPaths.AmazonPath() + reportID + ".txt", System.Text.Encoding.UTF8);
                    string[] firstLine = fileLines[0].Split('\t');
                    int cnt = 0;
                    // Starts at 1 to skip the header. A short row only gets the columns it has; an
                    // empty line yields one entry, the first header with "", which the caller
                    // treats as a row without order ID.
                    for (int i = 1; i < fileLines.Length; i++) {
                        string[] line = fileLines[i].Split('\t');
                        Dictionary<string, string> data = new Dictionary<string, string>();
                        // The dictionary is registered before it is filled; TryGetValue below
                        // hands back this same instance, so every cell added lands in the result.
                        result.Add(cnt, data);
                        for (int j = 0; j < line.Length; j++) {
                            result.TryGetValue(cnt, out data);
                            // Header text is used verbatim as the key, including any surrounding
                            // spaces, which then no longer match a FbaData field.
                            data.Add(firstLine[j], line[j]);
                        }
                        cnt++;
                    }
                }
            } catch (Exception ex) {
                Logger.LogError(ex);
                // null tells the caller to skip the file and keep it on disk.
                return null;
            }
            return result;
        }
    }
}
