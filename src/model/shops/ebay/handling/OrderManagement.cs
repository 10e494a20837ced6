/*
 * Turns eBay service orders into the export order model. ConvertOrders walks each order, reports
 * progress to the worker form, and fills order header fields, customer, delivery and payment data,
 * articles and freight cost. The address helpers each build a priority list of registration,
 * shipping and payment addresses according to a CustomerFormatting mode read from the eBay
 * parameter setting, then copy the first non-null one. getStreetname, getItemName and
 * getPaymentType turn SDK values into the strings the order model stores. Orders that lack data or
 * throw are skipped without stopping the rest.
 */
using System;
using System.Collections.Generic;
using eBay.Service;
using eBay.Service.Call;
using eBay.Service.Core.Sdk;
using eBay.Service.Core.Soap;
using de.welrotix.ShopConnector.model.shops.ebay.service;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.Serialization.XML.Orders;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.view;
using BuyerPaymentMethodCodeType = eBay.Service.Core.Soap.BuyerPaymentMethodCodeType;
using AddressType = eBay.Service.Core.Soap.AddressType;
using Article = de.welrotix.ShopConnector.Serialization.XML.Orders.Article;
using EbayOrder = de.welrotix.ShopConnector.Serialization.XML.Orders.EbayOrder;
using ServiceEbayOrder = de.welrotix.ShopConnector.model.shops.ebay.service.EbayOrder;

