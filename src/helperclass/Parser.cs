/*
 * Maps free-form currency text to a three-letter currency code by searching the lower-cased text
 * for symbols, names or codes. The checks run in a fixed order, the first hit wins, and any
 * unrecognised text falls back to EUR.
 */
using System;
using System.Linq;

namespace de.welrotix.ShopConnector.helperclass
{
    public static class Parser
    {
        public static string ParseCurrency(string waehrung)
        {
            // A null argument throws here. Lower-casing lets "EUR", "Euro" and "euro" all match
            // the same test.
            string tmpWahrung = waehrung.ToLower();

            if (tmpWahrung.Contains("€") || tmpWahrung.Contains("eur") || tmpWahrung.Contains("euro"))
            {
                return "EUR";
            }
            // "US-Dollar" lower-cases to "us-dollar", which contains "dollar", so it returns
            // "USD".
            if (tmpWahrung.Contains("$") || tmpWahrung.Contains("dollar") || tmpWahrung.Contains("usd"))
            {
                return "USD";
            }
            if (tmpWahrung.Contains("chf"))
            {
                return "CHF";
            }
            if (tmpWahrung.Contains("rub") || tmpWahrung.Contains("rubel"))
            {
                return "RUB";
            }
            if (tmpWahrung.Contains("cny"))
            {
                return "CNY";
            }
            if (tmpWahrung.Contains("jpy") || tmpWahrung.Contains("¥") || tmpWahrung.Contains("yen"))
            {
                return "JPY";
            }
            if (tmpWahrung.Contains("gbp") || tmpWahrung.Contains("pfund") || tmpWahrung.Contains("£"))
            {
                return "GBP";
            }
            if (tmpWahrung.Contains("kz"))
            {
                return "AOA";
            }
            return "EUR";
        }
    }
}
