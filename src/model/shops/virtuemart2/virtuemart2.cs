/*
 * Behaves exactly as virtuemart; the worker constructor hands the worker to the base, which uses
 * it for article and price exports.
 */
using de.welrotix.ShopConnector.model.shops.virtuemart;

namespace de.welrotix.ShopConnector.model.shops.virtuemart2
{
    public class virtuemart2 : virtuemart.virtuemart
    {
        public virtuemart2()
        {
        }

        public virtuemart2(view.formWorker worker) : base(worker)
        {
        }
    }
}
