namespace CarScannerMaui.Common;


/// <summary>
/// Стабильные для шифрования данные об устройстве (не идентификатор установки).
/// </summary>
/// <param name="Platform">Имя платформы iOS / Android / ... (без цифр версии).</param>
/// <param name="PrimaryId">
/// Аппаратный идентификатор для ключа шифра: Android — Settings.Secure.ANDROID_ID,
/// iOS — identifierForVendor (может меняться после переустановки всех приложений вендора).
/// </param>
/// <param name="Manufacturer">Производитель из API (например Google, Samsung) или "unknown_device".</param>
/// <param name="Model">Модель из API или "unknown_device".</param>
public sealed record DeviceHardwareInfo(string Platform, string PrimaryId, string Manufacturer, string Model);