namespace de.welrotix.ShopConnector.model.shops.ebay.handling
{
    public static class OrderManagement
    {
        /// <summary>
        /// The returned list can be shorter than inputOrders, because skipped or failing orders are
        /// dropped. A null inputOrders throws at the Count call, before the try block is reached.
        /// </summary>
        public static List<EbayOrder> ConvertOrders(formWorker worker, List<ServiceEbayOrder> inputOrders)
        {
            // The progress value is -1 here and the running order number later, measured against
            // the maximum taken from inputOrders.Count.
            worker.setUserStatusMessage("Verarbeite eBay Bestellungen...",-1);
            worker.SetMaxValue(inputOrders.Count);
            
            List<EbayOrder> newOrders = new List<EbayOrder>();
            int ordercounter = 0;
            Settings set = new Settings();
            // Both flags are plain substring tests on the parameter string. Because type1 is
            // applied after type2, a string containing both markers yields
            // ShippingAsPaymentAdress, and one containing neither yields Default.
            bool type1 = set.ebay_parameter.Contains("/adressfomartting=1");
            bool type2 = set.ebay_parameter.Contains("/adressfomartting=2");

            CustomerFormatting customerformatting = CustomerFormatting.Default;
            if (type2) customerformatting = CustomerFormatting.ShippingOnly;
            if (type1) customerformatting = CustomerFormatting.ShippingAsPaymentAdress;

            try
            {
                foreach (ServiceEbayOrder order in inputOrders)
                {
                    // The counter rises before the skip checks, so progress also advances for
                    // skipped orders.
                    ordercounter++;
                    worker.setUserStatusMessage(string.Format("Verarbeite eBay Bestellung {0} von {1}", ordercounter, inputOrders.Count), ordercounter);

                    try
                    {
                        // Orders without items, order data or a first transaction are skipped. An
                        // empty or null Transaction array throws here instead, and the per-order
                        // catch handles it.
                        if (order.Item == null || order.Order == null  || order.Transaction[0] == null)
                            continue;

                        // An order needs at least a registration or a shipping address. A missing
                        // payment address alone does not skip it, since the helpers fall back
                        // through the other addresses.
                        if (order.Transaction[0].Buyer.RegistrationAddress == null && order.Transaction[0].Buyer.BuyerInfo.ShippingAddress == null)
                            continue;

                        var registrationAddress = order.Transaction[0].Buyer.RegistrationAddress;
                        var shippingAddress = order.Transaction[0].Buyer.BuyerInfo.ShippingAddress;
                        var paymentAddress = order.PaymentAddress;

                        // A buyer email equal to "Invalid Request" is stored as an empty string,
                        // the same rule applied to phone numbers below.
                        string email = order.Transaction[0].Buyer.Email == "Invalid Request" ? "" : order.Transaction[0].Buyer.Email;
                        string ebayUsername = order.Transaction[0].Buyer.UserID;
                        var newOrder = new EbayOrder();

                        // The first item's natural-search listing URL is preferred; the plain
                        // ViewItemURL is used only when that one is null or empty.
                        string url = !String.IsNullOrEmpty(order.Item[0].Item.ListingDetails.ViewItemURLForNaturalSearch) ? order.Item[0].Item.ListingDetails.ViewItemURLForNaturalSearch : order.Item[0].Item.ListingDetails.ViewItemURL;

                        newOrder.OrderDate      = order.Transaction[0].CreatedDate.ToString("yyyy-MM-dd HH:mm:ss");
                        // Without a selected shipping service DeliveryKind is empty, and so is
                        // FreightCostGross further down.
                        newOrder.DeliveryKind   = order.Transaction[0].ShippingServiceSelected != null ? order.Transaction[0].ShippingServiceSelected.ShippingService : "";
                        newOrder.PaymentKind    = getPaymentType(order.Transaction[0].Status.PaymentMethodUsed);
                        newOrder.OrderMessage   = order.Transaction[0].BuyerCheckoutMessage ?? "";
                        // "HH" is the 24-hour clock, so a morning and an evening sale of the same
                        // item twelve hours apart get different keys, e.g. ...0915... and ...2115...
                        newOrder.EbayKey        = order.Item[0].ItemID + "_" + order.Transaction[0].CreatedDate.ToString("yyyyMMddHHmmss");
                        newOrder.Weblink        = url;
                        newOrder.EbayOrderLineItem = order.Transaction[0].OrderLineItemID;


                        // The three address blocks are filled independently. In Default mode, for
                        // example, the customer can come from the registration address while
                        // delivery comes from the shipping address.
                        newOrder.CustomerData.Customer      = getCustomerData(customerformatting, registrationAddress, shippingAddress, paymentAddress, ebayUsername, email);
                        newOrder.CustomerData.DeliveryData  = getCustomerDeliveryData(customerformatting, registrationAddress, shippingAddress, paymentAddress, email);
                        newOrder.CustomerData.PaymentData   = getCustomerPaymentData(customerformatting, registrationAddress, shippingAddress, paymentAddress, email);
                        
                        // Each call in order.Item becomes one article built only from its first
                        // transaction, which supplies the quantity and gross price.
                        foreach (GetItemTransactionsCall item in order.Item)
                        {
                            var new_article = new EbayArticle();

                            var articlePriceGross = item.TransactionList[0].TransactionPrice.Value;
                            new_article.Amount = item.TransactionList[0].QuantityPurchased.ToString();
                            // ToString uses the current culture, so the comma is swapped for a
                            // dot; under a German culture 12,5 becomes 12.5.
                            new_article.ArticleDiffPriceGross = articlePriceGross.ToString().Replace(',','.');
                            new_article.ArticleText = getItemName(item);
                            new_article.EbayTitle = new_article.ArticleText;

                            newOrder.Article.Add(new_article);
                        }

                        // Freight is left empty when no shipping service or cost is present.
                        // Otherwise it is formatted with the same comma-to-dot rule as prices.
                        newOrder.CustomerData.FreightCost.FreightCostGross = order.Transaction[0].ShippingServiceSelected != null && order.Transaction[0].ShippingServiceSelected.ShippingServiceCost != null
                                                                                       ? order.Transaction[0].ShippingServiceSelected.ShippingServiceCost.Value.ToString().Replace(',','.')
                                                                                       : "";

                        newOrders.Add(newOrder);
                    }
                    catch (Exception ex)
                    {
                        // A failure in one order is logged and only that order is dropped, while
                        // the loop goes on with the next one.
                        Logger.LogError(ex);
                    }
                }

            }
            catch (Exception ex)
            {
                // Covers failures outside the per-order block; orders converted before the failure
                // are still returned.
                Logger.LogError(ex);
            }

            return newOrders;
        }

