/*
 * Turns one dashboard item and its list of live data chart models into bindable state for a view.
 * Adding models to LiveDataModels subscribes this object to each model's DataSourceModel, and
 * their PropertyChanged events are translated into its own notifications. Aggregated values are
 * recomputed on every read: the latest and actual min/max values come from the last model, and
 * axis ranges and aggregates come from the minimum or maximum across all models. A new latest
 * value also drives the warning colour state and threshold sounds, each held in a small state
 * field so that colour notifications and sounds fire only on transitions. Dispose detaches every
 * handler and empties the list.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Controls.FastChart;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.ViewModels;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace CarScannerMaui.Dashboard.ViewModels
{
    /// <summary>
    /// ViewModel for dashboard item
    /// </summary>
    public partial class DashboardItemViewModel: INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Fixed at construction; the single-argument constructor uses UiForMobileUI.
        /// </summary>
        private readonly DashboardItemViewModelMode _mode;

        public DashboardItemViewModelMode Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _mode; }
        }

        private readonly Models.DashboardItem _item;

        public bool IsCarPlayMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return Mode == DashboardItemViewModelMode.UiForCarPlay;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Event args for frequently raised notifications are created once and reused, so relaying
        /// a data source change does not allocate new arguments.
        /// </summary>
        public static PropertyChangedEventArgs PCEA_MainYAxisMaximum = new(nameof(MainYAxisMaximum));
        public static PropertyChangedEventArgs PCEA_SecondaryYAxisMaximum = new(nameof(SecondaryYAxisMaximum));
        public static PropertyChangedEventArgs PCEA_MainYAxisMinimum = new(nameof(MainYAxisMinimum));
        public static PropertyChangedEventArgs PCEA_SecondaryYAxisMinimum = new(nameof(SecondaryYAxisMinimum));
        public static PropertyChangedEventArgs PCEA_LastChangedFloatValue = new(nameof(LastChangedFloatValue));
        public static PropertyChangedEventArgs PCEA_ActualMinFloatValue = new(nameof(ActualMinFloatValue));
        public static PropertyChangedEventArgs PCEA_ActualMaxFloatValue = new(nameof(ActualMaxFloatValue));
        public static PropertyChangedEventArgs PCEA_AvgText = new(nameof(AvgText));
        public static PropertyChangedEventArgs PCEA_MinText = new(nameof(MinText));
        public static PropertyChangedEventArgs PCEA_MaxText = new(nameof(MaxText));
        public static PropertyChangedEventArgs PCEA_MainYAxisUnits = new(nameof(MainYAxisUnits));
        public static PropertyChangedEventArgs PCEA_SecondaryUnits = new(nameof(SecondaryUnits));
        public static PropertyChangedEventArgs PCEA_AgregateMaximum = new(nameof(AgregateMaximum));
        public static PropertyChangedEventArgs PCEA_AgregateMinimum = new(nameof(AgregateMinimum));
        public static PropertyChangedEventArgs PCEA_ChartLines = new(nameof(ChartLines));
        public static PropertyChangedEventArgs PCEA_EffectiveBackgroundColor = new(nameof(EffectiveBackgroundColor));

        #region soundState, noSoundStart, soundStartHigh, soundStartLow
        /// <summary>
        /// Band the last sound was played for: below SoundStartLow, above SoundStartHigh, or
        /// between them inclusive.
        /// </summary>
        enum SoundStates
        {
            Normal,
            High,
            Low
        }
        /// <summary>
        /// Starts as Normal, so a first value inside the thresholds plays nothing.
        /// </summary>
        SoundStates _soundState = SoundStates.Normal;
        #endregion

        #region WarningStates
        /// <summary>
        /// Band the value colour was last notified for; High wins over Low when both conditions
        /// hold.
        /// </summary>
        enum ValueColorState
        {
            Default, Low, High
        }
        private ValueColorState _valueColorCurrentState = ValueColorState.Default;

        #endregion

        /// <summary>
        /// Every model added here has its DataSourceModel subscribed by
        /// LiveDataModels_CollectionChanged, and removing a model detaches it, so the collection
        /// itself is the owner of those subscriptions.
        /// </summary>
        public ObservableCollection<LiveDataChartModelV2> LiveDataModels { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; } = [];

        #region AggregateValue

        double _aggregateFloatValue = 0;
        #endregion

        /// <summary>
        /// Hooks the collection handler before any model is added, so every later addition is
        /// subscribed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DashboardItemViewModel(Models.DashboardItem item)
        {
            _mode = DashboardItemViewModelMode.UiForMobileUI;
            _item = item;
            LiveDataModels.CollectionChanged += LiveDataModels_CollectionChanged;
        }

        /// <summary>
        /// Same as the other constructor, with an explicit mode that IsCarPlayMode and bindings
        /// read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DashboardItemViewModel(Models.DashboardItem item, DashboardItemViewModelMode mode)
        {
            _mode = mode;
            _item = item;
            LiveDataModels.CollectionChanged += LiveDataModels_CollectionChanged;
        }

        /// <summary>
        /// Event handler for LiveData models list changes
        /// Subscribes to collection changes and manages PropertyChanged subscriptions
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LiveDataModels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Unsubscribe from old items
            if (e.OldItems != null)
            {
                // Models with a null DataSourceModel were never subscribed, so they are skipped
                // here.
                foreach (LiveDataChartModelV2 oldModel in e.OldItems)
                {
                    if (oldModel?.DataSourceModel != null)
                        oldModel.DataSourceModel.PropertyChanged -= DataSourceModel_PropertyChanged;
                }
            }
            // Notify that First / Last / Count derived properties may have changed
            NotifyLiveDataModelsChanged();

            // Subscribe to new items
            if (e.NewItems != null)
            {
                foreach (LiveDataChartModelV2 newModel in e.NewItems)
                {
                    if (newModel?.DataSourceModel != null)
                        newModel.DataSourceModel.PropertyChanged += DataSourceModel_PropertyChanged;
                }
            }

			// force re-raises ValueColor even when the state is unchanged, so the colour reflects
			// the current last model. Axis values are re-raised only while models remain.
			UpdateValueColor(true);
			UpdateChartLines();
			// Enumerable.Min and Max throw on an empty sequence of doubles, so once the last model
			// is removed the axis getters would throw if they were read.
			if(LiveDataModels.Count>0)
			{
				NotifyChartSeriesRelatedPropertiesChanged();
			}
		}

        /// <summary>
        /// Handles LiveDataModel.DataSourceModel property changed
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataSourceModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Maps each source property name to the matching property of this object; unlisted
            // names are ignored. For LastChangedFloatValue it also raises Value, recomputes the
            // colour state and calls PlaySound. The value passed is read through this object's
            // getter, so it is always the last model's value, whichever source raised the event.
            switch (e.PropertyName)
            {
                // Text values
                case nameof(DashboardItemDataSource.AvgText): OnPropertyChanged(PCEA_AvgText); break;
                case nameof(DashboardItemDataSource.MinText): OnPropertyChanged(PCEA_MinText); break;
                case nameof(DashboardItemDataSource.MaxText): OnPropertyChanged(PCEA_MaxText); break;
                case nameof(DashboardItemDataSource.MainYAxisUnits): OnPropertyChanged(PCEA_MainYAxisUnits); break;
                case nameof(DashboardItemDataSource.SecondaryYAxisUnits): OnPropertyChanged(PCEA_SecondaryUnits); break;
                // Float values
                case nameof(DashboardItemDataSource.LastChangedFloatValue): OnPropertyChanged(PCEA_LastChangedFloatValue); OnPropertyChanged(nameof(Value)); UpdateValueColor(false); PlaySound(LastChangedFloatValue); break;
                // The actual min and max getters also read the last model, so a change on another
                // model raises a notification whose value does not change.
                case nameof(DashboardItemDataSource.ActualMaxFloatValue): OnPropertyChanged(PCEA_ActualMaxFloatValue); break;
                case nameof(DashboardItemDataSource.ActualMinFloatValue): OnPropertyChanged(PCEA_ActualMinFloatValue); break;
                case nameof(DashboardItemDataSource.AgregateMaximum): OnPropertyChanged(PCEA_AgregateMaximum); break;
                case nameof(DashboardItemDataSource.AgregateMinimum): OnPropertyChanged(PCEA_AgregateMinimum); break;

                // Y-axis properties
                case nameof(DashboardItemDataSource.MainYAxisMinimum): OnPropertyChanged(PCEA_MainYAxisMinimum); break;
                case nameof(DashboardItemDataSource.MainYAxisMaximum): OnPropertyChanged(PCEA_MainYAxisMaximum); break;
                case nameof(DashboardItemDataSource.SecondaryYAxisMinimum): OnPropertyChanged(PCEA_SecondaryYAxisMinimum); break;
                case nameof(DashboardItemDataSource.SecondaryYAxisMaximum): OnPropertyChanged(PCEA_SecondaryYAxisMaximum); break;
            }
        }

        /// <summary>
        /// Plays warning sound based on value thresholds
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlaySound(double floatValue)
        {
            // With both sound flags off, _soundState is not updated either, so after re-enabling
            // the first value is compared against the old band.
            if (!PlaySoundLow && !PlaySoundHigh)
                return;

            bool sameState = false;

            // Checks whether the value is still in the band of the last transition. With
            // SoundStartLow 10 and SoundStartHigh 90, a state of High and a value of 97 give
            // sameState true, so nothing replays; a value of 50 makes it false. A NaN value fails
            // every comparison here and below, so it plays nothing and leaves the state unchanged.
            switch (_soundState)
            {
                case SoundStates.Low: sameState = floatValue < this.SoundStartLow; break;
                case SoundStates.High: sameState = floatValue > this.SoundStartHigh; break;
                case SoundStates.Normal: sameState = floatValue >= this.SoundStartLow && floatValue <= this.SoundStartHigh; break;
            }

            if (sameState)
                return;

            // A sound plays only on entering a band, and only if that side's flag is on and it has
            // a sound name. The state below still changes when nothing plays.
            if (floatValue > SoundStartHigh && PlaySoundHigh && !string.IsNullOrEmpty(SoundNameHigh))
            {
                TextToSpeechSupport.PlaySound(SoundNameHigh);
            }

            if (floatValue < SoundStartLow && PlaySoundLow && !string.IsNullOrEmpty(SoundNameLow))
            {
                TextToSpeechSupport.PlaySound(SoundNameLow);
            }

            // The three band checks do not overlap for ordinary numbers, so exactly one assignment
            // applies. Example: state Normal, value 5 with SoundStartLow 10 plays SoundNameLow,
            // then sets Low.
            if (floatValue >= this.SoundStartLow && floatValue <= this.SoundStartHigh)
                _soundState = SoundStates.Normal;

            if (floatValue < SoundStartLow)
                _soundState = SoundStates.Low;

            if (floatValue > SoundStartHigh)
                _soundState = SoundStates.High;
        }

        /// <summary>
        /// Notifies that chart series properties have changed
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyChartSeriesRelatedPropertiesChanged()
        {
            // Re-raises every property derived from the set of models' axes and colours, so
            // bindings re-read them after models are added or removed.
            OnPropertyChanged(nameof(ChartColorPallete));
            OnPropertyChanged(nameof(MainYAxisMinimum));
            OnPropertyChanged(nameof(MainYAxisMaximum));
            OnPropertyChanged(nameof(SecondaryYAxisMinimum));
            OnPropertyChanged(nameof(SecondaryYAxisMaximum));
            OnPropertyChanged(nameof(IsSecondaryYAxisVisible));
            OnPropertyChanged(nameof(SecondaryUnits));
        }
        /// <summary>
        /// Subscribes to LiveDataModel collection
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribeToLiveDataModels(ObservableCollection<LiveDataChartModelV2> liveDataModels)
        {
            // Assumes each model has a non-null DataSourceModel; the collection handler checks
            // this, but this loop does not.
            if(liveDataModels != null)
            {
                foreach(LiveDataChartModelV2 model in liveDataModels)
                {
                    model.DataSourceModel.PropertyChanged += DataSourceModel_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Unsubscribes from LiveDataModel collection
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnsubscribeFromDataSources(ObservableCollection<LiveDataChartModelV2> liveDataModels)
        {
            // Used by Dispose, because Clear raises a Reset event that carries no OldItems, so the
            // collection handler cannot detach these handlers itself.
            if (liveDataModels != null)
            {
                foreach (LiveDataChartModelV2 model in liveDataModels)
                {
                    model.DataSourceModel.PropertyChanged -= DataSourceModel_PropertyChanged;
                }
            }
        }


        [JsonIgnore]
        public LiveDataChartModelV2 FirstLiveDataModel
        {
            // Null when no models are present.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels?.FirstOrDefault();
        }



        [JsonIgnore]
        public double LastChangedFloatValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads a snapshot list and returns 0 when there are no models; otherwise the last
                // model in collection order is the source.
                List<LiveDataChartModelV2> models = LiveDataModels.ToList();
                if (models.Count > 0)
                    return models[models.Count - 1].DataSourceModel.LastChangedFloatValue;
                else
                    return 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes the value to every model's source. Each source that raises a change for
                // it can re-enter DataSourceModel_PropertyChanged, once per model.
                LiveDataModels.ToList().ForEach(x => x.DataSourceModel.LastChangedFloatValue = value);
            }
        }

        [JsonIgnore]
        public double ActualMaxFloatValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns 0 with no models, otherwise the value from the last model.
                List<LiveDataChartModelV2> models = LiveDataModels.ToList();
                if (models.Count > 0)
                    return models[LiveDataModels.Count - 1].DataSourceModel.ActualMaxFloatValue;
                else
                    return 0;
            }
        }

        [JsonIgnore]
        public double ActualMinFloatValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<LiveDataChartModelV2> models = LiveDataModels.ToList();
                if (models.Count > 0)
                    return models[LiveDataModels.Count - 1].DataSourceModel.ActualMinFloatValue;
                else
                    return 0;
            }
        }

        [JsonIgnore]
        public double AgregateMaximum
        {
            // Highest AgregateMaximum over all models; with no models Max throws
            // InvalidOperationException.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.ToList().Max(x => x.DataSourceModel.AgregateMaximum);
        }

        [JsonIgnore]
        public double AgregateMinimum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.ToList().Min(x => x.DataSourceModel.AgregateMinimum);
        }

        /// <summary>
        /// One brush per model, in collection order; UpdateChartLines relies on this index matching
        /// the model index.
        /// </summary>
        [JsonIgnore]
        public Brush[] ChartColorPallete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get =>
                LiveDataModels.Select(x => x.ChartColor).ToArray();
        }

        /// <summary>
        /// Lowest minimum over all models, so the main axis spans every series. Example: minimums 0
        /// and -40 give -40. Throws when the collection is empty.
        /// </summary>
        [JsonIgnore]
        public double MainYAxisMinimum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.Select(x => x.DataSourceModel.MainYAxisMinimum).Min();
        }

        [JsonIgnore]
        public double MainYAxisMaximum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.Select(x => x.DataSourceModel.MainYAxisMaximum).Max();
        }

        [JsonIgnore]
        public double SecondaryYAxisMinimum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.Select(x => x.DataSourceModel.SecondaryYAxisMinimum).Min();
        }

        [JsonIgnore]
        public double SecondaryYAxisMaximum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.Select(x => x.DataSourceModel.SecondaryYAxisMaximum).Max();
        }

        [JsonIgnore]
        public bool IsSecondaryYAxisVisible
        {
            // True only when all models share exactly one distinct units value. Units "V" and "V"
            // give true; "V" and "A" give false; no models give a count of 0 and so false.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.Select(x => x.DataSourceModel.SecondaryYAxisUnits).Distinct().Count() == 1;//All datasources have same secondary Y axis units
        }


        [JsonIgnore]
        public string SecondaryUnits
        {
            // Matches IsSecondaryYAxisVisible: one shared units value is shown as is, and mixed
            // units or an empty collection give "...".
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.GroupBy(x => x.DataSourceModel.SecondaryYAxisUnits).Count() == 1 ? LiveDataModels.First().DataSourceModel.SecondaryYAxisUnits : "...";//All datasources have same secondary Y axis units
        }


        /// <summary>
        /// force is true after collection changes, so the colour is re-raised for the new last
        /// model even when the band did not change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateValueColor(bool force)
        {
            // With both colour flags off, nothing is raised and _valueColorCurrentState is left as
            // it was, even when force is true.
            if (!LowWarningValueChangeColor && !HighWarningValueChangeColor)
                return;
            // The High check runs last, so it overrides Low. Example: LowWarningValueStart 20 and
            // HighWarningValueStart 80 with a value of 85 give High; 10 gives Low; 50 gives
            // Default.
            ValueColorState newState = ValueColorState.Default;
            if (LowWarningValueChangeColor && LastChangedFloatValue < LowWarningValueStart)
                newState = ValueColorState.Low;
            if (HighWarningValueChangeColor && LastChangedFloatValue > HighWarningValueStart)
                newState = ValueColorState.High;
            // Without force, repeated values inside one band raise nothing, so bindings update
            // only on band transitions.
            if (newState == _valueColorCurrentState && !force)
                return;
            _valueColorCurrentState = newState;
            OnPropertyChanged(nameof(ValueColor));
            // The background colour depends on the same state, so it is raised together with
            // ValueColor.
            OnPropertyChanged(nameof(EffectiveBackgroundColor));
        }

        #region Gauge
        /// <summary>
        /// True if any of the three gauge range flags is on.
        /// </summary>
        [JsonIgnore]
        public bool GaugeAnyRangeEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GaugeBlueRangeVisible || GaugeGreenRangeVisible || GaugeRedRangeVisible;
        }
        #endregion


        #region Is selected / ChartLines

        private bool _isSelected;

        [JsonIgnore]
        public bool IsSelected
        {
            // Set-only in this code: the value is stored without any notification.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isSelected = value;
            }
        }


        /// <summary>
        /// Readonly, so bindings keep one instance for the object's lifetime and are refreshed by
        /// rebuilding its contents.
        /// </summary>
        readonly SmartCollection<ChartLineSource> _chartLines = [];

        [JsonIgnore]
        public SmartCollection<ChartLineSource> ChartLines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _chartLines;
            }
        }

        /// <summary>
        /// Rebuilds one main-axis line per model, over the model's Values. The colour is taken from
        /// the palette brush when it is a SolidColorBrush, otherwise from the model's ItemColor.
        /// Indexing ChartColorPallete rebuilds the array for each model, and the index stays valid
        /// because both enumerate LiveDataModels in the same order. With no models the chain just
        /// clears and resets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateChartLines()
        {
            ChartLines.Clear()
                 .AddRange(LiveDataModels.Select((x, idx) => new ChartLineSource
                 {
                     Items = x.Values,
                     LineColor = (ChartColorPallete[idx] as SolidColorBrush)?.Color ?? x.ItemColor,
                     YAxis = ChartLineSource.YAxisType.Main,
                 }))
                 .NotifyReset();
        }
        #endregion
        /// <summary>
        /// Set-only here; storing the value raises the cached MainYAxisUnits notification.
        /// </summary>
        string _MainYAxisUnits;
        public string MainYAxisUnits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _MainYAxisUnits = value;
                OnPropertyChanged(PCEA_MainYAxisUnits);
            }
        }
        
        /// <summary>
        /// The setter raises the SecondaryUnits notification, so bindings re-read SecondaryUnits,
        /// which is computed from the models and not from this field.
        /// </summary>
        string _AdditionalYAxisUnits;

        public string AdditionalYAxisUnits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _AdditionalYAxisUnits = value;
                OnPropertyChanged(PCEA_SecondaryUnits);
            }
        }

        #region Add-Remove/Select
        /// <summary>
        /// Sets PositionX and PositionY together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveTo(double x, double y)
        {
            PositionX = x;
            PositionY = y;
        }

        /// <summary>
        /// Sets both desired dimensions; the two methods below set only one dimension each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResizeTo(double width, double height)
        {
            DesiredWidth = width;
            DesiredHeight = height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResizeWidth(double width) => DesiredWidth = width;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResizeHeight(double height) => DesiredHeight = height;
        #endregion

        /// <summary>
        /// Read straight from the wrapped item on every access, with no change notification from
        /// this class.
        /// </summary>
        public bool FontAutoScalingDashboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _item.FontAutoScalingDashboard;
        }

        /// <summary>
        /// Together with HasMultipleModels these split the view into single and multi-series
        /// layouts; both are false with no models.
        /// </summary>
        public bool HasOnlyOneModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.Count == 1;
        }

        public bool HasMultipleModels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LiveDataModels.Count > 1;
        }


        public bool ShowSingleChartValueNotCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => HasOnlyOneModel && ValueVisible && !ChartValuePositionCenter;
        }

        /// <summary>
        /// The multi-model value placements always return false, so a value is placed only in
        /// single-model layouts.
        /// </summary>
        public bool ShowMultiChartValueNotCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        public bool ShowSingleChartValueCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => HasOnlyOneModel && ValueVisible && ChartValuePositionCenter;
        }

        public bool ShowMultiChartValueCenter { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }

        /// <summary>
        /// Raised on every collection change, because each of these depends on the count or the
        /// first element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyLiveDataModelsChanged()
        {
            OnPropertyChanged(nameof(LiveDataModels));
            OnPropertyChanged(nameof(FirstLiveDataModel));
            OnPropertyChanged(nameof(HasOnlyOneModel));
            OnPropertyChanged(nameof(HasMultipleModels));
            OnPropertyChanged(nameof(ValueCenterAnotherPosition));
            OnPropertyChanged(nameof(ValueCenterAnotherPositionReverted));
            OnPropertyChanged(nameof(ValueNotCenterAnotherPosition));
            OnPropertyChanged(nameof(ValueNotCenterAnotherPositionReverted));
        }

        #region Title
        /// <summary>
        /// With a null item the comparisons are false, so every position-specific title flag is
        /// false.
        /// </summary>
        public bool IsTitleVisibleOnTop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _item?.DashboardItemTitlePosition == DashboardItemTitlePositions.Top && TitleVisible;
        }

        public bool IsTitleVisibleOnTopOrInside
        {
            // && binds tighter than ||, so this is true for Top or Inside while TitleVisible
            // holds.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _item?.DashboardItemTitlePosition == DashboardItemTitlePositions.Top && TitleVisible ||
                _item?.DashboardItemTitlePosition == DashboardItemTitlePositions.Inside && TitleVisible;
        }

        public bool IsTitleVisibleInside
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _item?.DashboardItemTitlePosition == DashboardItemTitlePositions.Inside && TitleVisible;
        }

        public bool IsTitleVisibleBottom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _item?.DashboardItemTitlePosition == DashboardItemTitlePositions.Bottom && TitleVisible;
        }

        public bool IsTitleVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => TitleVisible;
        }

        #endregion

        #region Units/Value
        public bool IsUnitsVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => UnitsVisible;
        }

        public bool IsValueVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ValueVisible;
        }


        /// <summary>
        /// Exposes the wrapped item passed to the constructor.
        /// </summary>
        public Models.DashboardItem Item { [MethodImpl(MethodImplOptions.NoInlining)] get => _item; }
        #endregion



        /// <summary>
        /// The collection handler is removed first, so the Clear below does not re-run the
        /// notification and rebuild logic.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Unsubscribe from LiveDataModels
            LiveDataModels.CollectionChanged -= LiveDataModels_CollectionChanged;
            // The source handlers are detached before Clear, because the Reset raised by Clear
            // carries no OldItems.
            UnsubscribeFromDataSources(LiveDataModels);
            LiveDataModels.Clear();
        }
    }
}
