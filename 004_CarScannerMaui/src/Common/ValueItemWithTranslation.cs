using System;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace CarScannerMaui.Common
{
    /// <summary>
    /// Data structure for processing and storing an OBD datum and its subsets (translations and descriptions associated with that datum).
    /// </summary>
    public partial class ValueItemWithTranslation : INotifyPropertyChanged
    {
        private string _Value;

        [JsonProperty ("VL")]
        public string Value
        {
            get => _Value;
            set
            {
                _Value = value;
                // The translation whose TranslationValue is the value wins.
                var trans = Translations.Where(item => item.TranslationValue == _Value).Select(x => x.Translation).FirstOrDefault();
                if (trans != null)
                {
                    Title = trans;
                }
                else
                {
                    // Falls back to the "[DEFAULT]" entry. If none exists, Title is set to null.
                    Title = Translations.Where(item => item.TranslationValue == "[DEFAULT]").Select(x => x.Translation).FirstOrDefault();
                }
            }
        }
		
        private string _Title;
        [JsonProperty ("TTL")]
        public string Title
        {
            get => _Title;
            set
            {
                _Title = value;
                OnPropertyChanged(nameof(Title));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<OBD2.PIDS.TranslationItem> Translations { get; private set; }

        /// <summary>
        /// A simple constructor that only initializes the Translations collection.
        /// </summary>
        public ValueItemWithTranslation()
        {
            // Translations must be filled before Value is set, because the Value setter picks the
            // title from them.
            Translations = new ObservableCollection<OBD2.PIDS.TranslationItem>();
        }

        private string _Description;

        [JsonProperty ("DSC")]
        public string Description
        {
            get => _Description;
            set
            {
                _Description = value;
            }
        }
    }
}
