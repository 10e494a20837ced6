using shops = de.welrotix.ShopConnector.model.shops;
using de.welrotix.ShopConnector.model.shops.interfaces;
using System;

namespace de.welrotix.ShopConnector.control
{
    /// <summary>
    /// Maps a shop system name from the configuration to its IShop implementation.
    /// </summary>
    class InitShopCommand
    {
        private IShop shop;
        private readonly string shopSystem;
        private readonly view.formWorker worker;

        /// <summary>
        /// Builds the shop without a worker. Export methods then receive a null worker.
        /// </summary>
        public InitShopCommand(string shopSystem)
        {
            // A null shopSystem throws at ToLower.
            initShop(shopSystem);
        }
        /// <summary>
        /// Keeps the name and the worker; Execute builds the shop with the worker passed on, so
        /// export methods can use it.
        /// </summary>
        public InitShopCommand(string shopSystem, view.formWorker worker)
        {
            this.shopSystem = shopSystem;
            this.worker = worker;
        }

        public void Execute()
        {
            initShop(shopSystem, worker);
        }

        /// <summary>
        /// The name is matched exactly after lowercasing, for example "Shopware4" picks shopware4
        /// and "Shopware" picks shopware. Because matching is exact, case order does not matter. An
        /// unknown name leaves shop null.
        /// </summary>
        private void initShop(string shopSystem)
        {
            switch (shopSystem.ToLower())
            {
                case "xtcommerce":
                    // Setze das xtc-Classe für die Api-Methoden
                    shop = new shops.xtcommerce.xtcommerce();
                    break;
                case "xaran":
                    // Setze das Xaran-Classe für die Api-Methoden
                    shop = new shops.xaran.xaran();
                    break;
                // virtuemart2 derives from virtuemart and behaves the same.
                case "virtuemart2":
                    // Setze das VirtueMart2-Classe für die Api-Methoden
                    shop = new shops.virtuemart2.virtuemart2();
                    break;
                case "virtuemart":
                    // Setze das VirtueMart-Classe für die Api-Methoden
                    shop = new shops.virtuemart.virtuemart();
                    break;
                case "veyton":
                    // Setze das Veyton-Classe für die Api-Methoden
                    shop = new shops.veyton.veyton();
                    break;
                case "strato":
                    // Setze das Strato-Classe für die Api-Methoden
                    shop = new shops.strato.strato();
                    break;
                case "shopware4":
                    // Setze das Shopware-Classe für die Api-Methoden
                    shop = new shops.shopware.shopware4();
                    break;
                case "shopware":
                    // Setze das Shopware-Classe für die Api-Methoden
                    shop = new shops.shopware.shopware();
                    break;
                case "prestashop":
                    // Setze das PrestaShop-Classe für die Api-Methoden
                    shop = new shops.prestashop.prestashop();
                    break;
                case "oscommerce":
                    // Setze das osCommerce-Classe für die Api-Methoden
                    shop = new shops.oscommerce.oscommerce();
                    break;
                case "magento2":
                    // Setze das Magento-Classe für die Api-Methoden
                    shop = new shops.magento.magento2();
                    break;
                case "magento":
                    // Setze das Magento-Classe für die Api-Methoden
                    shop = new shops.magento.magento();
                    break;
                case "koobi":
                    // Setze das Koobi-Classe für die Api-Methoden
                    shop = new shops.koobi.koobi();
                    break;
                case "individuell":
                    // Setze das Individuell-Classe für die Api-Methoden
                    shop = new shops.individuell.individuell();
                    break;
                case "gambio":
                    // Setze das Gambio-Classe für die Api-Methoden
                    shop = new shops.gambio.gambio();
                    break;
                case "epages":
                    // Setze das ePages-Classe für die Api-Methoden
                    shop = new shops.ePages.ePages();
                    break;
                case "ecodoo":
                    // Setze das Ecodoo-Classe für die Api-Methoden
                    shop = new shops.ecodoo.ecodoo();
                    break;
                case "ebay":
                    // Setze das Ebay-Classe für die Api-Methoden
                    shop = new shops.ebay.Ebay();
                    break;
                case "amazon":
                    // Setze das Amazon-Classe für die Api-Methoden
                    shop = new shops.amazon.amazon();
                    break;
            }


        }

        /// <summary>
        /// This mirrors the parameterless mapping, with each shop given the worker. Any new shop
        /// system must be added to both switches.
        /// </summary>
        private void initShop(string shopSystem, view.formWorker worker)
        {
            // An unknown name leaves shop unset, and GetShop then returns null.
            switch (shopSystem.ToLower())
            {
                case "xtcommerce":
                    // Setze das xtc-Classe für die Api-Methoden
                    shop = new shops.xtcommerce.xtcommerce(worker);
                    break;
                case "xaran":
                    // Setze das Xaran-Classe für die Api-Methoden
                    shop = new shops.xaran.xaran(worker);
                    break;
                case "virtuemart2":
                    // Setze das VirtueMart2-Classe für die Api-Methoden
                    shop = new shops.virtuemart2.virtuemart2(worker);
                    break;
                case "virtuemart":
                    // Setze das VirtueMart-Classe für die Api-Methoden
                    shop = new shops.virtuemart.virtuemart(worker);
                    break;
                case "veyton":
                    // Setze das Veyton-Classe für die Api-Methoden
                    shop = new shops.veyton.veyton(worker);
                    break;
                case "strato":
                    // Setze das Strato-Classe für die Api-Methoden
                    shop = new shops.strato.strato(worker);
                    break;
                case "shopware4":
                    // Setze das Shopware-Classe für die Api-Methoden
                    shop = new shops.shopware.shopware4(worker);
                    break;
                case "shopware":
                    // Setze das Shopware-Classe für die Api-Methoden
                    shop = new shops.shopware.shopware(worker);
                    break;
                case "prestashop":
                    // Setze das PrestaShop-Classe für die Api-Methoden
                    shop = new shops.prestashop.prestashop(worker);
                    break;
                case "oscommerce":
                    // Setze das osCommerce-Classe für die Api-Methoden
                    shop = new shops.oscommerce.oscommerce(worker);
                    break;
                case "magento2":
                    // Setze das Magento-Classe für die Api-Methoden
                    shop = new shops.magento.magento2(worker);
                    break;
                case "magento":
                    // Setze das Magento-Classe für die Api-Methoden
                    shop = new shops.magento.magento(worker);
                    break;
                case "koobi":
                    // Setze das Koobi-Classe für die Api-Methoden
                    shop = new shops.koobi.koobi(worker);
                    break;
                case "individuell":
                    // Setze das Individuell-Classe für die Api-Methoden
                    shop = new shops.individuell.individuell(worker);
                    break;
                case "gambio":
                    // Setze das Gambio-Classe für die Api-Methoden
                    shop = new shops.gambio.gambio(worker);
                    break;
                case "epages":
                    // Setze das ePages-Classe für die Api-Methoden
                    shop = new shops.ePages.ePages(worker);
                    break;
                case "ecodoo":
                    // Setze das Ecodoo-Classe für die Api-Methoden
                    shop = new shops.ecodoo.ecodoo(worker);
                    break;
                case "ebay":
                    // Setze das Ebay-Classe für die Api-Methoden
                    shop = new shops.ebay.Ebay(worker);
                    break;
                case "amazon":
                    // Setze das Amazon-Classe für die Api-Methoden
                    shop = new shops.amazon.amazon(worker);
                    break;
            }
        }

        /// <summary>
        /// Returns null when the system name matched no case, so callers must check the result.
        /// </summary>
        public IShop GetShop()
        {
            return shop;
        }
    }
}
