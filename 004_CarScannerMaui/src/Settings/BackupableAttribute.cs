/*
 * Defines a marker attribute with no data that applies to properties only and is not inherited.
 */
using System;
using System.Runtime.InteropServices;

namespace CarScannerMaui.Settings;

[AttributeUsage(AttributeTargets.Property, Inherited = false)]
[ComVisible(true)]
public sealed class BackupableAttribute : Attribute
{
}
