using System.Collections.Generic;

namespace CarScannerMaui.Backup;

/// <summary>
/// Результат создания резервной копии.
/// </summary>
/// <param name="Success">Была ли резервная копия создана.</param>
/// <param name="Path">Путь к созданному ZIP-файлу.</param>
/// <param name="SkippedFiles">
/// Файлы, которые нашлись, но не попали в архив (например, из-за аварийного останова
/// чтения из БД). Пустой список — полная копия; непустой список — копия создана,
/// но с потерей части данных.
/// </param>
/// <param name="ErrorMessage">Сообщение об ошибке, если резервная копия не создана.</param>
internal sealed record BackupCreateResult(
    bool Success,
    string? Path,
    IReadOnlyList<string> SkippedFiles,
    string? ErrorMessage);

/// <summary>
/// Результат полного восстановления резервной копии.
/// </summary>
/// <param name="Success">Было ли восстановление выполнено.</param>
/// <param name="CarName">Имя восстановленного автомобиля; null, если создано автоматически.</param>
/// <param name="ErrorMessage">Сообщение об ошибке, если восстановление не выполнено.</param>
internal sealed record BackupRestoreResult(
    bool Success,
    string? CarName,
    string? ErrorMessage);
