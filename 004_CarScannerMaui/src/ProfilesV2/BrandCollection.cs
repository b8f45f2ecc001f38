/*
 * Holds a named, observable list of reader profiles: the base collection reports item changes, and
 * setting Name raises a property-change notice through the base class's OnPropertyChanged, so
 * bindings see both the items and the name update.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CarScannerMaui.ProfilesV2;

public class BrandCollection : ObservableCollection<OBDReaderProfileV2>, INotifyPropertyChanged
{
    private string _Name;

    public BrandCollection()
    {
    }

    public BrandCollection(IEnumerable<OBDReaderProfileV2> profiles) : base(profiles)
    {
    }

    public BrandCollection(List<OBDReaderProfileV2> profiles) : base(profiles)
    {
    }

    public BrandCollection(string name)
    {
        Name = name;
    }

    public BrandCollection(string name, IEnumerable<OBDReaderProfileV2> profiles) : base(profiles)
    {
        Name = name;
    }

    public BrandCollection(string name, List<OBDReaderProfileV2> profiles) : base(profiles)
    {
        Name = name;
    }

    public string Name 
    { 
        get => _Name;
        set
        {
            _Name = value;
            // Raised on every set, even when the new name equals the old one.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
        }
    }
}
