/// <summary>
/// Selects one of three ways to format customer addresses.
/// </summary>
public enum CustomerFormatting
{
    Default,
    ShippingOnly,
    ShippingAsPaymentAdress
}
