/*
 * Read-only holder that groups the eBay SDK objects of one order: the order transaction, its
 * transaction array, the item-transaction calls and the payment address, all set once through the
 * constructor.
 */
using eBay.Service.Call;
using eBay.Service.Core.Soap;
using System.Collections.Generic;

namespace de.welrotix.ShopConnector.model.shops.ebay.service
{
    public class EbayOrder
    {
        private readonly List<GetItemTransactionsCall> item;
        private readonly TransactionType[] transaction;
        private readonly OrderTransactionType order;
        private readonly AddressType paymentAddress;

        public List<GetItemTransactionsCall> Item { get => item;}
        public TransactionType[] Transaction { get => transaction;}
        public OrderTransactionType Order { get => order; }
        public AddressType PaymentAddress { get => paymentAddress; }

        /// <summary>
        /// Keeps the given references without copying or null checks, so later changes to the
        /// passed list or array show through Item and Transaction.
        /// </summary>
        public EbayOrder(OrderTransactionType order, TransactionType[] transaction, List<GetItemTransactionsCall> item, AddressType paymentaddress)
        {
            this.order = order;
            this.transaction = transaction;
            this.item = item;
            this.paymentAddress = paymentaddress;
        }
    }
}
