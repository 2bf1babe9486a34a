// Stand-in for the TalkingData Game Analytics SDK's TDGAVirtualCurrency: prints the charge events.
using System;

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Console.WriteLine("TalkingData (stand-in): OnChargeRequest " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        Console.WriteLine("TalkingData (stand-in): OnChargeSuccess " + orderId);
    }
}
