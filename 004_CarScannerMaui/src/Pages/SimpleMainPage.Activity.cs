/*
 * Static helpers show or hide the shared activity frame on the current content page, each through
 * a main-thread dispatch. An instance helper sets the frame's text only when the frame exists.
 */
using System;
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using Microsoft.Maui.Platform;

namespace CarScannerMaui.Pages;

public partial class SimpleMainPage
{
    internal static void HideActivityFrame()
    {
        IsActivityFrameSet = false;
        MainThread.InvokeOnMainThreadAsync(() => App.Current.ContentPage?.HideActivityFrame());
    }

    internal static void ShowActivityFrame(string text = null, bool isButtonVisible = false, string buttonText = null,
        EventHandler buttonClickAction = null)
    {
        // A null button text falls back to the common Close caption, and nothing is shown when no
        // content page is current.
        MainThread.InvokeOnMainThreadAsync(() => App.Current.ContentPage?.ShowActivityFrame(text, isButtonVisible,
            buttonText ?? CommonStrings.Close, buttonClickAction));
    }

    private void SetActivityFrameText(string text = null)
    {
        if (activityFrame != null)
            activityFrame.Text = text;
    }
}
