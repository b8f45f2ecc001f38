using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.Dash;
using CarScannerMaui.Settings;

namespace CarScannerMaui
{
    /// <summary>The shared app's builder steps that MauiProgramExtensions chains.</summary>
    public static class MauiAppBuilderServices
    {
        /// <summary>Registers Google's Material Symbols icon font under the name the pages use ("MaterialSymbols").</summary>
        public static MauiAppBuilder UseFontGoogleIcon(this MauiAppBuilder builder) =>
            builder.ConfigureFonts(fonts => fonts.AddFont("MaterialSymbolsRounded[FILL,GRAD,opsz,wght].ttf", "MaterialSymbols"));

        /// <summary>The dashboard's settings store and its landing page, as DI hands them to pages.</summary>
        public static MauiAppBuilder RegisterDashboardServices(this MauiAppBuilder builder)
        {
            builder.Services.AddSingleton(SharedSettings.Instance);
            builder.Services.AddTransient<DashboardPage>();
            return builder;
        }

        /// <summary>The dialogs the pages show (the action sheet popup).</summary>
        public static MauiAppBuilder RegisterDialogServices(this MauiAppBuilder builder)
        {
            builder.Services.AddTransient<ActionSheetPopup>();
            return builder;
        }

        /// <summary>
        /// Handlers are disconnected by MAUI when their element leaves the visual tree (the automatic
        /// disconnect policy); every page keeps that policy so a closed page releases its platform views.
        /// </summary>
        public static MauiAppBuilder HandlersManageLifeCycle(this MauiAppBuilder builder)
        {
            Microsoft.Maui.Handlers.PageHandler.Mapper.AppendToMapping(nameof(HandlersManageLifeCycle), (handler, page) =>
            {
                if (page is BindableObject bindable)
                    HandlerProperties.SetDisconnectPolicy(bindable, HandlerDisconnectPolicy.Automatic);
            });
            return builder;
        }
    }

    /// <summary>Checks and requests the OS permissions a job needs.</summary>
    public sealed class PermissionService
    {
        public Task<PermissionStatus> CheckAsync<TPermission>() where TPermission : Permissions.BasePermission, new() =>
            Permissions.CheckStatusAsync<TPermission>();

        /// <summary>Asks for the permission unless it is already granted; answers the resulting status.</summary>
        public async Task<PermissionStatus> CheckAndRequestAsync<TPermission>() where TPermission : Permissions.BasePermission, new()
        {
            var status = await Permissions.CheckStatusAsync<TPermission>();
            if (status == PermissionStatus.Granted)
                return status;
            return await Permissions.RequestAsync<TPermission>();
        }
    }
}
