// Stand-in for the eBay .NET SDK's GetItemTransactionsCall: the stand-in account's item with
// ItemID and its transactions, only the one with TransactionID when that is set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using eBay.Service.Core.Sdk;
using eBay.Service.Core.Soap;
using eBay.Service.Util;

namespace eBay.Service.Call
{
    public class GetItemTransactionsCall : ApiCall
    {
        public string ItemID { get; set; }
        public string TransactionID { get; set; }
        public ItemType Item { get; private set; }
        public List<TransactionType> TransactionList { get; private set; }

        public GetItemTransactionsCall(ApiContext apiContext) : base(apiContext)
        {
        }

        public void Execute()
        {
            XElement item = StandInAccount.LoadAccount().Elements("Item").FirstOrDefault(i => (string)i.Attribute("ItemID") == ItemID);
            if (item == null)
                throw new InvalidOperationException("The item " + ItemID + " is unknown.");

            Item = StandInAccount.ToItem(item);
            TransactionList = item.Elements("Transaction")
                .Where(t => String.IsNullOrEmpty(TransactionID) || (string)t.Attribute("TransactionID") == TransactionID)
                .Select(StandInAccount.ToTransaction)
                .ToList();
        }
    }
}
