/*
 * Two prime card sales modes: Reload is 0, Vending is 1.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public enum PrimeCardSalesMode
    {
        Reload,      
        Vending,      
    }
}
