using System;
using CarScannerMaui.Shared;

namespace CarScannerMaui.Common
{
    /// <summary>
    /// For fake eula refuse everywhere
    /// </summary>
    public class UserRefusedEULAException : Exception
    {
        public UserRefusedEULAException(string message) : base(message)
        {
            #if DEBUG
            Shared.Log.E("DevStatus", "UserRefusedEULAException", message);
            #endif
        }
	}
}
