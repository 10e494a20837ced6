/*
 * Holds the eBay developer credentials and SOAP endpoint for either the sandbox or the live
 * environment, selected once in the constructor. All properties have private setters, so a
 * configuration cannot change after it is built.
 */
using System.Windows.Forms;
using eBay.Service;
using eBay.Service.Call;
using eBay.Service.Core.Sdk;
using eBay.Service.Util;
using eBay.Service.Core.Soap;
using ParameterValidator = de.welrotix.ShopConnector.helperclass.ParameterValidator;

namespace de.welrotix.ShopConnector.model.shops.ebay
{
    public class  EbayConfig
    {
        public bool IsSandbox {get; private set;}

        public string DevId { get; private set; }

        public string AppId { get; private set; }

        public string CertId { get; private set; }

        public string ServerUrl { get; private set; }

        public string RuName { get; private set; }

        public EbayConfig(bool isSandbox)
        {
            IsSandbox = isSandbox;
            // Each value is picked as a stored literal per environment, except DevId, which uses
            // one literal for both.
            ServerUrl = isSandbox ? "https://api.sandbox.ebay.com/wsapi" : "https://api.ebay.com/wsapi";
            AppId   = isSandbox ? "fcTsMLqGKtqQjH2OH/AhgYjSUBCRisCjVkhX1PaVPg3ADZT4nupyiSGifhlsFQZ57s5/Zwtdqp9RnQHWhRyn2+vUDdr+4Qcn+0cl+33ef8E=" : "fcTsMLqGKtqQjH2OH/AhgQO2KM7FWtztZ8kEdI+l+DhCw9+Ap/PLbCp7EueMugI3/WU7dJLtpq5g1FjIA67yR8hPE8FHCg5SeyjJgXFENjI=";
            DevId = "gHu4bSkNTiJlwS4oP5FyC36DW2oIwK2wY9uZSrJqE5B97H0w7MZ8OYW3IS4dlAq5zmhMdoF2zl6lTFuBI7vojdUEZV/82SiwEdZIWSrCJug=";
            CertId = isSandbox ? "tQe3/RoKZl/yYJi1zxT5MH1+zmxm020oXOYYtRirUrXMsbBwR6M8PnJmWIGYikKJy67fzmJ8kCf2am4f8H7FwP+8oEOx9GT4SvjOTkPeAeE=" : "/Ph4jR5o/4RlCXMgsQhaCf4F4Uzc8s5pS60EEe7WWdFIGvn016BTBHB/UVLKErnJqwZZocBwUP9ApIxT3c9uJtxkDeHsKt+gQHqc8clZ6LU=";
            RuName = isSandbox ? "PCByu/DHHWrCVW1GW/ZzsuaD6d+Sa0FtKzYZdgfP+eu6lTvrfYbZ7myJRp9i5NVe8AhB09XP8Y8t3Aq9rmvCwZHgPk6cVhkI4jKtyJoHxgg=" : "PCByu/DHHWrCVW1GW/ZzsuaD6d+Sa0FtKzYZdgfP+eu6lTvrfYbZ7myJRp9i5NVe0h+cuGowik5KxQMEqwSVG9q+gsHMSgGnQoEnYo0sUzg=";
            // The literals are not used as they stand: each is replaced by the result of
            // ParameterValidator.CalcKey. This must run after the selection above, because it
            // works on the value already chosen for the environment.
            AppId = ParameterValidator.CalcKey(AppId);
            DevId = ParameterValidator.CalcKey(DevId);
            CertId = ParameterValidator.CalcKey(CertId);
            RuName = ParameterValidator.CalcKey(RuName);
        }
    }
}
