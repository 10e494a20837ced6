// Stand-in for the eBay .NET SDK's eBay.Service.Core.Sdk context classes: the settings a call
// carries (credentials with the token, site, sign-in names). Written from ShopConnector's callers.
namespace eBay.Service.Core.Sdk
{
    /// <summary>
    /// Holds what every call is made with. The stand-in calls read only the token from it; the
    /// other values are kept as set.
    /// </summary>
    public class ApiContext
    {
        public ApiCredential ApiCredential { get; set; }
        public string RuName { get; set; }
        public eBay.Service.Core.Soap.SiteCodeType Site { get; set; }
        public string SoapApiServerUrl { get; set; }
        public string SignInUrl { get; set; }
        public eBay.Service.Core.Soap.ErrorLanguageCodeType ErrorLanguage { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// The application keys and the user's token.
    /// </summary>
    public class ApiCredential
    {
        public ApiAccount ApiAccount { get; set; }
        public string eBayToken { get; set; }

        public ApiCredential()
        {
            ApiAccount = new ApiAccount();
        }
    }

    public class ApiAccount
    {
        public string Application { get; set; }
        public string Certificate { get; set; }
        public string Developer { get; set; }
    }
}
