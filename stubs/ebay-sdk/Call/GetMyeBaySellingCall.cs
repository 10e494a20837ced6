// Stand-in for the eBay .NET SDK's GetMyeBaySellingCall: lists the account's sold line items
// created since CreateTimeFrom.
using System;
using eBay.Service.Core.Sdk;
using eBay.Service.Core.Soap;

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
            throw new NotImplementedException();
        }
    }
}
