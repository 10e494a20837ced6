// Stand-in for the eBay .NET SDK's call base class (eBay.Service.Core.Sdk): a call is made with
// an ApiContext, which the caller may set to null afterwards to let it go.
namespace eBay.Service.Core.Sdk
{
    public abstract class ApiCall
    {
        public ApiContext ApiContext { get; set; }

        protected ApiCall(ApiContext apiContext)
        {
            ApiContext = apiContext;
        }
    }
}
