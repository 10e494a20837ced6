// Stand-in for the eBay .NET SDK's GetMyeBaySellingCall: lists the stand-in account's sold line
// items created since CreateTimeFrom, oldest first, each with the payment address the data file
// gives for it.
using System;
using System.Linq;
using System.Xml.Linq;
using eBay.Service.Core.Sdk;
using eBay.Service.Core.Soap;
using eBay.Service.Util;

namespace eBay.Service.Call
{
    public class GetMyeBaySellingCall : ApiCall
    {
        public DateTime CreateTimeFrom { get; set; }
        public OrderTransactionType[] SoldList { get; private set; }

        public GetMyeBaySellingCall(ApiContext apiContext) : base(apiContext)
        {
        }

        public void Execute()
        {
            SoldList = StandInAccount.LoadAccount().Elements("Item").Elements("Transaction")
                .Where(t => (DateTime)t.Attribute("CreatedDate") >= CreateTimeFrom)
                .Select(t => new OrderTransactionType
                {
                    Transaction = StandInAccount.ToTransaction(t),
                    PaymentAddress = StandInAccount.ToAddress(t.Element("PaymentAddress"))
                })
                .OrderBy(o => o.Transaction.CreatedDate)
                .ToArray();
        }
    }
}
