// Stand-in for the eBay .NET SDK's GetItemTransactionsCall: the item with ItemID and its
// transactions, only the one with TransactionID when that is set.
using System;
using System.Collections.Generic;
using eBay.Service.Core.Sdk;
using eBay.Service.Core.Soap;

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
            throw new NotImplementedException();
        }
    }
}
