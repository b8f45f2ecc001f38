using CarScannerMaui.ProfilesV2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace CarScannerMaui.ViewModels
{
    public partial class BrandsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Only UpdateBrands ever changes this list after the constructor, and it refills it with
        /// the model's brands that match the filter.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> _Brands;
        private ProfileV2Model model;

        public System.Collections.ObjectModel.ObservableCollection<string> Brands
        {
            get => _Brands;
            private set
            {
                _Brands = value;
                OnPropertyChanged(nameof(Brands));
            }
                
        }

        /// <summary>
        /// The model's Brand changes are re-raised as SelectedBrand for the view.
        /// </summary>
        public BrandsViewModel(ProfileV2Model model)
        {
            Brands = new System.Collections.ObjectModel.ObservableCollection<string>();
            model.PropertyChanged += Model_PropertyChanged;
            this.model = model;
            LoadBrands();
        }

     
        private void LoadBrands()
        {
            var b = model.GetBrands();
            b.ForEach(Brands.Add);
        }

        private string _Filter;
        public string Filter
        {
            get=>_Filter;
            set
            {
                if (value == _Filter)
                    return;
                _Filter = value;
                WaitForFilterChanged();
            
            }
        }

        private object lock_obj = new object();

        /// <summary>
        /// Waits 100 ms, then filters only if Filter still holds the captured value. Typing "fo"
        /// quickly starts two waits, and only the wait for "fo" filters.
        /// </summary>
        private async void WaitForFilterChanged()
        {
            var filter = Filter;
            await Task.Delay(100);

            if (filter != Filter)
            {
                return;
            }

            UpdateBrands();
        }

        /// <summary>
        /// Shows every model brand whose lower-cased text contains the lower-cased filter. A null or empty
        /// filter matches every brand, so all brands are shown.
        /// </summary>
        private async void UpdateBrands()
        {
            var filtered = new List<string>();

            lock (lock_obj)
            {
                var l = model.GetBrands().Where(x => x.ToLower().Contains(Filter?.ToLower() ?? string.Empty)).ToList();

                if (l.Count > 0)
                {
                    foreach (var item in l)
                    {
                        filtered.Add(item);
                    }
                }
            }

            {
                // The update is dispatched to the UI thread because Brands is bound to the view.
                App.Current.Dispatcher.Dispatch(() =>
                {
                    lock (lock_obj)
                    {
                        Brands.Clear();
                        filtered.ForEach(Brands.Add);
                    }
                   
                });
            }

        }

        private void Model_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(ProfileV2Model.Brand))
            {
                OnPropertyChanged(nameof(SelectedBrand));
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public string SelectedBrand => model.Brand;
    }
}
