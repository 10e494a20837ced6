/*
 * Loads the Amazon marketplace connection settings from the application settings and builds the
 * client configurations for the report and order services. The endpoint tables are static and
 * filled the first time any instance is created, then shared by every instance and every subclass.
 * Credentials, merchant data, language and start date are copied from the settings into instance
 * fields on construction. Subclasses read them through protected properties and get ready-made
 * configs from getAmazonReportConfig and getAmazonOrderConfig.
 */
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Properties;
using System;
using System.Collections.Generic;

namespace de.welrotix.ShopConnector.model.shops.amazon
{
    class AmazonSettings
    {
        /// <summary>
        /// Order service endpoints keyed by short region code, filled once in init.
        /// </summary>
        private static Dictionary<string, string> serviceOrderUrls = null;

        /// <summary>
        /// Marketplace identifiers keyed by region code, filled once in init.
        /// </summary>
        private static Dictionary<string, string> serviceMarketPlaceId = null;

        /// <summary>
        /// Report service base URLs keyed by the configured language code directly.
        /// </summary>
        private static Dictionary<string, string> serviceReportUrls = null;

        private DateTime amazon_dateFrom;

        private string amazon_language;

        private string amazon_accessKeyId;
        private string amazon_secrectAccessKey;
        private string amazon_merchantId;
        private string amazon_marketplaceId;
        private string amazon_applicationName;
        private string amazon_applicationVersion;
        private string amazon_merchant_kind;

        public DateTime Amazon_dateFrom
        {
            get
            {
                return amazon_dateFrom;
            }
        }

        public string Amazon_language
        {
            get
            {
                return amazon_language;
            }
        }

        /// <summary>
        /// All fields are set here, so the settings in effect at construction time stay fixed for
        /// the life of the instance.
        /// </summary>
        public AmazonSettings()
        {
            init();
        }

        protected string Amazon_applicationVersion
        {
            get
            {
                return amazon_applicationVersion;
            }
        }

        protected string Amazon_applicationName
        {
            get
            {
                return amazon_applicationName;
            }
        }

        protected string Amazon_marketplaceId
        {
            get
            {
                return amazon_marketplaceId;
            }
        }

        protected string Amazon_merchantId
        {
            get
            {
                return amazon_merchantId;
            }
        }

        protected string Amazon_merchant_kind
        {
            get
            {
                return amazon_merchant_kind;
            }
        }

        protected string Amazon_secrectAccessKey
        {
            get
            {
                return amazon_secrectAccessKey;
            }
        }

        protected string Amazon_accessKeyId
        {
            get
            {
                return amazon_accessKeyId;

            }
        }

        private void init()
        {
            // Called before any settings are read.
            ParameterValidator.Calculatekey();
            Settings settings = new Settings();

            // Each table is built only while it is still null, so later instances reuse it instead
            // of adding duplicate keys, which Dictionary.Add would reject.
            if (serviceOrderUrls == null)
            {
                serviceOrderUrls = new Dictionary<string, string>();
                serviceOrderUrls.Add("de", "https://mws.amazonservices.de/Orders/2013-09-01");
                serviceOrderUrls.Add("com", "https://mws.amazonservices.com/Orders/2013-09-01");
                serviceOrderUrls.Add("es", "https://mws.amazonservices.es/Orders/2013-09-01");
                serviceOrderUrls.Add("fr", "https://mws.amazonservices.fr/Orders/2013-09-01");
                serviceOrderUrls.Add("jp", "https://mws.amazonservices.jp/Orders/2013-09-01");
                serviceOrderUrls.Add("cn", "https://mws.amazonservices.com.cn/Orders/2013-09-01");
                serviceOrderUrls.Add("it", "https://mws.amazonservices.it/Orders/2013-09-01");
                serviceOrderUrls.Add("uk", "https://mws.amazonservices.co.uk/Orders/2013-09-01");
                serviceOrderUrls.Add("ca", "https://mws.amazonservices.ca/Orders/2013-09-01");
            }
            if (serviceReportUrls == null)
            {
                serviceReportUrls = new Dictionary<string, string>();
                serviceReportUrls.Add("de", "https://mws.amazonservices.de");
                serviceReportUrls.Add("com", "https://mws.amazonservices.com");
                // "us" is the language the order config maps to the "com" endpoint.
                serviceReportUrls.Add("us", "https://mws.amazonservices.com");
                serviceReportUrls.Add("es", "https://mws.amazonservices.es");
                serviceReportUrls.Add("fr", "https://mws.amazonservices.fr");
                serviceReportUrls.Add("jp", "https://mws.amazonservices.jp");
                serviceReportUrls.Add("cn", "https://mws.amazonservices.com.cn");
                serviceReportUrls.Add("it", "https://mws.amazonservices.it");
                serviceReportUrls.Add("uk", "https://mws.amazonservices.co.uk");
                serviceReportUrls.Add("ca", "https://mws.amazonservices.ca");
            }
            if (serviceMarketPlaceId == null)
            {
                serviceMarketPlaceId = new Dictionary<string, string>();
                serviceMarketPlaceId.Add("de", "A1PA6795UKMFR9");
                serviceMarketPlaceId.Add("com", "ATVPDKIKX0DER");
                serviceMarketPlaceId.Add("fr", "A13V1IB3VIYZZH");
                serviceMarketPlaceId.Add("jp", "A1VC38T7YXB528");
                serviceMarketPlaceId.Add("es", "A1RKKUPIHCS9HS");
                serviceMarketPlaceId.Add("cn", "AAHKV2X7AFYLW");
                serviceMarketPlaceId.Add("it", "APJ6JRA9NG5V4");
                serviceMarketPlaceId.Add("uk", "A1F83G8C2ARO7P");
                serviceMarketPlaceId.Add("ca", "A2EUQ1WTGCTBG2");
            }
            amazon_accessKeyId = settings.amazon_accessKeyId;
            amazon_secrectAccessKey = settings.amazon_secrectAccessKey;
            amazon_merchantId = settings.amazon_merchantId;
            amazon_marketplaceId = settings.amazon_marketplaceId;
            amazon_applicationName = settings.amazon_applicationName;
            amazon_merchant_kind = settings.amazon_merchant_kind;
            amazon_applicationVersion = settings.amazon_applicationVersion;
            amazon_language = settings.amazon_language;
            amazon_dateFrom = settings.amazon_dateFrom;
        }

