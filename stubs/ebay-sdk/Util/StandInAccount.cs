// Stand-in for the eBay account behind the eBay .NET SDK (eBay.Service.Util holds the SDK's
// helpers): the calls read the account from a local XML data file, named by the environment
// variable EBAY_STANDIN_DATA, instead of eBay's servers. Sessions and tokens the account issues
// are kept in a state file beside it (same name, extension .state.xml).
//
// Data file: <Account> holds <Buyer UserID Email> elements, each with an optional
// <RegistrationAddress> and <ShippingAddress>, and <Item ItemID Title ViewItemURL
// ViewItemURLForNaturalSearch> elements, each with its sold <Transaction TransactionID
// CreatedDate Buyer QuantityPurchased TransactionPrice PaymentMethodUsed ShippingService
// ShippingServiceCost BuyerCheckoutMessage> elements. A transaction may hold a <Variation> of
// <Specific Name Value/> elements and a <PaymentAddress>. An address has the attributes Name
// Street1 Street2 PostalCode CityName Country (the country code) CountryName Phone. Buyer names
// the buyer's UserID; PaymentMethodUsed a BuyerPaymentMethodCodeType name; dates and amounts are
// written as in XML Schema (2024-05-02T09:15:00, 12.50).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using eBay.Service.Core.Soap;

namespace eBay.Service.Util
{
    internal static class StandInAccount
    {
        internal const string DataVariable = "EBAY_STANDIN_DATA";

        static string dataPath()
        {
            string path = Environment.GetEnvironmentVariable(DataVariable);
            if (String.IsNullOrEmpty(path))
                throw new InvalidOperationException("The eBay account is not reachable: " + DataVariable + " names no data file.");
            return path;
        }

        static string statePath()
        {
            return Path.ChangeExtension(dataPath(), ".state.xml");
        }

        internal static XElement LoadAccount()
        {
            return XDocument.Load(dataPath()).Root;
        }

        internal static XElement LoadState()
        {
            string path = statePath();
            return File.Exists(path) ? XDocument.Load(path).Root : new XElement("State");
        }

        internal static void SaveState(XElement state)
        {
            state.Save(statePath());
        }

        internal static ItemType ToItem(XElement item)
        {
            return new ItemType
            {
                ItemID = (string)item.Attribute("ItemID"),
                Title = (string)item.Attribute("Title"),
                ListingDetails = new ListingDetailsType
                {
                    ViewItemURL = (string)item.Attribute("ViewItemURL"),
                    ViewItemURLForNaturalSearch = (string)item.Attribute("ViewItemURLForNaturalSearch")
                }
            };
        }

        /// <summary>
        /// Builds a transaction of the item it stands in, with its buyer looked up in the account.
        /// </summary>
        internal static TransactionType ToTransaction(XElement transaction)
        {
            XElement item = transaction.Parent;
            string itemId = (string)item.Attribute("ItemID");
            string transactionId = (string)transaction.Attribute("TransactionID");
            string buyerId = (string)transaction.Attribute("Buyer");
            XElement buyer = item.Parent.Elements("Buyer").FirstOrDefault(b => (string)b.Attribute("UserID") == buyerId);
            if (buyer == null)
                throw new InvalidDataException("Transaction " + transactionId + " of item " + itemId + " names the unknown buyer " + buyerId + ".");

            string shippingService = (string)transaction.Attribute("ShippingService");
            double? shippingCost = (double?)transaction.Attribute("ShippingServiceCost");
            string paymentMethod = (string)transaction.Attribute("PaymentMethodUsed");
            XElement variation = transaction.Element("Variation");

            return new TransactionType
            {
                TransactionID = transactionId,
                OrderLineItemID = itemId + "-" + transactionId,
                CreatedDate = (DateTime)transaction.Attribute("CreatedDate"),
                Item = ToItem(item),
                Buyer = new UserType
                {
                    UserID = buyerId,
                    Email = (string)buyer.Attribute("Email"),
                    RegistrationAddress = ToAddress(buyer.Element("RegistrationAddress")),
                    BuyerInfo = new BuyerType { ShippingAddress = ToAddress(buyer.Element("ShippingAddress")) }
                },
                QuantityPurchased = (int)transaction.Attribute("QuantityPurchased"),
                TransactionPrice = new AmountType { Value = (double)transaction.Attribute("TransactionPrice") },
                Status = new TransactionStatusType
                {
                    PaymentMethodUsed = String.IsNullOrEmpty(paymentMethod)
                        ? BuyerPaymentMethodCodeType.None
                        : (BuyerPaymentMethodCodeType)Enum.Parse(typeof(BuyerPaymentMethodCodeType), paymentMethod)
                },
                ShippingServiceSelected = shippingService == null ? null : new ShippingServiceOptionsType
                {
                    ShippingService = shippingService,
                    ShippingServiceCost = shippingCost.HasValue ? new AmountType { Value = shippingCost.Value } : null
                },
                BuyerCheckoutMessage = (string)transaction.Attribute("BuyerCheckoutMessage"),
                Variation = variation == null ? null : new VariationType
                {
                    VariationSpecifics = variation.Elements("Specific")
                        .Select(s => new NameValueListType { Value = new[] { (string)s.Attribute("Value") }.ToList() })
                        .ToList()
                }
            };
        }

        internal static AddressType ToAddress(XElement address)
        {
            if (address == null)
                return null;
            return new AddressType
            {
                Name = (string)address.Attribute("Name"),
                Street1 = (string)address.Attribute("Street1"),
                Street2 = (string)address.Attribute("Street2"),
                PostalCode = (string)address.Attribute("PostalCode"),
                CityName = (string)address.Attribute("CityName"),
                Country = (string)address.Attribute("Country"),
                CountryName = (string)address.Attribute("CountryName"),
                Phone = (string)address.Attribute("Phone")
            };
        }
    }
}
