using CarScannerMaui.PlatformAdapters;

namespace CarScannerMaui.Common;

public static class ApplicationResumeExtensions
{
    extension(Application application)
    {
        /// <summary>
        /// The platform head's resumed flag (IPlatformCommonService.IsAppResumed); without a head's
        /// service, the app counts as resumed while it is not asleep.
        /// </summary>
        public bool IsResumed =>
            (App.ServiceProvider?.GetService(typeof(IPlatformCommonService)) as IPlatformCommonService)?.IsAppResumed
            ?? application is not App { IsSleeping: true };
    }
}
