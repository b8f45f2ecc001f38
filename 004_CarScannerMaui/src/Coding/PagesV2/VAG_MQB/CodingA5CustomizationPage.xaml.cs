/*
 * Loads when the page appears, opens an options panel on a settings tap, and starts UpdateState
 * from a button. The constructor registers three messenger listeners. One copies incoming values
 * into listenerBtn's text, one sets optionsEnabled on an "activate" message, and one sets every
 * option's value to true on a "true" message.
 */
using System;
using System.Collections.Generic;
using CarScannerMaui.Coding;
using CarScannerMaui.Coding.VAG;
using CarScannerMaui.Common;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace CarScannerMaui.Coding.PagesV2.VAG_MQB;

public partial class CodingA5CustomizationPage : ContentPage, IQueryAttributable
{
    public CodingA5CustomizationPage()
    {
        InitializeComponent();

        page.Loaded += page_Loaded;
        SettingsButton.Tapped += SettingsButton_Tapped;
        btnUpdateState.Clicked += BtnUpdateState_Clicked;
        
        //Shortcuts
        ListenValueChange("changeValue");
        ListenOptionDefault("optionDefault");
        ListenOptionEnable("optionEnable");
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }

    private void page_Loaded(object sender, EventArgs e)
    {
        _ = Load();
    }

    private void SettingsButton_Tapped(object sender, EventArgs e)
    {
        // The tap only opens the panel.
        optionsPanel.IsVisible = true;

    }

    private void BtnUpdateState_Clicked(object sender, EventArgs e)
    {
        _ = UpdateState();
    }

    private void ListenValueChange(string s)
    {
        this.messengerListener("valueChange",(value, id) => {
            listenerBtn.Text = value;
        });
    }

    /// <summary>
    /// Starts false and is set true only by an "activate" message on the optionEnable listener;
    /// nothing here sets it back to false.
    /// </summary>
    private bool optionsEnabled = false;
    private void ListenOptionDefault(string s)
    {
        this.messengerListener("optionDefault", (value, id) =>
        {
            // On a "true" message both branches set every option to true, so the result is the
            // same whether or not optionsEnabled is set; other messages change nothing.
            if (optionsEnabled && value == "true")
            {
                foreach (var o in options)
                {
                    o.value = true;
                }
            }

            if (!optionsEnabled && value == "true")
            {
                foreach (var o in options)
                {
                    o.value = true;
                }
            }
        });
    }

    private void ListenOptionEnable(string s)
    {
        this.messengerListener("optionEnable", (value, id) =>
        {
            // Any other value leaves the flag as it was.
            if (value == "activate")
            {
                optionsEnabled = true;
            }
        });
    }
}
