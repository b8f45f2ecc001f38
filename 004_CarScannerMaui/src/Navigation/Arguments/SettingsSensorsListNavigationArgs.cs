/*
 * Navigation argument wrapping one PidListModel; as a record, two instances are equal when their
 * Model values are equal.
 */
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Navigation.Arguments;

public sealed record SettingsSensorsListNavigationArgs(
    PidListModel Model
);
