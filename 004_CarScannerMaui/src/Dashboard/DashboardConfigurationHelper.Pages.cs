using System.Runtime.CompilerServices;
using CarScannerMaui.Dashboard.DashboardPageTemplates;

namespace CarScannerMaui.Dashboard
{
    internal partial class DashboardConfirurationHelper
    {
        /// <summary>
        /// Saves dashboard pages to storage
        /// </summary>
        /// <param name="basePages"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Save(IEnumerable<BaseDashboardPage> basePages)
        {
            // Layout dimensions are saved first, then the content of each page.
            SaveLayoutDimensionInformation();
            App.Configuration.Dashboard.Save(basePages.Select(x => x.DashboardContent.ToModel()).ToArray());
        }
    }
}
