using System.ComponentModel;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;

namespace CarScannerMaui.Common
{
    /// <summary>The rest of a coding value item: its key, colour and the texts the value lists show.</summary>
    public partial class ValueItemWithTranslation
    {
        private string? key;
        private Color messageColor = Colors.Transparent;

        /// <summary>What the value is (a row's caption).</summary>
        [JsonProperty("KY")]
        public string? Key
        {
            get => key;
            set
            {
                key = value;
                OnPropertyChanged(nameof(Key));
            }
        }

        /// <summary>Sets a value that is already display text: it is shown as is.</summary>
        [JsonIgnore]
        public string? ValueWithTranslate
        {
            set
            {
                _Value = value!;
                Title = value!;
                OnPropertyChanged(nameof(Value));
            }
        }

        [JsonIgnore]
        public Color MessageColor
        {
            get => messageColor;
            set
            {
                messageColor = value;
                OnPropertyChanged(nameof(MessageColor));
            }
        }

        /// <summary>The value as stored (decimal text for numbers).</summary>
        [JsonIgnore]
        public string ReadValue => _Value ?? "";

        /// <summary>The value's translation, or "" when it has none.</summary>
        [JsonIgnore]
        public string DisplayTranslation => _Title ?? "";

        /// <summary>The value as the lists show it (the search matches it as decimal text).</summary>
        [JsonIgnore]
        public string DisplayValue => ReadValue;

        /// <summary>The text the value stands for: its translation, or the value itself.</summary>
        [JsonIgnore]
        public string CustomStringValue => string.IsNullOrEmpty(_Title) ? ReadValue : _Title;

        /// <summary>The value's position in its list.</summary>
        [JsonProperty("IX")]
        public int StringIndex { get; set; }

        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    public static class IntegerConversions
    {
        /// <summary>"0x1A" or "1A" as a number; 0 when the text is no hex.</summary>
        public static long ConvertHexStringToInt(string text)
        {
            var hex = (text ?? "").Trim();
            var at = hex.IndexOf('x', StringComparison.OrdinalIgnoreCase);
            if (at >= 0)
                hex = hex[(at + 1)..];
            return long.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var value) ? value : 0;
        }
    }
}

namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>One translation of a coded value: the value (as text) and what it means.</summary>
    public class TranslationItem
    {
        public TranslationItem(int index, string translationValue, string translation)
        {
            Index = index;
            TranslationValue = translationValue;
            Translation = translation;
        }

        public int Index { get; set; }

        public string TranslationValue { get; set; }

        public string Translation { get; set; }
    }
}

namespace CarScannerMaui.Coding
{
    /// <summary>The values a value picker offers (its "item" JSON).</summary>
    public sealed class ValueSelectionItem
    {
        public string? Title { get; set; }

        public List<CarScannerMaui.Common.ValueItemWithTranslation> Values { get; set; } = [];
    }
}