        /// <summary>
        /// Unknown language codes fall back to the "de" endpoint instead of returning null.
        /// </summary>
        private string getReportServiceURL(string language = "de")
        {
            string url;
            if (!serviceReportUrls.TryGetValue(language, out url))
            {
                serviceReportUrls.TryGetValue("de", out url);
            }
            return url;
        }

        /// <summary>
        /// Looked up with region keys produced by getAmazonOrderConfig, not with the raw language;
        /// unknown keys fall back to "de".
        /// </summary>
        private string getOrderServiceURL(string language = "de")
        {
            string url;
            if (!serviceOrderUrls.TryGetValue(language, out url))
            {
                serviceOrderUrls.TryGetValue("de", out url);
            }
            return url;
        }

        protected MarketplaceWebService.MarketplaceWebServiceConfig getAmazonReportConfig()
        {
            MarketplaceWebService.MarketplaceWebServiceConfig config = new MarketplaceWebService.MarketplaceWebServiceConfig
            {
                ServiceURL = getReportServiceURL(amazon_language)
            };
            config.WithUserAgent("welrotix");
            // The report client retries failed requests up to 10 times.
            config.MaxErrorRetry = 10;
            return config;
        }

        /// <summary>
        /// Maps the configured language to an order endpoint by substring, in a fixed order where
        /// the first match wins. A language containing "de" always gets the "de" endpoint even if
        /// it also contains a later code. "us" selects the "com" endpoint. If no code matches,
        /// ServiceURL is left as an empty string.
        /// </summary>
        protected MarketplaceWebServiceOrders.MarketplaceWebServiceOrdersConfig getAmazonOrderConfig()
        {
            string language = amazon_language;
            string serviceURL = "";
            if (language.ToLower().Contains("de"))
            {
                serviceURL = getOrderServiceURL("de");
            }
            else if (language.ToLower().Contains("us"))
            {
                serviceURL = getOrderServiceURL("com");
            }
            else if (language.ToLower().Contains("jp"))
            {
                serviceURL = getOrderServiceURL("jp");
            }
            else if (language.ToLower().Contains("it"))
            {
                serviceURL = getOrderServiceURL("it");
            }
            else if (language.ToLower().Contains("cn"))
            {
                serviceURL = getOrderServiceURL("cn");
            }
            else if (language.ToLower().Contains("ca"))
            {
                serviceURL = getOrderServiceURL("ca");
            }
            else if (language.ToLower().Contains("uk"))
            {
                serviceURL = getOrderServiceURL("uk");
            }
            else if (language.ToLower().Contains("es"))
            {
                serviceURL = getOrderServiceURL("es");
            }
            else if (language.ToLower().Contains("fr"))
            {
                serviceURL = getOrderServiceURL("fr");
            }
            return new MarketplaceWebServiceOrders.MarketplaceWebServiceOrdersConfig
            {
                ServiceURL = serviceURL,
                MaxErrorRetry = 10
            };
        }


    }
}
