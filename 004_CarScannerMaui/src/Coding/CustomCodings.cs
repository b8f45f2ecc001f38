global using AdaptationValueTypes = CarScannerMaui.ViewModel.OBD2.Coding.CodingItemInputValueType;
using System.Collections.ObjectModel;
using CarScannerMaui.Input;
using CarScannerMaui.OBD2.PIDS;
using Newtonsoft.Json;

namespace CarScannerMaui.ViewModel.OBD2.Coding
{
    /// <summary>How a coding option's value is entered (the editor's type picker, in this order).</summary>
    public enum CodingItemInputValueType { Select, SelectReadOnly, Double, Integer, Text }
}

namespace CarScannerMaui.Coding
{
    /// <summary>
    /// A coding the user defines: its name (Key), its arguments (SecondArg: the ECU header, the read
    /// request and the write request, ';'-separated) and its options with their translations.
    /// The user's codings are kept in AppData/custom_codings.json; two codings with the same name are one coding.
    /// </summary>
    [EntryExtension(nameof(SecondArg), 1, "ECU header, e.g. 7E0")]
    [EntryExtension(nameof(SecondArg), 2, "read request, e.g. 22 0600")]
    [EntryExtension(nameof(SecondArg), 3, "write request, e.g. 2E 0600")]
    public sealed class CustomizableCodingTemplate : ICloneable, IKeyHolder, IInputVerifier
    {
        private static readonly object Sync = new();

        public static string StorePath => Path.Combine(FileSystem.AppDataDirectory, "custom_codings.json");

        /// <summary>Raised when a coding is stored that the store did not hold yet.</summary>
        public static event Action<CustomizableCodingTemplate>? Added;

        public string Guid { get; set; } = System.Guid.NewGuid().ToString("N");

        public string Key { get; set; } = "";

        public string? SecondArg { get; set; }

        /// <summary>A template the app ships for a section (DefaultTemplateFor); the user's own codings are not default.</summary>
        public bool Default { get; set; }

        public string? DefaultTemplateFor { get; set; }

        public CodingTemplateDefinition Template { get; set; } = new();

        /// <summary>A copy as a coding of its own (a new Guid): the add action's prototype and an edited copy are cloned.</summary>
        public object Clone()
        {
            var copy = JsonConvert.DeserializeObject<CustomizableCodingTemplate>(JsonConvert.SerializeObject(this))!;
            copy.Guid = System.Guid.NewGuid().ToString("N");
            copy.ValidateValues();
            return copy;
        }

        /// <summary>Trims the name and the arguments and gives the coding an option group to edit.</summary>
        public void ValidateValues()
        {
            Key = (Key ?? "").Trim();
            SecondArg = SecondArg?.Trim();
            Template ??= new();
            Template.Groups ??= [];
            Template.Translations ??= [];
            if (Template.Groups.Count == 0)
                Template.Groups.Add(new CodingTemplateGroup());
        }

        /// <summary>Makes the coding a user's coding: not a shipped default, not tied to a section when asked.</summary>
        public void ResetToDefaultTemplateValues(bool detachFromSection)
        {
            Default = false;
            if (detachFromSection)
                DefaultTemplateFor = null;
            if (string.IsNullOrEmpty(Guid))
                Guid = System.Guid.NewGuid().ToString("N");
            ValidateValues();
        }

