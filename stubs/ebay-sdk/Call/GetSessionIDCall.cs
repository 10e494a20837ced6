// Stand-in for the eBay .NET SDK's GetSessionIDCall: opens a sign-in session for the
// application's RuName and returns its id.
using System;
using eBay.Service.Core.Sdk;

namespace eBay.Service.Call
{
    public class GetSessionIDCall : ApiCall
    {
        public string Version { get; set; }

        public GetSessionIDCall(ApiContext apiContext) : base(apiContext)
        {
        }

        public string GetSessionID(string ruName)
        {
            throw new NotImplementedException();
        }
    }
}
