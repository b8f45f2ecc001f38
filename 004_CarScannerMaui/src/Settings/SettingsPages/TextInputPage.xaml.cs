namespace CarScannerMaui.Input;

/// <summary>
/// Edits a model (a custom coding) as its one-line text form. OK applies the text to the model,
/// stages it for the settings hub (Entries) and answers true; Cancel answers false. The answer goes
/// to UserResponse and to Result (for a modal caller); the page then closes.
/// </summary>
public partial class TextInputPage : ContentPage
{
    private readonly TaskCompletionSource<bool> result = new();

    public TextInputPage()
    {
        InitializeComponent();
    }

    public TextInputPage(IKeyHolder model) : this()
    {
        Model = model;
    }

    public IKeyHolder? Model { get; set; }

    public event EventHandler<bool>? UserResponse;

    public Task<bool> Result => result.Task;

    protected override void OnAppearing()
    {
        base.OnAppearing();
        lblTitle.Text = Title;
        lblHelp.Text = string.Join("\n", EntryExtension.GetAllModelsCollection()
            .Where(m => Model != null && m.Type == Model.GetType()).OrderBy(m => m.Attribute.Index)
            .Select(m => $"s{m.Attribute.Index}: {m.Attribute.Helper}"));
        if (string.IsNullOrEmpty(entryText.Text) && Model != null)
            entryText.Text = Newtonsoft.Json.JsonConvert.SerializeObject(Model);
    }

    private async void btnOK_Clicked(object? sender, EventArgs e)
    {
        if (Model == null || !TextInput.TryApplyValueFromString(Model, entryText.Text ?? ""))
        {
            lblError.Text = Localization.GetTranslation("customcoding_text_invalid");
            lblError.IsVisible = true;
            return;
        }
        (Model as IInputVerifier)?.ValidateValues();
        Entries.TemporalImport(Model, null);
        await Close(true);
    }

    private async void btnCancel_Clicked(object? sender, EventArgs e) => await Close(false);

    private async Task Close(bool accepted)
    {
        Answer(accepted);
        if (Navigation.ModalStack.Contains(this))
            await Navigation.PopModalAsync();
        else if (Navigation.NavigationStack.Contains(this))
            await Navigation.PopAsync();
    }

    /// <summary>Leaving the page without OK or Cancel (back) answers false.</summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        Answer(false);
    }

    private void Answer(bool accepted)
    {
        if (result.TrySetResult(accepted))
            UserResponse?.Invoke(this, accepted);
    }
}
