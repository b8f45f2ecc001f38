using System.Reflection;
using CarScannerMaui.Coding;
using CarScannerMaui.Input;
using CarScannerMaui.Outputs;
using CarScannerMaui.Requisites;

namespace CarScannerMaui.Settings
{
    /// <summary>The settings hub's shared state for the custom codings pages.</summary>
    public sealed class SettingsHub
    {
        public static SettingsHub HubInternal { get; } = new();

        public static SettingsHub Instance => HubInternal;

        /// <summary>How long an edit waits before it is stored (the modal editor closes first).</summary>
        public TimeSpan CustomCodingsInterval { get; set; } = TimeSpan.FromMilliseconds(200);

        /// <summary>More than three custom codings need the pro licence.</summary>
        public CustomCodingsPermission CustomCodingsPermission { get; } = new();

        /// <summary>The sections custom codings can be tied to (none ship yet).</summary>
        public CodingSections CustomCodingsPossible { get; } = new() { Description = Localization.GetTranslation("custom_codings_available_mode") };

        /// <summary>
        /// The answer of a text editor opened on a copy of a stored coding: once the text editor has closed, an accepted copy
        /// is stored and opens in the custom coding editor (its options and translations).
        /// </summary>
        public async void CustomCoding_OnUserResponse(object? sender, bool accepted)
        {
            if (accepted)
            {
                await SpecialCommands.SpecialRequest(SpecialCommands.EditCustomResponse, CustomCodingsInterval);
                await SpecialCommands.SpecialRequest(SpecialCommands.EditCustomResponse, EditResponse.Save);
                if ((sender as TextInputPage)?.Model is CustomizableCodingTemplate coding)
                    await MainThread.InvokeOnMainThreadAsync(() => Navigation.SettingsRoutes.GoToAsync(nameof(SettingsPages.CustomCodingEditor),
                        new Dictionary<string, object> { ["guid"] = coding.Guid }));
            }
            else
                await SpecialCommands.SpecialRequest(SpecialCommands.EditCustomResponse, EditResponse.Discard);
        }
    }

    public sealed class CustomCodingsPermission
    {
        public bool PermissionGranted() => SharedSettings.Instance.ProFeaturesUnlocked;
    }

    /// <summary>A platform file picker registered with the DependencyService: the picked file's bytes.</summary>
    public interface IFilePicker
    {
        Task<byte[]?> OpenExternalFilePicker();
    }
}

namespace CarScannerMaui.Requisites
{
    public enum EditResponse { Save, Discard }

    public sealed partial class SpecialCommands
    {
        /// <summary>Stores (Save) or drops (Discard) the edits the text editors staged; an interval waits first.</summary>
        public static readonly SpecialCommands EditCustomResponse = new(nameof(EditCustomResponse));

        public static async Task SpecialRequest(SpecialCommands command, object? scope)
        {
            if (command == EditCustomResponse)
            {
                switch (scope)
                {
                    case TimeSpan wait:
                        await Task.Delay(wait).ConfigureAwait(false);
                        break;
                    case EditResponse.Save:
                        Entries.Commit();
                        break;
                    case EditResponse.Discard:
                        Entries.Discard();
                        break;
                }
            }
            else if (ShellPage.Instance is CommunicationMethods comm)
                await comm.CommMethod_ExecuteSpecialCommands([command], Eligibility.PositiveOBDresponseContainer).ConfigureAwait(false);
        }
    }

    /// <summary>A page opened through the shell's navigation.</summary>
    public sealed record NavigationIntent<TPage>(TPage Page) where TPage : Page;

    public sealed class ShellRequests
    {
        public async void NewIntentNavigationRequest<TPage>(NavigationIntent<TPage> intent) where TPage : Page =>
            await MainThread.InvokeOnMainThreadAsync(() => (App.GetCurrentPage()?.Navigation ?? Shell.Current!.Navigation).PushAsync(intent.Page));
    }

    public static class ShellPageExtensions
    {
        extension(Shell? shell)
        {
            public ShellRequests request => new();

            public Task RunOnMainThread(Action action) => MainThread.InvokeOnMainThreadAsync(action);
        }
    }
}

namespace CarScannerMaui.Input
{
    /// <summary>A model with a name (the text editor's title).</summary>
    public interface IKeyHolder
    {
        string Key { get; }
    }

    /// <summary>A model that tidies its values after they were typed.</summary>
    public interface IInputVerifier
    {
        void ValidateValues();
    }

    /// <summary>A model as one line of text (JSON), as the text editor, the export and the import use it.</summary>
    public static class TextInput
    {
        public static bool TryReadValueAsString(object model, out string line)
        {
            line = "";
            if (model is IKeyHolder { Key: null or "" })
                return false;
            line = Newtonsoft.Json.JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.None);
            return true;
        }

