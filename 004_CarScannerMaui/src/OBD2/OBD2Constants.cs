namespace CarScannerMaui.OBD2;

/// <summary>Constants of the OBD2 services as the pickers and converters use them.</summary>
public static class OBD2Constants
{
    public static class DTCReading
    {
        /// <summary>The extra code list a read asks for, in the order of StaticLists.DTCModesList.</summary>
        public enum Modes
        {
            /// <summary>Mode 07: pending codes.</summary>
            Pending = 0,
            /// <summary>Mode 0A: permanent codes.</summary>
            Permanent = 1,
        }
    }
}