        /// <summary>
        /// Picks the customer address by priority: Default tries registration, then shipping, then
        /// payment, while both shipping modes try shipping first. The first non-null entry is
        /// copied and the loop stops. If all three are null, an unfilled EbayCustomer is returned.
        /// </summary>
        static EbayCustomer getCustomerData(CustomerFormatting formatting, AddressType registrationAddress, AddressType shippingAddress, AddressType paymentAddress, string ebayUsername, string email)
        {
            var addresslist = new List<AddressType>();

            switch (formatting)
            {
                case CustomerFormatting.Default:
                    addresslist.Add(registrationAddress);
                    addresslist.Add(shippingAddress);
                    addresslist.Add(paymentAddress);
                    break;
                case CustomerFormatting.ShippingOnly:
                case CustomerFormatting.ShippingAsPaymentAdress:
                    addresslist.Add(shippingAddress);
                    addresslist.Add(registrationAddress);
                    addresslist.Add(paymentAddress);
                    break;
            }

            var CustomerData    = new EbayCustomer();
            foreach (AddressType address in addresslist)
                if (address != null)
                {
                    CustomerData.Name           = address.Name;
                    CustomerData.Street         = getStreetname(address);
                    CustomerData.PostalCode     = address.PostalCode;
                    CustomerData.Location       = address.CityName;
                    // Country.ToString() gives the enum member name, which is stored as the code,
                    // while CountryName holds the readable name.
                    CustomerData.CountryCode    = address.Country.ToString();
                    CustomerData.Country        = address.CountryName;
                    CustomerData.Mail           = email;
                    CustomerData.Phone          = address.Phone == "Invalid Request" ? "" : address.Phone;
                    CustomerData.EbayUsername   = ebayUsername;

                    break;
                }

            return CustomerData;
        }

        /// <summary>
        /// Delivery prefers the shipping address in Default and ShippingAsPaymentAdress modes.
        /// ShippingOnly adds no candidates, so the loop does nothing and an unfilled DeliveryData
        /// is returned.
        /// </summary>
        static DeliveryData getCustomerDeliveryData(CustomerFormatting formatting, AddressType registrationAddress, AddressType shippingAddress, AddressType paymentAddress, string email)
        {
            var addresslist = new List<AddressType>();

            switch (formatting)
            {
                case CustomerFormatting.Default:
                case CustomerFormatting.ShippingAsPaymentAdress:
                    addresslist.Add(shippingAddress);
                    addresslist.Add(registrationAddress);
                    addresslist.Add(paymentAddress);
                    break;
            }

            var CustomerDeliveryData = new DeliveryData();
            foreach (AddressType address in addresslist)
                if (address != null)
                {
                    CustomerDeliveryData.Name         = address.Name;
                    CustomerDeliveryData.Street       = getStreetname(address);
                    CustomerDeliveryData.PostalCode   = address.PostalCode;
                    CustomerDeliveryData.Location     = address.CityName;
                    CustomerDeliveryData.CountryCode  = address.Country.ToString();
                    CustomerDeliveryData.Country      = address.CountryName;
                    CustomerDeliveryData.Mail         = email;
                    CustomerDeliveryData.Phone        = address.Phone == "Invalid Request" ? "" : address.Phone;

                    break;
                }

            return CustomerDeliveryData;
        }

        /// <summary>
        /// Default prefers the payment address, then registration, then shipping.
        /// ShippingAsPaymentAdress puts shipping first, so the payment block repeats the delivery
        /// address, and ShippingOnly adds nothing and returns an unfilled PaymentData. Unlike the
        /// other two blocks, no phone number is copied.
        /// </summary>
        static PaymentData getCustomerPaymentData(CustomerFormatting formatting, AddressType registrationAddress, AddressType shippingAddress, AddressType paymentAddress, string email)
        {
            var addresslist = new List<AddressType>();
            
            switch (formatting)
            {
                case CustomerFormatting.Default:
                    addresslist.Add(paymentAddress);
                    addresslist.Add(registrationAddress);
                    addresslist.Add(shippingAddress);
                    break;
                case CustomerFormatting.ShippingAsPaymentAdress:
                    addresslist.Add(shippingAddress);
                    addresslist.Add(paymentAddress);
                    addresslist.Add(registrationAddress);
                    break;
            }

            var CustomerPaymentData = new PaymentData();
            foreach (AddressType address in addresslist)
                if (address != null)
                {
                    CustomerPaymentData.Name            = address.Name;
                    CustomerPaymentData.Street          = getStreetname(address);
                    CustomerPaymentData.PostalCode      = address.PostalCode;
                    CustomerPaymentData.Location        = address.CityName;
                    CustomerPaymentData.CountryCode     = address.Country.ToString();
                    CustomerPaymentData.Country         = address.CountryName;
                    CustomerPaymentData.Mail            = email;

                    break;
                }

            return CustomerPaymentData;
        }

        /// <summary>
        /// Joins the two street lines: Street1 "Main St 1" and Street2 "Apt 4" give "Main St 1, Apt
        /// 4". A Street2 equal to Street1 is dropped, an empty Street1 leaves only Street2, and
        /// both empty give an empty string.
        /// </summary>
        static string getStreetname(AddressType address)
        {
            string street = "";

            if (!string.IsNullOrEmpty(address.Street1))
                street = address.Street1;

            if (!string.IsNullOrEmpty(address.Street2) && address.Street1 != address.Street2)
                street = String.IsNullOrEmpty(street) ? address.Street2 : street + ", " + address.Street2;

            return street;
        }