        /// <summary>Fills the model from a line; false (model left as parsed so far) when the line is no such model or names nothing.</summary>
        public static bool TryApplyValueFromString(object model, string line)
        {
            if (string.IsNullOrWhiteSpace(line) || !line.TrimStart().StartsWith('{'))
                return false;
            try
            {
                Newtonsoft.Json.JsonConvert.PopulateObject(line, model);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return false;
            }
            return model is not IKeyHolder holder || !string.IsNullOrWhiteSpace(holder.Key);
        }
    }

    /// <summary>Edits staged by the text editors until the hub stores them, and the custom codings' sections.</summary>
    public static class Entries
    {
        private static readonly List<(IKeyHolder Item, object? Replaces)> staged = [];

        public static CodingSections SectionsSource => Settings.SettingsHub.HubInternal.CustomCodingsPossible;

        /// <summary>Stages an edited model, to replace another (or to be added when replaces is null).</summary>
        public static void TemporalImport(IKeyHolder item, object? replaces)
        {
            lock (staged)
            {
                var at = staged.FindIndex(s => ReferenceEquals(s.Item, item));
                if (at >= 0)
                    staged[at] = (item, replaces ?? staged[at].Replaces);
                else
                    staged.Add((item, replaces));
            }
        }

        internal static void Commit()
        {
            lock (staged)
            {
                foreach (var (item, replaces) in staged)
                {
                    if (replaces is CustomizableCodingTemplate old && !ReferenceEquals(old, item) && !old.Equals(item))
                        CustomizableCodingTemplate.Remove(old);
                    if (item is CustomizableCodingTemplate coding)
                        CustomizableCodingTemplate.UpdateCollection(coding);
                }
                staged.Clear();
            }
        }

        internal static void Discard()
        {
            lock (staged)
                staged.Clear();
        }
    }

    /// <summary>Describes one part of a model's combined property (e.g. "s1" of SecondArg) for the help texts.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class EntryExtension(string containedProperty, int index, string helper) : Attribute
    {
        public string ContainedProperty { get; } = containedProperty;
        public int Index { get; } = index;
        public string Helper { get; } = helper;

        public sealed record Model(Type Type, EntryExtension Attribute);

        public static IEnumerable<Model> GetAllModelsCollection() =>
            from type in typeof(EntryExtension).Assembly.GetTypes()
            from attribute in type.GetCustomAttributes<EntryExtension>(false)
            select new Model(type, attribute);
    }
}

namespace CarScannerMaui.Outputs
{
    public enum ActionDestinations { Screen, Document }

    /// <summary>Where an action's row takes its items from.</summary>
    public enum Items { NoSources, FromSource }

    /// <summary>The headers an action registers (shown with its result).</summary>
    public sealed class ActionHeaders
    {
        public Dictionary<string, string?> Headers { get; } = [];

        public void RegisterHeader(string key, string? value = null) => Headers[key] = value;
    }

    /// <summary>What an action runs on its source items, and how it names its result.</summary>
    public sealed class SettingsActionHandler
    {
        private readonly Func<IList<object>, Task> run;

        public SettingsActionHandler(Func<IList<object>, Task> run, Action<ActionHeaders>? headers = null)
        {
            this.run = run;
            headers?.Invoke(Headers);
        }

        public SettingsActionHandler(Action<IList<object>> run, Action<ActionHeaders>? headers = null)
            : this(o => { run(o); return Task.CompletedTask; }, headers) { }

        public ActionHeaders Headers { get; } = new();

        public Task Run(IList<object> source) => run(source);
    }

    /// <summary>An entry of a settings list that runs an action on its source items.</summary>
    public sealed class SettingsAction : BindableObject
    {
        private string name = "";
        private string? description;

        public string Name { get => name; set { name = value; OnPropertyChanged(); } }

        public string? Description { get => description; set { description = value; OnPropertyChanged(); } }

        public ActionDestinations Dest { get; set; }

        public Type? SourceType { get; set; }

        public List<object> Source { get; set; } = [];

        public Items BindingContextAsItemSource { get; set; } = Items.FromSource;

        public SettingsActionHandler? Action { get; set; }

        public object CommandParameter => Source;

        public Task Execute(object? parameter) =>
            Action?.Run(parameter as IList<object> ?? Source) ?? Task.CompletedTask;

        public override string ToString() => Name;
    }

    public static class Toast
    {
        public static void SendToastRequest(string message) =>
            UserControls.ToastHelper.DisplayToast(message);
    }

