/*
 * Reuses all shop behaviour of the ePages.ePages base class; the second constructor only stores
 * the worker in the inherited field.
 */
using de.welrotix.ShopConnector.model.shops.ePages;
using de.welrotix.ShopConnector.view;

namespace de.welrotix.ShopConnector.model.shops.strato
{
   internal class strato : ePages.ePages
    {
        public strato() 
        {
        
        }
        public strato(formWorker worker)
        {
            this.worker = worker;
        }
    }
}
