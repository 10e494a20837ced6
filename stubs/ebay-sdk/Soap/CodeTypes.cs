// Stand-in for the eBay .NET SDK's code lists (eBay.Service.Core.Soap enums), with the values
// ShopConnector names. SiteCodeType's values are the eBay site ids, as TokenCaller's site table
// pairs them and EbayApi casts the stored site id to it.
namespace eBay.Service.Core.Soap
{
    public enum SiteCodeType
    {
        CustomCode = -1,
        US = 0,
        Canada = 2,
        UK = 3,
        Australia = 15,
        Austria = 16,
        Belgium_French = 23,
        France = 71,
        Germany = 77,
        eBayMotors = 100,
        Italy = 101,
        Belgium_Dutch = 123,
        Netherlands = 146,
        Spain = 186,
        Switzerland = 193,
        Taiwan = 196,
        HongKong = 201,
        India = 203,
        Ireland = 205,
        Malaysia = 207,
        CanadaFrench = 210,
        Philippines = 211,
        Poland = 212,
        Singapore = 216,
        Sweden = 218,
        China = 223
    }

    public enum ErrorLanguageCodeType
    {
        de_DE
    }

    /// <summary>
    /// Active for a token the account issued; Invalid for any other.
    /// </summary>
    public enum TokenStatusCodeType
    {
        Active,
        Invalid
    }

    /// <summary>
    /// The payment method a buyer used. The data file names it by these names.
    /// </summary>
    public enum BuyerPaymentMethodCodeType
    {
        None,
        MOCC,
        AmEx,
        CCAccepted,
        COD,
        VisaMC,
        PaisaPayAccepted,
        PayPal,
        Discover,
        CashOnPickup,
        MoneyXferAccepted,
        MoneyXferAcceptedInCheckout,
        ELV,
        IntegratedMerchantCreditCard,
        Moneybookers,
        Paymate,
        ProPay,
        PayOnPickup,
        Diners,
        PaymentSeeDescription,
        PersonalCheck,
        Other,
        OtherOnlinePayments,
        Escrow,
        PrePayDelivery,
        CODPrePayDelivery,
        PostalTransfer,
        CustomCode,
        LoanCheck,
        CashInPerson,
        PaisaPayEscrowEMI,
        PaisaPayEscrow,
        StandardPayment
    }
}
