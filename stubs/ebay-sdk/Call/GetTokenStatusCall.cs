// Stand-in for the eBay .NET SDK's GetTokenStatusCall: tells whether the token in the
// ApiContext is active.
using System;
using eBay.Service.Core.Sdk;
using eBay.Service.Core.Soap;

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
            throw new NotImplementedException();
        }
    }
}
