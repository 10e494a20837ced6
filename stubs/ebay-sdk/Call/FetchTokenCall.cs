// Stand-in for the eBay .NET SDK's FetchTokenCall: exchanges an open sign-in session of the
// stand-in account's state file for a new token, which the state file then holds as active. A
// session gives one token; an unknown or used one is refused.
using System;
using System.Linq;
using System.Xml.Linq;
using eBay.Service.Core.Sdk;
using eBay.Service.Util;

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
            XElement state = StandInAccount.LoadState();
            XElement session = state.Elements("Session").FirstOrDefault(s => (string)s.Attribute("ID") == SessionID);
            if (session == null)
                throw new InvalidOperationException("The session " + SessionID + " is unknown or was already used.");

            string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            session.Remove();
            state.Add(new XElement("Token",
                new XAttribute("Value", token),
                new XAttribute("Issued", DateTime.Now)));
            StandInAccount.SaveState(state);
            eBayToken = token;
        }
    }
}
