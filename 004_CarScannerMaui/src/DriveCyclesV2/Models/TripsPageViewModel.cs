/*
 * Holds the state behind a trips page for one car and one date range. Setting the range through
 * SetRangeAndRefresh starts UpdateFilter, which picks a day, week or month bucket from the span
 * length and runs TripRepository.GetAllAgg on a worker thread. It then merges the results into two
 * observable collections on the main thread and computes the totals. Next it raises one
 * PropertyChanged with an empty name so bindings re-read every property, and it pushes a chart
 * mode to ChartModeChanged subscribers. The unit, availability and currency properties are worked
 * out again on each read, and the availability ones query the repository each time.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CarScannerMaui.PageModels;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.ApplicationModel;
using MR.Gestures;

namespace CarScannerMaui.DriveCyclesV2.Models
{
	internal partial class TripsPageViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing delegate for PropertyChanged, so the class can raise the event itself, including
		/// the empty-name notification in RaiseUpdateProperties.
		/// </summary>
		PropertyChangedEventHandler? PropertyChanged_event;
		public event PropertyChangedEventHandler? PropertyChanged
		{
			add { PropertyChanged_event += value; }
			remove { PropertyChanged_event -= value; }
		}
	
		/// <summary>
		/// In day mode this holds raw trips; in week or month mode it holds aggregated buckets,
		/// while FilteredDayDriveCycles always holds raw trips. Both are updated in place rather
		/// than replaced.
		/// </summary>
		public SmartCollection<DriveCycleV2> FilteredRawDriveCycles { get; private set; }= new();
		public SmartCollection<DriveCycleV2> FilteredDayDriveCycles { get; private set; } = new();
		private bool _isBusy;
		/// <summary>
		/// Raise posts to the main thread, so the notification may arrive after the setter has
		/// returned.
		/// </summary>
		public bool IsBusy { get => _isBusy; set { _isBusy = value; Raise(nameof(IsBusy)); } }

		public double Distance { get; private set; } = 0.0;
		public double DistanceICE { get; private set; } = 0.0;
		public double DistanceEV { get; private set; } = 0.0;
		public double DistanceCombined { get; private set; } = 0.0;
		public double DistanceUnknown { get; private set; } = 0.0;
		public double AvgSpeed { get; private set; } = 0.0;
		public double FuelUsed { get; private set; } = 0.0;
		public double EnergyUsed { get; private set; } = 0.0;
		public double FuelCosts { get; private set; } = 0.0;
		public double EnergyCosts { get; private set; } = 0.0;
		public TimeSpan DrivingTime { get; private set; } = TimeSpan.Zero;
		public TimeSpan StandingTime { get; private set; } = TimeSpan.Zero;
		public TimeSpan TotalTime { get; private set; } = TimeSpan.Zero;
		public double AvgFuelConsumption { get; private set; } = 0.0;
		public double AvgEnergyConsumption { get; private set; } = 0.0;

		private DateTime _FromDate;
		/// <summary>
		/// Both dates drop their time of day. Their default value counts as unset, and ToDate is
		/// inclusive because UpdateFilter adds a day to it when converting.
		/// </summary>
		public DateTime FromDate { set { _FromDate = value.Date; } }
		private DateTime _ToDate;
		public DateTime ToDate { set { _ToDate = value.Date; } }

		// "DD.MM.YYYY" or "DD.MM.YYYY - DD.MM.YYYY" if range is selected
		public string PeriodText
		{
			get
			{
				string sPeriod;
				// Compares date-only values, so a range from 03.05.2024 to 03.05.2024 shows a
				// single date.
				if (_FromDate == _ToDate)
					sPeriod = _FromDate.ToString("dd.MM.yyyy");
				else
					sPeriod = _FromDate.ToString("dd.MM.yyyy") + " - " + _ToDate.ToString("dd.MM.yyyy");

				return sPeriod;
			}
		}

		/// <summary>
		/// Merges by Id: items already in output are updated through Copy, new ones are appended at
		/// the end, and items missing from input are removed. Existing order is kept rather than
		/// made to match input. A duplicate Id in either list makes ToDictionary throw.
		/// </summary>
		private void SyncronizeFilteredRawDriveCycles(IReadOnlyList<DriveCycleV2> input, 
			ObservableCollection<DriveCycleV2> output)
		{
			if (input == null || output == null)
				return;

			var map = output.ToDictionary(x => x.Id);

			foreach (var item in input)
			{
				if (map.TryGetValue(item.Id, out var existing))
				{
					// Update existing item instead of replacing it
					existing.Copy(item);
				}
				else
				{
					output.Add(item);
				}
			}

			// Remove extras
			var keep = input.ToDictionary(x => x.Id);
			// Walks backwards so that RemoveAt does not shift the indexes still to be visited.
			for (int i = output.Count - 1; i >= 0; i--)
			{
				if (!keep.ContainsKey(output[i].Id))
					output.RemoveAt(i);
			}
		}

		internal enum BucketMode { Day, Week, Month }
		private BucketMode _currentBucketMode = BucketMode.Day;
		/// <summary>
		/// Updated only after a query finishes, so it describes the data last loaded.
		/// </summary>
		internal BucketMode CurrentBucketMode => _currentBucketMode;

		public string XAxisLabelFormat
		{
			get
			{
				DateTime fromDate = Settings.DateTimeToLocalTime(_FromDate, Settings.localTimeZone);
				DateTime toDate = Settings.DateTimeToLocalTime(_ToDate, Settings.localTimeZone);
				// A single-day range uses the month-name pattern; a longer range uses the numeric
				// one.
				return fromDate != toDate? "dd.MM.yyyy": "dd.MMM.yyyy";
			}
		}

		/// <summary>
		/// async void, so callers such as SetRangeAndRefresh cannot await it or see when it
		/// finishes.
		/// </summary>
		public async void UpdateFilter()
		{
			// When either date is unset, both become today. This goes through SetRangeAndRefresh,
			// which starts another UpdateFilter run before this one continues.
			EnsureDefaultDates();


			long? startTime = _FromDate == DateTime.MinValue ? null : Settings.LocalTimeToSecUtc(_FromDate);
			// A null time leaves that side of the range open. The end time uses addDay so the
			// whole last day is included.
			long? endTime = _ToDate == DateTime.MinValue ? null : Settings.LocalTimeToSecUtc(_ToDate, addDay: true);

		
			string carId = CarInfo.Id;
	
			// Span in whole days uses long division: more than 100 gives Month, more than 30 gives
			// Week. For example, 01.01 to 31.03 is 90 days and gives Week, while one day gives
			// Day. If either time is null, the lifted arithmetic yields null, both comparisons are
			// false, and the result is Day.
			var bucketMode = (endTime!=null && startTime != null) && ((endTime - startTime) / 86400) >100
				? BucketMode.Month
				: (endTime - startTime) / 86400 > 30
					? BucketMode.Week
					: BucketMode.Day;

			IsBusy = true;
			// Tells chart subscribers there is no data while the query runs, with a null sender.
			someonesubscribed?.Invoke(null, TripsPageChartModes.NoData);
				var result = await Task.Run(() => TripRepository.GetAllAgg(
					carId: carId,
					startTime: startTime,
					endTime: endTime,
					bucketMode: bucketMode
				));
			IsBusy = false;

			// In week or month mode the chart list gets the aggregated buckets and the day list
			// gets the raw trips; in day mode both use the same list.
			var rawDriveCycles = (bucketMode is BucketMode.Week or BucketMode.Month)
			? result.Aggregated.Select(trip => new DriveCycleV2(trip)).ToList()
			: result.Raw.Select(trip => new DriveCycleV2(trip)).ToList();

			var dayDriveCycles = (bucketMode is BucketMode.Week or BucketMode.Month)
				? result.Raw.Select(trip => new DriveCycleV2(trip)).ToList()
				: rawDriveCycles;

			// Collections bound to the UI are changed only on the main thread. The totals below
			// come from the local lists, so they do not wait for this step.
			MainThread.BeginInvokeOnMainThread(() =>
			{
				SyncronizeFilteredRawDriveCycles(rawDriveCycles, FilteredRawDriveCycles);
				SyncronizeFilteredRawDriveCycles(dayDriveCycles, FilteredDayDriveCycles);
			});
			_currentBucketMode = bucketMode;
			
			// get aggregated values from result
			Distance = result.Distances.EngineOn.Value + result.Distances.EngineOff.Value + result.Distances.Unknown.Value;
			DistanceICE = result.Distances.EngineOn.Value;
			DistanceEV = result.Distances.EngineOff.Value;
			DistanceCombined = result.Distances.EngineOn.Value + result.Distances.EngineOff.Value;
			DistanceUnknown = result.Distances.Unknown.Value;
			// Plain mean over the items of rawDriveCycles, which are buckets in week or month
			// mode, and 0 when there are none.
			AvgSpeed = rawDriveCycles.Where(x=>x.AvgSpeed.HasValue).Select(x => x.AvgSpeed!.Value).DefaultIfEmpty(0.0).Average();
			FuelUsed = rawDriveCycles.Where(x=>x.FuelUsed>0).Sum(x => x.FuelUsed);
			EnergyUsed = rawDriveCycles.Where(x=>x.EnergyUsed.HasValue && x.EnergyUsed>0).Sum(x => x.EnergyUsed!.Value);
			FuelCosts = rawDriveCycles.Where(x=>x.FuelCost>0).Sum(x => x.FuelCost);
			EnergyCosts = rawDriveCycles.Where(x=>x.EnergyCost>0).Sum(x => x.EnergyCost);
			DrivingTime = TimeSpan.FromSeconds(result.Durations.EngineOn.Value);
			StandingTime = TimeSpan.FromSeconds(result.Durations.EngineOff.Value);
			TotalTime = TimeSpan.FromSeconds(result.Durations.EngineOn.Value + result.Durations.EngineOff.Value +
				result.Durations.Unknown.Value);
			// Consumption per 100 distance units, counting only items with positive distance: 6
			// fuel over 120 distance gives 5.
			AvgFuelConsumption = rawDriveCycles.Where(x=>x.DistanceTotal>0).Sum(x => x.FuelUsed)/rawDriveCycles.Where(x=>x.DistanceTotal>0).Sum(x => x.DistanceTotal) * 100;
			// The numerator skips items without EnergyUsed, but the denominator still counts their
			// distance.
			AvgEnergyConsumption = rawDriveCycles.Where(x=>x.EnergyUsed.HasValue && x.DistanceTotal>0).Sum(x => x.EnergyUsed!.Value)/rawDriveCycles.Where(x=>x.DistanceTotal>0).Sum(x => x.DistanceTotal) * 100;

			RaiseUpdateProperties();
		}

		private void RaiseUpdateProperties()
		{

			// An empty property name tells bindings that every property changed, so the computed
			// getters below run again. This is raised directly rather than through Raise.
			PropertyChanged_event?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
			// The setter stores nothing; it only notifies ChartModeChanged subscribers.
			this.ChartMode = TripsPageChartModes.BarChart;
		}

		private void EnsureDefaultDates()
		{
			if (_FromDate == default || _ToDate == default)
			{
				SetRangeAndRefresh(DateTime.Today, DateTime.Today);
			}
		}

		public ICommand TodayCommand { get; }
		public ICommand YesterdayCommand { get; }
		public ICommand ThisWeekCommand { get; }
		public ICommand Last7DaysCommand { get; }
		public ICommand ThisMonthCommand { get; }
		public ICommand Last30DaysCommand { get; }
		public ICommand Last90DaysCommand { set; get; }
		public ICommand Last180DaysCommand { set; get; }
		public ICommand ThisYearCommand { get; }
		public ICommand Last365DaysCommand { get; }
		public ICommand AllTimeCommand { get; }

		private void SetRangeAndRefresh(DateTime fromLocalDate, DateTime toLocalDate)
		{
			this.FromDate = fromLocalDate;
			this.ToDate = toLocalDate;

			// PeriodText is notified here because the FromDate and ToDate setters raise nothing.
			Raise(nameof(PeriodText));

			// refresh filter to apply new dates
			UpdateFilter();
		}

		/// <summary>
		/// Notifications are posted to the main thread in the order given; a null array is ignored.
		/// </summary>
		private void Raise(params string[] names)
		{
			if (names == null) return;
			MainThread.BeginInvokeOnMainThread(() =>
			{
				foreach (var n in names)
					PropertyChanged_event?.Invoke(this, new PropertyChangedEventArgs(n));
			});
		}

		public string DistanceUnit => GlobalConstants.DistanceUnit();
		public string AvgSpeedUnit => GlobalConstants.AvgSpeedUnit();
		/// <summary>
		/// Without car fuel or engine data, the litre and kWh symbols are used.
		/// </summary>
		public string FuelUsedUnit => CarInfo.Fuel == null ? "ℓ" : ((Fuels)CarInfo.Fuel).ToUnit();
		public string AvgFuelConsumptionUnit => GlobalConstants.AvgConsumptionUnit();
		public string EnergyUsedUnit => CarInfo.Engines == null ? "kWh" : ((Engines)CarInfo.Engines).ToUnit();
		public string AvgEnergyConsumptionUnit => GlobalConstants.AvgEnergyConsumptionUnit();
		public string DrivingTimeUnit => GlobalConstants.DrivingTimeUnit();
		public string StandingTimeUnit => GlobalConstants.DrivingTimeUnit();
		public string TotalTimeUnit => GlobalConstants.DrivingTimeUnit();

		/// <summary>
		/// Fuels.ICE.HasFlag(fuel) is true when every flag of the car's fuel lies within the ICE
		/// mask. FuelUsed must also be positive.
		/// </summary>
		public bool HasICEData => Fuels.ICE.HasFlag(((Fuels)CarInfo.Fuel)) && FuelUsed > 0;
		public bool HasEVData => Fuels.EV.HasFlag(((Fuels)CarInfo.Fuel)) && EnergyUsed > 0;
		public bool HasBothICEAndEVData => HasICEData && HasEVData;
		/// <summary>
		/// Each read makes a repository call over the current range. The blanket notification makes
		/// all of these properties run again.
		/// </summary>
		public bool IsDrivingTimeAvailable => TripRepository.IsDrivingTime(CarInfo.Id, Settings.LocalTimeToSecUtc(_FromDate), Settings.LocalTimeToSecUtc(_ToDate, addDay: true));
		public bool IsStandingTimeAvailable => TripRepository.IsStandingTime(CarInfo.Id, Settings.LocalTimeToSecUtc(_FromDate), Settings.LocalTimeToSecUtc(_ToDate, addDay: true));

		public bool DisplayICEDistance => GlobalConstants.bDisplayICEDistance;
		public bool DisplayEVDistance => GlobalConstants.bDisplayEVDistance;
		public bool DisplayCombinedDistance => GlobalConstants.bDisplayCombinedDistance;
		public bool DisplayUnknownDistance => GlobalConstants.bDisplayUnknownDistance;
		public bool IsDistanceUnknownAvailable => TripRepository.IsDistanceUnknown(CarInfo.Id, Settings.LocalTimeToSecUtc(_FromDate), Settings.LocalTimeToSecUtc(_ToDate, addDay: true));
		public bool IsDistanceCombinedAvailable => TripRepository.IsDistanceOn(CarInfo.Id, Settings.LocalTimeToSecUtc(_FromDate), Settings.LocalTimeToSecUtc(_ToDate, addDay: true)) && TripRepository.IsDistanceOff(CarInfo.Id, Settings.LocalTimeToSecUtc(_FromDate), Settings.LocalTimeToSecUtc(_ToDate, addDay: true));
		public bool IsDistanceEVAvailable => TripRepository.IsDistanceOff(CarInfo.Id, Settings.LocalTimeToSecUtc(_FromDate), Settings.LocalTimeToSecUtc(_ToDate, addDay: true));
		public bool IsDistanceICEAvailable => TripRepository.IsDistanceOn(CarInfo.Id, Settings.LocalTimeToSecUtc(_FromDate), Settings.LocalTimeToSecUtc(_ToDate, addDay: true));
		/// <summary>
		/// True only when there is unknown distance and at least one engine-on or engine-off
		/// distance.
		/// </summary>
		public bool IsDifferentDistancesAvailable => IsDistanceUnknownAvailable && (IsDistanceCombinedAvailable || IsDistanceEVAvailable || IsDistanceICEAvailable);

		private EventHandler<TripsPageChartModes>? someonesubscribed;
		public TripsPageChartModes ChartMode { set => someonesubscribed?.Invoke(this, value); }
		public event EventHandler<TripsPageChartModes> ChartModeChanged
		{
			add=>someonesubscribed += value;
			remove=>someonesubscribed-=value;
		}
		
		public bool IsCurrencyBefore
		{
			get
			{
				string preferredCountry = null;
				if (fr.Values != null)
					preferredCountry = fr.Values.Where(x => x != null && x.StartsWith("Currency_")).Select(x => x[(x.IndexOf('_') + 1)..]).FirstOrDefault() ?? "";
				else
					preferredCountry = "fr";

				return Settings.CurrencySymbol(preferredCountry) != null;
			}
		}
		public string CurrencySymbol
		{
			get
			{
				string preferredCountry = null;
				if (fr.Values != null)
					preferredCountry = fr.Values.Where(x => x != null && x.StartsWith("Currency_")).Select(x => x[(x.IndexOf('_') + 1)..]).FirstOrDefault() ?? "";
				else
					preferredCountry = "fr";

				// Uses the currency code when no symbol is known.
				return Settings.CurrencySymbol(preferredCountry) ?? Settings.CurrencyCode(preferredCountry);
			}
		}

		/// <summary>
		/// Each read runs two repository queries.
		/// </summary>
		public bool IsTotalTimeAvailable => IsDrivingTimeAvailable && IsStandingTimeAvailable;
		public bool HasICEDataAndTotalTimeAvailable => HasICEData && IsTotalTimeAvailable;
	}
}
