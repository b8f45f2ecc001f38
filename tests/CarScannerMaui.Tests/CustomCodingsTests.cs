using System.Reflection;
using CarScannerMaui.Coding;
using CarScannerMaui.Input;
using CarScannerMaui.Outputs;
using CarScannerMaui.Requisites;
using CarScannerMaui.Settings;
using CarScannerMaui.Settings.SettingsPages;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;

namespace CarScannerMaui.Tests;

/// <summary>
/// The custom codings (settings hub → Custom codings): a coding typed in the text editor is stored,
/// the list's export shares the stored codings as a file and its import reads that file back, the
/// licence check refuses a fourth coding without the pro licence, and the editor saves its edits.
/// The list page runs in a window whose alerts answer "Yes" (and are recorded).
/// </summary>
[Collection("Shared settings store")]
public class CustomCodingsTests
{
    private static CustomizableCodingTemplate Coding(string name) =>
        new() { Key = name, SecondArg = "714;22 0600;2E 0600" };

    private static void EmptyStore()
    {
        AppEnvironment.Ensure();
        File.Delete(CustomizableCodingTemplate.StorePath);
    }

    private static async Task Until(Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++)
            await Task.Delay(50);
        Assert.True(done());
    }

    private static SettingsCustomCodingsListPage OpenList(List<string> alerts)
    {
        var page = new SettingsCustomCodingsListPage();
        var context = new MauiContext(new AnsweringYes(alerts));
        new Window(page).Handler = new WindowStandIn(context);
        page.Handler = new PageStandIn(context);
        typeof(SettingsCustomCodingsListPage).GetMethod("OnNavigatedTo", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(page, [null]);
        return page;
    }

    [Fact]
    public async Task A_coding_typed_in_the_text_editor_is_stored_when_the_hub_saves()
    {
        EmptyStore();
        var editor = new TextInputPage(new CustomizableCodingTemplate());
        var text = editor.FindByName<Editor>("entryText");

        text.Text = "{\"SecondArg\":\"714\"}";
        editor.FindByName<Button>("btnOK").SendClicked();
        Assert.True(editor.FindByName<Label>("lblError").IsVisible);
        Assert.False(editor.Result.IsCompleted);

        text.Text = "{\"Key\":\"Needle sweep\",\"SecondArg\":\"714;22 0600;2E 0600\"}";
        editor.FindByName<Button>("btnOK").SendClicked();
        Assert.True(await editor.Result);
        await SpecialCommands.SpecialRequest(SpecialCommands.EditCustomResponse, EditResponse.Save);

        var stored = Assert.Single(await CustomizableCodingTemplate.Load());
        Assert.Equal(("Needle sweep", "714;22 0600;2E 0600"), (stored.Key, stored.SecondArg));
    }

    [Fact]
    public void Each_coding_cloned_from_the_add_actions_prototype_gets_its_own_guid()
    {
        var prototype = new CustomizableCodingTemplate();
        var first = (CustomizableCodingTemplate)prototype.Clone();
        var second = (CustomizableCodingTemplate)prototype.Clone();
        Assert.Equal(3, new[] { prototype.Guid, first.Guid, second.Guid }.Distinct().Count());
    }

    [Fact]
    public async Task The_list_exports_the_stored_codings_to_a_shared_file_and_imports_them_back()
    {
        EmptyStore();
        CustomizableCodingTemplate.UpdateCollection(Coding("Needle sweep"));
        CustomizableCodingTemplate.UpdateCollection(Coding("Lap timer"));
        var file = Path.Combine(FileSystem.CacheDirectory, generics.TemporalFileName);
        File.Delete(file);
        var page = OpenList([]);

        page.FindByName<Button>("btnExportAsFile").SendClicked();
        await Until(() => File.Exists(file) && File.ReadAllLines(file).Length == 2);
        Assert.Contains("\"Key\":\"Lap timer\"", File.ReadAllText(file));

        EmptyStore();
        Environment.SetEnvironmentVariable("HEADLESS_PICK_FILE", file);
        try
        {
            page.FindByName<Button>("btnImportFromFile").SendClicked();
            await Until(() => CustomizableCodingTemplate.Load().Result.Count == 2);
        }
        finally
        {
            Environment.SetEnvironmentVariable("HEADLESS_PICK_FILE", null);
        }
        Assert.Contains(Coding("Lap timer"), page.Model.Source);
        Assert.All(await CustomizableCodingTemplate.Load(), c => Assert.False(c.Default));
    }

    [Fact]
    public async Task Without_the_pro_licence_a_fourth_coding_is_refused()
    {
        EmptyStore();
        Assert.False(SharedSettings.Instance.ProFeaturesUnlocked);
        foreach (var name in new[] { "One", "Two", "Three" })
            CustomizableCodingTemplate.UpdateCollection(Coding(name));
        var alerts = new List<string>();
        var page = OpenList(alerts);

        page.FindByName<CollectionView>("cv").SelectedItem = page.Model.Source[0];

        await Until(() => alerts.Count == 1);
        Assert.StartsWith(Localization.GetTranslation("Warning") + ": More than three custom codings", alerts[0]);
    }

    [Fact]
    public void The_editor_opened_on_a_coding_saves_its_edits_when_left()
    {
        EmptyStore();
        var coding = Coding("Needle sweep");
        CustomizableCodingTemplate.UpdateCollection(coding);
        var editor = new CustomCodingEditor();

        editor.ApplyQueryAttributes(new Dictionary<string, object> { ["guid"] = coding.Guid });
        editor.FindByName<Button>("btnAddTranslation").SendClicked();
        typeof(CustomCodingEditor).GetMethod("OnNavigatedFrom", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(editor, [null]);

        Assert.Single(CustomizableCodingTemplate.Load().Result.Single().Template.Translations);
    }

    [Fact]
    public void Both_translations_of_a_stored_coding_are_deleted_one_after_the_other_in_the_editor()
    {
        EmptyStore();
        var coding = Coding("Needle sweep");
        coding.Template.Translations.Add(new CarScannerMaui.OBD2.PIDS.TranslationItem(0, "00", "Off"));
        coding.Template.Translations.Add(new CarScannerMaui.OBD2.PIDS.TranslationItem(1, "01", "On"));
        CustomizableCodingTemplate.UpdateCollection(coding);
        var editor = new CustomCodingEditor();
        editor.ApplyQueryAttributes(new Dictionary<string, object> { ["guid"] = coding.Guid });
        var translations = editor.Coding.Template.Translations;

        foreach (var translation in translations.ToList())
        {
            editor.FindByName<CollectionView>("lvTranslations").SelectedItem = translation;
            editor.FindByName<Button>("btnDelTranslation").SendClicked();
        }

        Assert.Empty(translations);
    }

    [Fact]
    public void Deleting_an_option_translation_removes_only_the_selected_one()
    {
        AppEnvironment.Ensure();
        var option = new MQBAdaptationOption();
        option.Options.Add(new CarScannerMaui.OBD2.PIDS.TranslationItem(0, "00", "Off"));
        option.Options.Add(new CarScannerMaui.OBD2.PIDS.TranslationItem(1, "01", "On"));
        var editor = new CustomCodingEditor();

        editor.FindByName<CollectionView>("lvOptions").SelectedItem = option;
        editor.FindByName<CollectionView>("lvOptionTranslations").SelectedItem = option.Options[0];
        editor.FindByName<Button>("btnDelOptionTranslation").SendClicked();

        Assert.Equal("On", Assert.Single(option.Options).Translation);
    }

    private sealed class WindowStandIn : ElementHandler<IElement, object>
    {
        public WindowStandIn(IMauiContext context) : base(new PropertyMapper<IElement, WindowStandIn>(), new CommandMapper<IElement, WindowStandIn>()) => SetMauiContext(context);
        protected override object CreatePlatformElement() => new();
    }

    private sealed class PageStandIn : ViewHandler<IView, object>
    {
        public PageStandIn(IMauiContext context) : base(new PropertyMapper<IView, PageStandIn>(), new CommandMapper<IView, PageStandIn>()) => SetMauiContext(context);
        protected override object CreatePlatformView() => new();
    }

    /// <summary>The window's alert service (MAUI's AlertManager takes it by key): records each alert and answers "Yes".</summary>
    private sealed class AnsweringYes(List<string> alerts) : IKeyedServiceProvider
    {
        public object? GetService(Type serviceType) => null;
        public object? GetKeyedService(Type serviceType, object? serviceKey) =>
            serviceKey as string == "Microsoft.Maui.Controls.DisplayAlert" && serviceType == typeof(Func<Page, AlertArguments, Task<bool>>)
                ? new Func<Page, AlertArguments, Task<bool>>((_, a) => { lock (alerts) alerts.Add($"{a.Title}: {a.Message}"); return Task.FromResult(true); }) : null;
        public object GetRequiredKeyedService(Type serviceType, object? serviceKey) => GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException();
    }
}