        /// <summary>
        /// Appends the variation values in brackets: the title "Shirt" with Size L and Color Red
        /// gives "Shirt[L,Red]". Without a variation, or with no specifics, the plain title is
        /// returned.
        /// </summary>
        static string getItemName(GetItemTransactionsCall item)
        {
            try
            {

                var itemName = item.Item.Title;
                var varName = "";

                if (item.TransactionList[0].Variation != null)
                {
                    var VariationSpecifics = item.TransactionList[0].Variation.VariationSpecifics.ToArray();
                    for (int j = 0; j < VariationSpecifics.Length; j++)
                    {
                        // Only the first value of each specific is used. An empty value list
                        // throws and falls into the catch, which logs the error and returns the
                        // plain title.
                        varName += VariationSpecifics[j].Value.ToArray()[0];

                        if (j != VariationSpecifics.Length - 1)
                            varName += ",";
                    }
                }

                return varName == "" ? itemName : string.Format("{0}[{1}]", itemName, varName);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return item.Item.Title;
            }
        }

        /// <summary>
        /// Maps the buyer's payment method to the German label stored in PaymentKind, and several
        /// methods share a label; for example, VisaMC and Discover both give "Kreditkarte
        /// International". Methods without a label, and any value not listed, give an empty string.
        /// </summary>
        static string getPaymentType(BuyerPaymentMethodCodeType buyerPaymentMethodCodeType)
        {
            switch (buyerPaymentMethodCodeType)
            {
                case BuyerPaymentMethodCodeType.MOCC:
                    return "Scheck/Vorkasse";
                case BuyerPaymentMethodCodeType.AmEx:
                    return "American Express";
                case BuyerPaymentMethodCodeType.CCAccepted:
                    return "Kreditkarte";
                case BuyerPaymentMethodCodeType.COD:
                    return "Nachnahme";
                case BuyerPaymentMethodCodeType.VisaMC:
                    return "Kreditkarte International";
                case BuyerPaymentMethodCodeType.PaisaPayAccepted:
                    return "PaisaPay";
                case BuyerPaymentMethodCodeType.PayPal:
                    return "PayPal";
                case BuyerPaymentMethodCodeType.Discover:
                    return "Kreditkarte International";
                case BuyerPaymentMethodCodeType.CashOnPickup:
                    return "Barzahlung";
                case BuyerPaymentMethodCodeType.MoneyXferAccepted:
                    return "Vorkasse";
                case BuyerPaymentMethodCodeType.MoneyXferAcceptedInCheckout:
                    return "Vorkasse";
                case BuyerPaymentMethodCodeType.ELV:
                    return "Bankeinzug/Lastschrift";
                case BuyerPaymentMethodCodeType.IntegratedMerchantCreditCard:
                    return "Kreditkarte";
                case BuyerPaymentMethodCodeType.Moneybookers:
                    return "Moneybookers.com";
                case BuyerPaymentMethodCodeType.Paymate:
                    return "PayMate";
                case BuyerPaymentMethodCodeType.ProPay:
                    return "ProPay";
                case BuyerPaymentMethodCodeType.PayOnPickup:
                    return "Barzahlung";
                case BuyerPaymentMethodCodeType.Diners:
                    return "Diners";
                case BuyerPaymentMethodCodeType.None:
                case BuyerPaymentMethodCodeType.PaymentSeeDescription:
                case BuyerPaymentMethodCodeType.PersonalCheck:
                case BuyerPaymentMethodCodeType.Other:
                case BuyerPaymentMethodCodeType.OtherOnlinePayments:
                case BuyerPaymentMethodCodeType.Escrow:
                case BuyerPaymentMethodCodeType.PrePayDelivery:
                case BuyerPaymentMethodCodeType.CODPrePayDelivery:
                case BuyerPaymentMethodCodeType.PostalTransfer:
                case BuyerPaymentMethodCodeType.CustomCode:
                case BuyerPaymentMethodCodeType.LoanCheck:
                case BuyerPaymentMethodCodeType.CashInPerson:
                case BuyerPaymentMethodCodeType.PaisaPayEscrowEMI:
                case BuyerPaymentMethodCodeType.PaisaPayEscrow:
                case BuyerPaymentMethodCodeType.StandardPayment:
                    return "";
                default:
                    return "";
            }
        }
    }
}