    public static class Log
    {
        public const string DebugPrint_ItemAdded = "Item added: {0}";
    }

    public static class SDebug
    {
        public static void Print(string format, params object?[] args) => System.Diagnostics.Debug.WriteLine(string.Format(format, args));
    }

    public static class Consts
    {
        /// <summary>The largest file an import reads (4 MB).</summary>
        public const long BUFFER_DATA_MAX_SIZE = 4 * 1024 * 1024;
    }

    public static class Paths
    {
        /// <summary>The file the platform picker returns (null when none was picked).</summary>
        public static async Task<FileInfo?> FilePick(string extension)
        {
            var picked = await FilePicker.Default.PickAsync(new PickOptions { PickerTitle = "*." + extension }).ConfigureAwait(false);
            return picked == null ? null : new FileInfo(picked.FullPath);
        }
    }

    public static class generics
    {
        public const string TemporalFileName = "CustomCodings.txt";

        /// <summary>Writes the text to a file in the cache folder and hands it to the platform's share sheet.</summary>
        public static async Task SaveActionAsTemporalFile(string text)
        {
            var path = Path.Combine(FileSystem.CacheDirectory, TemporalFileName);
            Directory.CreateDirectory(FileSystem.CacheDirectory);
            await File.WriteAllTextAsync(path, text).ConfigureAwait(false);
            await Share.Default.RequestAsync(new ShareFileRequest(TemporalFileName, new ShareFile(path))).ConfigureAwait(false);
        }

        /// <summary>Shows the page modally; a text editor's answer (true when accepted) is awaited.</summary>
        public static async Task<bool> CreateModalPage(Page? parent, Page page, object? argument, bool animated)
        {
            await MainThread.InvokeOnMainThreadAsync(() => (parent ?? App.GetCurrentPage() ?? Shell.Current!).Navigation.PushModalAsync(page, animated));
            return page is TextInputPage editor ? await editor.Result.ConfigureAwait(false) : true;
        }

        public static Task Execute(SettingsAction action) => action.Execute(action.CommandParameter);

        public static IEnumerable<object> CodingsSource => CustomizableCodingTemplate.Load().Result;
    }

    public static class CustomCodingsExtensions
    {
        public static async Task<System.Collections.ObjectModel.ObservableCollection<T>> ToObservableCollection<T>(this Task<List<T>> task) =>
            new(await task.ConfigureAwait(false));

        /// <summary>The dialog's answer; the caller goes on where it awaited (the page's UI thread).</summary>
        public static async Task<T> OnUiThread<T>(this Task<T> task) => await task;

        public static bool EqualsTo(this object? a, object? b) =>
            a is string s && b is string t ? string.Equals(s, t, StringComparison.OrdinalIgnoreCase) : Equals(a, b);

        public static string Join(this IEnumerable<string> parts, string separator, bool skipEmpty = false) =>
            string.Join(separator, skipEmpty ? parts.Where(p => !string.IsNullOrEmpty(p)) : parts);

        public static bool IsNullOrEmpty<T>(this IEnumerable<T>? items) => items == null || !items.Any();

        public static bool AnyAndNotNull<T>(this IEnumerable<T>? items, bool skipNulls) =>
            items != null && (skipNulls ? items.Any(i => i != null) : items.Any());

        public static bool AnyContained<T>(this IEnumerable<T> items, T item, bool byReference, bool any) =>
            byReference ? items.Any(i => ReferenceEquals(i, item)) : items.Any(i => Equals(i, item));

        public static List<T> AsCollection<T>(this IEnumerable<object> items) => items.OfType<T>().ToList();

        public static int RemoveWhere<T>(this List<T> list, Predicate<T> match) => list.RemoveAll(match);

        /// <summary>A type whose instances are models (a class other than string).</summary>
        public static bool IsObjectModelType(this Type type) => type.IsClass && type != typeof(string);

        public static byte[] ReadAllBytes(this FileInfo file) => File.ReadAllBytes(file.FullName);

        /// <summary>The bytes as UTF-8 text (a byte-order mark dropped).</summary>
        public static string DefaultOrCombinedToString(this byte[] bytes) => new System.Text.UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<CollectionView, object> busy = new();

        /// <summary>Runs the task unless one is already running for this list; clears the selection after when asked.</summary>
        public static async void TaskWhenUnlocked(this CollectionView view, Func<Task<bool>> task, bool clearSelection)
        {
            if (busy.TryGetValue(view, out _))
                return;
            busy.Add(view, new object());
            try
            {
                if (await task() && clearSelection)
                    view.SelectedItem = null;
            }
            finally
            {
                busy.Remove(view);
            }
        }
    }
}
