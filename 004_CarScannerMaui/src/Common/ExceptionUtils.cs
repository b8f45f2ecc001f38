using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using CarScannerMaui.Common.Services.FragmentsNavigation;
using SkiaSharp;
using ZLinq;

namespace CarScannerMaui.Common;

/// <summary>
/// Утилиты для работы с исключениями
/// </summary>
public static partial class ExceptionUtils
{
    // КЭШ ТЯЖЕЛЫХ ВЫЗОВОВ
    private static string _cachedVersion = "?";
    private static string _cachedBuild = "?";
    private static string _cachedMarketTag = "?";

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CacheCrashMetadata()
    {
        try
        {
            // обработать APP_VERSION
            _cachedVersion = AppInfo.VersionString;
        }
        catch (Exception ex)
        {
            _cachedVersion = "ERROR: " + ex.Message;
        }

        try
        {
            // обработать VERSION_CODE / BUNDLE_VERSION
            _cachedBuild = AppInfo.BuildString;
        }
        catch (Exception ex)
        {
            _cachedBuild = "ERROR: " + ex.Message;
        }

        try
        {
            _cachedMarketTag = MauiProgram.switcher.MarketTag;
        }
        catch (Exception ex)
        {
            _cachedMarketTag = "ERROR: " + ex.Message;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AppendCrashHeader(StringBuilder sb, string source)
    {
        sb.AppendLine($"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] Error");
        sb.AppendLine(new string('=', 150));

        #region событие в приложении
        sb.AppendLine($"[source] {source}");
        #endregion

        #region данные об устройстве
        DisplayInfo info = DeviceDisplay.Current.MainDisplayInfo;

        sb.AppendLine(" - smartphone - \t\t\t\t\t\tsystem version");
        sb.AppendLine($"Manufacturer: {DeviceInfo.Manufacturer} \t|\t{DeviceInfo.Platform} {DeviceInfo.VersionString}");
        sb.AppendLine($"Model: {DeviceInfo.Model} \t|\tDisplay Size {info.Width}x{info.Height}");
        sb.AppendLine(new string('-', 150));
        #endregion

        #region Debug/Release
#if DEBUG
        sb.AppendLine("+ BUILD +");
        sb.AppendLine("APP_VERSION: " + _cachedVersion);
        sb.AppendLine("VERSION_CODE / BUNDLE_VERSION: " + _cachedBuild);
        sb.AppendLine("Track: " + _cachedMarketTag);
        sb.AppendLine("Debug: True");
#else
        sb.AppendLine("+ BUILD +");
        sb.AppendLine("APP_VERSION: " + _cachedVersion);
        sb.AppendLine("VERSION_CODE / BUNDLE_VERSION: " + _cachedBuild);
        sb.AppendLine("Track: " + _cachedMarketTag);
        // попробовать проверить логическую переменную ForTesting - НЕ ЯВЛЯЕТСЯ ПОТОКОБЕЗОПАСНОЙ
        sb.AppendLine("ForTesting: " + (MauiProgram.IsForTesting ? "True" : "False"));
#endif
        sb.AppendLine(new string('-', 150));
        #endregion

        #region статистика пула потоков
        AppendThreadPoolDiagnostics(sb);
        #endregion

        sb.AppendLine(new string('=', 150));
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AppendThreadPoolDiagnostics(StringBuilder sb)
    {
        ThreadPool.GetMinThreads(out int min, out int comp);
        ThreadPool.GetAvailableThreads(out int availWorker, out int availCompl);
        ThreadPool.GetMaxThreads(out int workerThrMax, out int complThrMax);

        sb.AppendLine("+ ThreadPool +");
        sb.AppendLine($"MinThreads --> WorkerThreads: {min}, CompletionPortThreads: {comp}");
        sb.AppendLine($"MaxThreads --> WorkerThreads: {workerThrMax}, CompletionPortThreads: {complThrMax}");
        sb.AppendLine($"Available --> WorkerThreads: {availWorker}, CompletionPortThreads: {availCompl}");

        sb.AppendLine($"CpuUsageHasChanged: {MainPageBindingProperties.Instance.CpuUsageHasChanged}");
        sb.AppendLine(new string('-', 150));
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RecordLastException(Exception ex, string source)
    {
        StringBuilder sb = new();

        try
        {
            // заголовок
            AppendCrashHeader(sb, source);

            // тип исключения
            sb.AppendLine(ex.GetType().FullName);

            // уровень вложенности для отступа лога
            const int level = 0;

            // логи
            AppendException(sb, ex, level);
        }
        catch (Exception logEx)
        {
            // ФОРМИРОВАНИЕ ЛОГА С ВОЗНИКШИМИ ЖЕ ОШИБКАМИ
            sb.AppendLine("Exception Logger failed:");
            sb.AppendLine(logEx.ToString());
        }

        try
        {
            MauiProgram.metroLogger.MyLog(new(sb.ToString()));
        }
        catch
        {
            // окончательный fail-safe
            try
            {
                Debug.WriteLine(sb.ToString());
            }
            catch { }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AppendException(StringBuilder sb, Exception ex, int level)
    {
        string indent = new(' ', level * 4);

        sb.AppendLine($"{indent}Exception:");
        sb.AppendLine($"{indent}    Type: {ex.GetType().FullName}");

        // ----------------------------------------------------
        // ВИРТУАЛЬНЫЕ/ЗАПЕЧАТАННЫЕ СВОЙСТВА
        // ----------------------------------------------------
        string indentMore = indent + "    ";

        AppendMultiline(sb, indentMore, ex.Message);

        AppendExceptionProperty(sb, indentMore, nameof(ex.Data), () => ex.Data);

        AppendMultiline(sb, indentMore, ex.StackTrace);

        AppendMultiline(sb, indentMore, ex.TargetSite?.ToString());

        AppendMultiline(sb, indentMore, ex.Source);

        AppendMultiline(sb, indentMore, ex.HelpLink);

        AppendExceptionProperty(sb, indentMore, nameof(ex.HResult), () => ex.HResult);

        sb.AppendLine();

        if (ex is AggregateException agg)
        {
            foreach (Exception inner in agg.InnerExceptions)
                AppendException(sb, inner, level + 1);
        }
        else if (ex.InnerException != null)
        {
            AppendException(sb, ex.InnerException, level + 1);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AppendExceptionProperty(StringBuilder sb, string indent,
                                                string name, Func<object?> getter)
    {
        object? value = getter();
        sb.AppendLine($"{indent}{name}: {value ?? "(null)"}");
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AppendSafe(StringBuilder sb, string name, Func<object?> getter)
    {
        try
        {
            object? value = getter();
            sb.AppendLine($"{name}: {value ?? "(null)"}");
        }
        catch (Exception ex)
        {
            sb.AppendLine($"{name}: ERROR: {ex.Message}");
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AppendMultiline(StringBuilder sb, string indent, string? text)
    {
        if (string.IsNullOrEmpty(text))
        {
            sb.AppendLine(indent + "(null)");
        }
        else
        {
            string[] lines = text.Split('\n');
            foreach (string line in lines)
            {
                sb.AppendLine(indent + line.TrimEnd('\r'));
            }
        }
    }
}
