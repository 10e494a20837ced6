// Stand-in for the eBay account behind the eBay .NET SDK (eBay.Service.Util holds the SDK's
// helpers): the calls read the account from a local data file instead of eBay's servers.
namespace eBay.Service.Util
{
    internal static class StandInAccount
    {
        internal const string DataVariable = "EBAY_STANDIN_DATA";
    }
}
