namespace CarScannerMaui.Common.Services.FragmentsNavigation
{
    /// <summary>State of the main page that the crash log reports.</summary>
    public sealed class MainPageBindingProperties
    {
        public static MainPageBindingProperties Instance { get; } = new();

        /// <summary>True once the CPU-usage reading on the main page has changed since start.</summary>
        public bool CpuUsageHasChanged { get; set; }
    }
}
