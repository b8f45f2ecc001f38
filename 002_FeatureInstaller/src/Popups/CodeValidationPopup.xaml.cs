/*
 * Collects a masked feature code, validates it through the view model on each text change, and
 * hands the code and its validation result to the registered result callback. The VIN arrives
 * beforehand as initial state.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using FeatureInstaller.ViewModels;
using RemoteCloudContracts;

namespace FeatureInstaller.Popups;

public partial class CodeValidationPopup : PopupBase
{
    readonly CodeValidationViewModel _vm;
    
    public CodeValidationPopup(CodeValidationViewModel vm)
    {
        InitializeComponent();
        
        BindingContext = _vm = vm;
        
        // Each # takes one character, so a full code is eleven characters long, e.g. 12345-67890.
        var maskedBehavior = new MaskedBehavior
        {
            Mask = "#####-#####",
            UnmaskedCharacter = '#'
        };
        
        CodeInput.Behaviors.Add(maskedBehavior);
    }

    /// <summary>
    /// The state is the tapped car's gateway; its VIN goes with the code to the validation.
    /// </summary>
    protected override void Initialize(object state)
    {
        _vm.Vin = (state as FeatureInstallerLib.GatewayInfo)?.Vin ?? string.Empty;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // A full eleven-character code left from an earlier showing is cleared in both the view
        // model and the entry.
        if (_vm.FeatureCode?.Length == 11)
        {
            _vm.ClearFeatureCode();
            CodeInput.Text = string.Empty;
        }

        CodeInput.Focus();
        
    }

    async void ContinueButton_OnClicked(object sender, EventArgs e)
    {
        // Only a callback registered as Action<Tuple<string, ValidateCodeResult>, object> receives
        // this tuple.
        await RaiseOnResult(new Tuple<string, ValidateCodeResult>(_vm.FeatureCode, _vm.Result));
    }

    void CodeInput_OnTextChanged(object sender, EventArgs e)
    {
        _vm.ValidateCodeCommand.ExecuteAsync(null);
    }
}
