using System;

namespace CarScannerMaui.Common;


/// <summary>
/// Атрибут для указанных классов, структур, полей, методов, свойств и интерфейсов.
/// Указывает, что члены, помеченные этим атрибутом, препятствуют их переименованию модулем переименования.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct |
    AttributeTargets.Enum | AttributeTargets.Method |
    AttributeTargets.Property | AttributeTargets.Field |
    AttributeTargets.Event | AttributeTargets.Interface,
    Inherited = false, AllowMultiple = false)]
public sealed class BabelRenameAttribute : Attribute
{ }


/// <summary>
/// Атрибут для указанных классов, структур и методов.
/// Указывает, что члены, помеченные этим атрибутом, препятствуют их обфускации модулем control flow.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct |
    AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
public sealed class BabelControlFlowAttribute : Attribute
{ }


/// <summary>
/// Атрибут для указанных классов, структур и методов.
/// Указывает, что строки, используемые в этих типах и методах, препятствуют их шифровке модулем string encryption.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct |
    AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
public sealed class BabelStringEncryptionAttribute : Attribute
{ }


/// <summary>
/// Атрибут для указанных классов, структур и методов.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct |
    AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
public sealed class BabelProtectAttribute : Attribute
{ }
