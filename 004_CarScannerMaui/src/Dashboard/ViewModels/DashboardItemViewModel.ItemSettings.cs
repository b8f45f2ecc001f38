using System.ComponentModel;
using System.Text.Json.Serialization;
using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.Dashboard.ViewModels
{
    /// <summary>
    /// The tile settings the view model hands on from its item, the value and background colours of the warning
    /// zones, and its change notification.
    /// </summary>
    public partial class DashboardItemViewModel
    {
        /// <summary>
        /// This raises the event on every call, without checking whether the value changed.
        /// </summary>
        public void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public void OnPropertyChanged(PropertyChangedEventArgs e) => PropertyChanged?.Invoke(this, e);

        [JsonIgnore] public Models.DashboardItem DashboardItem => _item;

        /// <summary>
        /// The four position and size setters write through to the item, and they notify even when
        /// the value is unchanged.
        /// </summary>
        public double PositionX { get => _item.PositionX; set { _item.PositionX = value; OnPropertyChanged(nameof(PositionX)); } }
        public double PositionY { get => _item.PositionY; set { _item.PositionY = value; OnPropertyChanged(nameof(PositionY)); } }
        public double DesiredWidth { get => _item.DesiredWidth; set { _item.DesiredWidth = value; OnPropertyChanged(nameof(DesiredWidth)); } }
        public double DesiredHeight { get => _item.DesiredHeight; set { _item.DesiredHeight = value; OnPropertyChanged(nameof(DesiredHeight)); } }

        public bool PlaySoundHigh => _item.PlaySoundHigh;
        public bool PlaySoundLow => _item.PlaySoundLow;
        public string SoundNameHigh => _item.SoundNameHigh;
        public string SoundNameLow => _item.SoundNameLow;
        /// <summary>The high sound's start (the item keeps it as SoundStart).</summary>
        public double SoundStartHigh => _item.SoundStart;
        /// <summary>
        /// The low sound has no such rename: it reads SoundStartLow.
        /// </summary>
        public double SoundStartLow => _item.SoundStartLow;

        public bool LowWarningValueChangeColor => _item.LowWarningValueChangeColor;
        public bool HighWarningValueChangeColor => _item.HighWarningValueChangeColor;
        public double LowWarningValueStart => _item.LowWarningValueStart;
        public double HighWarningValueStart => _item.HighWarningValueStart;

        /// <summary>The value's colour: the low or high warning colour while the value is in that zone.</summary>
        [JsonIgnore]
        public Color ValueColor => _valueColorCurrentState switch
        {
            ValueColorState.Low => _item.LowWarningValueColor,
            ValueColorState.High => _item.HighWarningValueColor,
            _ => _item.ValueNormalTextColor,
        };

        /// <summary>The tile's background: the low or high warning background while the value is in that zone.</summary>
        [JsonIgnore]
        public Color EffectiveBackgroundColor
        {
            // The high zone is tested first, so it wins when both apply. Both tests are strict:
            // with a high start of 100, a value of exactly 100 keeps the normal background.
            get
            {
                // This compares the raw value on every read, unlike ValueColor, which follows
                // _valueColorCurrentState.
                double value = LastChangedFloatValue;
                if (_item.HighWarningBackgroundChangeColor && value > _item.HighWarningBackgroundStart)
                    return _item.HighWarningBackgroundColor;
                if (_item.LowWarningBackgroundChangeColor && value < _item.LowWarningBackgroundStart)
                    return _item.LowWarningBackgroundColor;
                return _item.BackgroundColor;
            }
        }

        public bool GaugeBlueRangeVisible => _item.GaugeBlueRangeVisible;
        public bool GaugeGreenRangeVisible => _item.GaugeGreenRangeVisible;
        public bool GaugeRedRangeVisible => _item.GaugeRedRangeVisible;

        public int ChartLineWidth => _item.ChartLineWidth;
        public bool ChartValuePositionCenter => _item.ChartValuePositionCenter;

        public bool ValueVisible => _item.ShowValue;
        /// <summary>
        /// A null or empty title hides the title.
        /// </summary>
        public bool TitleVisible => !string.IsNullOrEmpty(_item.Title);
        /// <summary>
        /// Units are shown exactly when the value is shown.
        /// </summary>
        public bool UnitsVisible => ValueVisible;

        /// <summary>
        /// These four are complementary pairs for XAML. Note that both Reverted flags are true
        /// while the value is hidden.
        /// </summary>
        public bool ValueCenterAnotherPosition => ValueVisible && ChartValuePositionCenter;
        public bool ValueCenterAnotherPositionReverted => !ValueCenterAnotherPosition;
        public bool ValueNotCenterAnotherPosition => ValueVisible && !ChartValuePositionCenter;
        public bool ValueNotCenterAnotherPositionReverted => !ValueNotCenterAnotherPosition;

        /// <summary>
        /// "-" stands in when there is no first live data model.
        /// </summary>
        [JsonIgnore] public string AvgText => FirstLiveDataModel?.DataSourceModel.AvgText ?? "-";
        [JsonIgnore] public string MinText => FirstLiveDataModel?.DataSourceModel.MinText ?? "-";
        [JsonIgnore] public string MaxText => FirstLiveDataModel?.DataSourceModel.MaxText ?? "-";
    }

    /// <summary>Plays a tile's alarm sound through the platform's sound player.</summary>
    public static class TextToSpeechSupport
    {
        public static void PlaySound(string soundName)
        {
            // With no current application or no registered service, no sound plays and no error is
            // raised.
            var service = IPlatformApplication.Current?.Services.GetService(typeof(PlatformAdapters.IPlatformCommonService)) as PlatformAdapters.IPlatformCommonService;
            service?.PlaySound(soundName);
        }
    }
}
