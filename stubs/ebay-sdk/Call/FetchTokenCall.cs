// Stand-in for the eBay .NET SDK's FetchTokenCall: exchanges a sign-in session for the user's
// token.
using System;
using eBay.Service.Core.Sdk;

namespace eBay.Service.Call
{
    public class FetchTokenCall : ApiCall
    {
        public string SessionID { get; set; }
        public string eBayToken { get; private set; }

        public FetchTokenCall(ApiContext apiContext) : base(apiContext)
        {
        }

        public void Execute()
        {
            throw new NotImplementedException();
        }
    }
}
