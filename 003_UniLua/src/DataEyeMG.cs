/// <summary>
/// The game's reports to its analytics service. The service is not part of this program: the
/// reports go to the log.
/// </summary>
public static class DataEyeMG
{
    public static void DCVirtualCurrencyPaymentSuccess(string orderId, double amount, string currencyType, string paymentType)
    {
        DebugEx.Info("DataEye payment " + orderId + " " + amount + " " + currencyType + " " + paymentType);
    }
}
