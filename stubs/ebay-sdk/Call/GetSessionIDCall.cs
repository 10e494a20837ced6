// Stand-in for the eBay .NET SDK's GetSessionIDCall: opens a sign-in session for the
// application's RuName and returns its id. The session is kept in the stand-in account's state
// file until FetchTokenCall exchanges it.
using System;
using System.Xml.Linq;
using eBay.Service.Core.Sdk;
using eBay.Service.Util;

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
            string sessionId = Guid.NewGuid().ToString("N");
            XElement state = StandInAccount.LoadState();
            state.Add(new XElement("Session",
                new XAttribute("ID", sessionId),
                new XAttribute("RuName", ruName ?? ""),
                new XAttribute("Created", DateTime.Now)));
            StandInAccount.SaveState(state);
            return sessionId;
        }
    }
}
