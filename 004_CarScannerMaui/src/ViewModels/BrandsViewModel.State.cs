using System.Collections.ObjectModel;
using System.ComponentModel;
using CarScannerMaui.ProfilesV2;

namespace CarScannerMaui.ViewModels
{
    /// <summary>The brand selector's state: the brands (the list the page shows), the picked model and its years, busy flag.</summary>
    public partial class BrandsViewModel
    {
        public BrandsViewModel() : this(new ProfileV2Model())
        {
        }

        /// <summary>The list the page shows: the brands.</summary>
        public ObservableCollection<string> Models => Brands;

        public string? ModelName
        {
            get => field;
            set
            {
                field = value;
                OnPropertyChanged(nameof(ModelName));
            }
        }

        public string? Model
        {
            get => field;
            set
            {
                field = value;
                OnPropertyChanged(nameof(Model));
            }
        }

        public ObservableCollection<int>? Years { get; private set; } = [];

        public bool IsBusy
        {
            get => field;
            set
            {
                field = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        public void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}

namespace CarScannerMaui.Activities
{
}

namespace CarScannerMaui.Serialization.Brands
{
    /// <summary>A model of a brand as the brand selector gets it: its id, display name and years.</summary>
    public sealed class ModelModel
    {
        public string? model { get; set; }
        public string displayname { get; set; } = "";
        public List<int> years { get; set; } = [];
        public List<string> modelyears { get; set; } = [];
    }

    /// <summary>The brand selector's navigation value: a model whose years are to be picked.</summary>
    public sealed class BrandSelectorParameters
    {
        public ModelModel? ModelModel { get; set; }
    }

    /// <summary>The brand selector's navigation value: the model name shown.</summary>
    public sealed class ModelSelectorParameters
    {
        public string? ModelName { get; set; }
    }
}