        public override bool Equals(object? obj) => obj is CustomizableCodingTemplate other && string.Equals(Key, other.Key, StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => (Key ?? "").ToUpperInvariant().GetHashCode();

        public override string ToString() => string.IsNullOrEmpty(SecondArg) ? Key : $"{Key} ({SecondArg})";

        /// <summary>The stored codings (the user's; withDefaults also the shipped ones, of which there are none yet).</summary>
        public static Task<List<CustomizableCodingTemplate>> Load(bool withDefaults = false) => Task.FromResult(ReadStore());

        /// <summary>Stores the coding, replacing the one with its name.</summary>
        public static void UpdateCollection(CustomizableCodingTemplate coding)
        {
            bool added;
            lock (Sync)
            {
                var all = ReadStore();
                var at = all.IndexOf(coding);
                added = at < 0;
                if (added) all.Add(coding); else all[at] = coding;
                WriteStore(all);
            }
            if (added)
                Added?.Invoke(coding);
        }

        public static void Remove(CustomizableCodingTemplate? coding)
        {
            if (coding == null)
                return;
            lock (Sync)
            {
                var all = ReadStore();
                if (all.Remove(coding))
                    WriteStore(all);
            }
        }

        public void Save() => UpdateCollection(this);

        private static List<CustomizableCodingTemplate> ReadStore()
        {
            lock (Sync)
            {
                if (!File.Exists(StorePath))
                    return [];
                var list = JsonConvert.DeserializeObject<List<CustomizableCodingTemplate>>(File.ReadAllText(StorePath)) ?? [];
                list.ForEach(c => c.ValidateValues());
                return list;
            }
        }

        private static void WriteStore(List<CustomizableCodingTemplate> all)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StorePath)!);
            File.WriteAllText(StorePath, JsonConvert.SerializeObject(all, Formatting.Indented));
        }
    }

    /// <summary>What the custom coding editor edits: option groups and the coding's translations.</summary>
    public sealed class CodingTemplateDefinition
    {
        public List<CodingTemplateGroup> Groups { get; set; } = [];

        public ObservableCollection<TranslationItem> Translations { get; set; } = [];
    }

    public sealed class CodingTemplateGroup
    {
        public string Name { get; set; } = "";

        public ObservableCollection<MQBAdaptationOption> Options { get; set; } = [];
    }

    /// <summary>One option of a coding: where it sits, how its value is entered and the values' translations.</summary>
    public sealed class MQBAdaptationOption
    {
        public string Name { get; set; } = "";

        public int Group { get; set; }

        public AdaptationValueTypes ValueType { get; set; }

        public ObservableCollection<TranslationItem> Options { get; set; } = [];

        public override string ToString() => Name;
    }

    /// <summary>A section of codings (a make or a unit): the templates in it and the text the help shows for it.</summary>
    public sealed class CodingSection : List<object>
    {
        public string Name { get; set; } = "";

        public string? DataToDisplayInDescription { get; set; }

        public bool ContainedIn(string? sectionName) => sectionName != null && string.Equals(Name, sectionName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The sections the custom codings can be tied to, with the help's heading.</summary>
    public sealed class CodingSections : List<CodingSection>
    {
        public string Description { get; set; } = "";
    }

    /// <summary>The custom codings list: the stored codings and the page's actions, each once.</summary>
    public sealed class CustomCodingsListViewModel
    {
        public CustomCodingsListViewModel()
        {
            Source.AddRange(CustomizableCodingTemplate.Load(true).Result);
            foreach (var coding in Source)
                UncommittedCollection.Add(coding);
            CustomizableCodingTemplate.Added += coding => MainThread.BeginInvokeOnMainThread(() => { Source.Add(coding); UncommittedCollection.Add(coding); });
        }

        public DistinctCollection<object> Source { get; } = new();

        /// <summary>The codings the list's long press acts on: those listed and those taken out of their section while they are edited.</summary>
        public ObservableCollection<object> UncommittedCollection { get; } = new();
    }

    /// <summary>An observable list that holds each item once (adding one already there does nothing).</summary>
    public sealed class DistinctCollection<T> : ObservableCollection<T>
    {
        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
                base.InsertItem(index, item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
                Add(item);
        }

        public void InsertRange(int index, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
                Insert(Math.Min(index++, Count), item);
        }

        public void RemoveRange(int index, int count)
        {
            for (int i = 0; i < count && index < Count; i++)
                RemoveAt(index);
        }
    }
}
