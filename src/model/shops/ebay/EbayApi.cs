/*
 * Builds the eBay SDK ApiContext from the application settings and from an EbayConfig chosen by
 * the sandbox flag. It fills in credentials, site, SOAP server and sign-in URL, and asks for
 * German error messages.
 */
using System;
using eBay.Service;
using eBay.Service.Call;
using eBay.Service.Core.Sdk;
using eBay.Service.Util;
using eBay.Service.Core.Soap;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Properties;

namespace de.welrotix.ShopConnector.model.shops.ebay
{
    public class EbayApi
    {
        public static ApiContext BuildApiContext()
        {
            Settings settings = new Settings();
            EbayConfig production = new EbayConfig(settings.ebay_sandbox);
        
            ApiContext ctx = new ApiContext();
            ctx.RuName = production.RuName;
            // The stored site setting is taken directly as the numeric SiteCodeType value.
            ctx.Site = (SiteCodeType)settings.ebay_site;
            ctx.ApiCredential = new ApiCredential();
            ctx.ApiCredential.ApiAccount.Application = production.AppId;
            ctx.ApiCredential.ApiAccount.Certificate = production.CertId;
            ctx.ApiCredential.ApiAccount.Developer = production.DevId;
            ctx.SoapApiServerUrl = production.ServerUrl;
            ctx.ErrorLanguage = ErrorLanguageCodeType.de_DE;
            ctx.SignInUrl = production.ServerUrl;

            // A missing or empty token leaves eBayToken as an empty string rather than null.
            if (!String.IsNullOrEmpty(settings.ebay_token))
                ctx.ApiCredential.eBayToken = settings.ebay_token;
            else
                ctx.ApiCredential.eBayToken = @"";
                      
            return ctx;
        }

    }
}
