// Stand-in for the eBay .NET SDK's GetTokenStatusCall: the token in the ApiContext is Active
// when the stand-in account's state file holds it as issued, else Invalid.
using System.Linq;
using eBay.Service.Core.Sdk;
using eBay.Service.Core.Soap;
using eBay.Service.Util;

namespace eBay.Service.Call
{
    public class GetTokenStatusCall : ApiCall
    {
        public TokenStatusType TokenStatus { get; private set; }

        public GetTokenStatusCall(ApiContext apiContext) : base(apiContext)
        {
        }

        public void Execute()
        {
            string token = ApiContext.ApiCredential.eBayToken;
            bool issued = !string.IsNullOrEmpty(token)
                && StandInAccount.LoadState().Elements("Token").Any(t => (string)t.Attribute("Value") == token);
            TokenStatus = new TokenStatusType { Status = issued ? TokenStatusCodeType.Active : TokenStatusCodeType.Invalid };
        }
    }
}
