/*
 * Builds the network credential each service client attaches to its stub, rereading login,
 * password and tokens from settings on every call.
 */
using System.Net;
using de.welrotix.ShopConnector.Properties;

namespace de.welrotix.ShopConnector.helperclass
{
    public static class CredentialBuilder
    {
        public static NetworkCredential GetCredential()
        {
            var settings = new Settings();
            if (settings.WEBSERVICE_URL.ToLower().Contains("shop.strato") && settings.WEBSERVICE_URL.ToLower().Contains("wiso-soap"))
            {
                // Login becomes a path naming the login twice, and a \x01 character joins each
                // part to its matching security token part.
                return new NetworkCredential("/Shops/" + settings.WEBSERVICE_LOGIN + "/Users/" + settings.WEBSERVICE_LOGIN + "\x01" + settings.SecurityTokenPart1,
                    settings.WEBSERVICE_PASSWORD + "\x01" + settings.SecurityTokenPart2);
            }
            return new NetworkCredential(settings.WEBSERVICE_LOGIN, settings.WEBSERVICE_PASSWORD);
        }
    }
}
