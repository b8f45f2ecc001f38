/*
 * Returns the current local time as a DateTime of Kind Local, built from the ticks of
 * DateTime.Now.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    public static class DateTimeNowHelper
    {
        public static DateTime NowSafe
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Если Ticks уже UTC kind — ничего не меняем
                if (DateTime.Now.Kind is DateTimeKind.Utc)
                    return DateTime.Now;

                // Only the Kind is set; the ticks are kept as they are.
                return new DateTime(
                    DateTime.Now.Ticks,
                    DateTimeKind.Local
                );
            }
        }
    }
}
