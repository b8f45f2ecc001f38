/*
 * Lets the user pick an option from a panel and then read or save state. The update button toggles
 * the options panel: the first press opens it, and a press while it is open closes it, refreshes
 * visibility and starts UpdateState. An option button sets activeOption by caption and closes the
 * panel. Saving closes the panel and starts SaveState, and loading starts Load, all without
 * awaiting.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using static CarScannerMaui.VCDScrambling;
using CarScannerMaui.Settings;
using static CarScannerMaui.Coding.VAG_MQB.MQBCoding;

namespace CarScannerMaui.Coding.PagesV2;

public partial class UniversalCodingPageV2 : ContentPage, IQueryAttributable
{
    public UniversalCodingPageV2()
    {
        InitializeComponent();

        page.Loaded += page_Loaded;
        btnUpdateState.Clicked += btnUpdateState_Tapped;
        btnSaveNewValue.Clicked += btnSaveNewValue_Tapped;
        labelCurrentState.LongPressed += labelCurrentState_LongPressed;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }

    private void page_Loaded(object sender, EventArgs e)
    {
        _ = Load();
    }

    private void btnUpdateState_Tapped(object sender, global::System.EventArgs e)
    {
        if (optionsPanel.IsVisible)
        {
            optionsPanel.IsVisible = false;
            UpdateVisibility();
            _ = UpdateState();
            return;
        }

        // This line is reached only when the panel is hidden, so it always opens the panel.
        optionsPanel.IsVisible = !optionsPanel.IsVisible;
    }

    private void optionBtn_Tapped(object sender, global::System.EventArgs e)
    {
        optionsPanel.IsVisible = false;

        if (sender is not Button button)
            return;

        var caption = button.Text;

        // The option is matched by the button's text. With duplicate captions the first one wins,
        // and with no match activeOption gets its type's default value.
        activeOption = options.FirstOrDefault(n => n.caption == caption);
    }

    private void btnSaveNewValue_Tapped(object sender, global::System.EventArgs e)
    {
        // The panel is hidden and visibility refreshed before the save starts.
        optionsPanel.IsVisible = false;
        UpdateVisibility();
        _ = SaveState();
    }

    private void labelCurrentState_LongPressed(object sender, global::System.EventArgs e)
    {

    }
}
