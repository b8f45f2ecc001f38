/*
 * Shows a message built from a three-string array and reports yes through the result callback or
 * no through the close callback, popping itself either way.
 */
using FeatureInstaller.ViewModels;

namespace FeatureInstaller.Popups;

public partial class MessagePanelPopup : PopupBase
{
    readonly MessagePanelViewModel _vm;

    public MessagePanelPopup(MessagePanelViewModel vm)
    {
        InitializeComponent();
        
        BindingContext = _vm = vm;
    }

    internal void SetContent(string[] data)
    {
        // The array must hold at least three entries, or this throws.
        _vm.SetContent(data[0], data[1], data[2]);
    }

    private async void YesButton_OnClicked(object sender, EventArgs e)
    {
        await RaiseOnResult();
    }

    private async void NoButton_OnClicked(object sender, EventArgs e)
    {
        await ClosePopup();
    }
}
