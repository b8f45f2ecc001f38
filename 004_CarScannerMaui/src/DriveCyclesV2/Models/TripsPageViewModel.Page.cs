using System.Windows.Input;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.DriveCyclesV2.Models
{
	/// <summary>
	/// The Trips page's half of its view model: the period picker (preset periods through the
	/// commands, a custom one from the interval popup), the trip the page opens on, the chart mode
	/// and the refresh the page's timer calls.
	/// </summary>
	internal partial class TripsPageViewModel
	{
		public TripsPageViewModel()
		{
			TodayCommand = new Command(() => SetRangeAndRefresh(DateTime.Today, DateTime.Today));
			YesterdayCommand = new Command(() => SetRangeAndRefresh(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1)));
			ThisWeekCommand = new Command(() => SetRangeAndRefresh(DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7)), DateTime.Today));
			Last7DaysCommand = new Command(() => SetRangeAndRefresh(DateTime.Today.AddDays(-6), DateTime.Today));
			ThisMonthCommand = new Command(() => SetRangeAndRefresh(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), DateTime.Today));
			Last30DaysCommand = new Command(() => SetRangeAndRefresh(DateTime.Today.AddDays(-29), DateTime.Today));
			Last90DaysCommand = new Command(() => SetRangeAndRefresh(DateTime.Today.AddDays(-89), DateTime.Today));
			Last180DaysCommand = new Command(() => SetRangeAndRefresh(DateTime.Today.AddDays(-179), DateTime.Today));
			ThisYearCommand = new Command(() => SetRangeAndRefresh(new DateTime(DateTime.Today.Year, 1, 1), DateTime.Today));
			Last365DaysCommand = new Command(() => SetRangeAndRefresh(DateTime.Today.AddDays(-364), DateTime.Today));
			AllTimeCommand = new Command(() => SetRangeAndRefresh(FirstTripDate(), DateTime.Today));

			PeriodOptions = new List<string>
			{
				Localization.GetString("TripsPage_Today"), Localization.GetString("TripsPage_Yesterday"), Localization.GetString("TripsPage_ThisWeek"),
				Localization.GetString("TripsPage_7Days"), Localization.GetString("TripsPage_ThisMonth"), Localization.GetString("TripsPage_30Days"),
				Localization.GetString("TripsPage_90Days"), Localization.GetString("TripsPage_180Days"), Localization.GetString("TripsPage_ThisYear"),
				Localization.GetString("TripsPage_365Days"), Localization.GetString("TripsPage_AllTime"), Localization.GetString("TripsPage_CustomDays"),
			};
			_periodCommands = [TodayCommand, YesterdayCommand, ThisWeekCommand, Last7DaysCommand, ThisMonthCommand, Last30DaysCommand,
				Last90DaysCommand, Last180DaysCommand, ThisYearCommand, Last365DaysCommand, AllTimeCommand];

			ChartModeChanged += (_, mode) => SelectedMode = mode;
			SelectedTrip = LatestTrip();
		}

		private readonly ICommand[] _periodCommands;

		/// <summary>The period picker's entries: the preset periods, then the custom one.</summary>
		public List<string> PeriodOptions { get; }

		private int _selectedPeriod;
		/// <summary>The picked period (index into PeriodOptions); a preset one is applied at once.</summary>
		public int SelectedPeriod
		{
			get => _selectedPeriod;
			set
			{
				_selectedPeriod = value;
				Raise(nameof(SelectedPeriod));
				if (value >= 0 && value < _periodCommands.Length)
					_periodCommands[value].Execute(null);
			}
		}

		/// <summary>The custom period's entry in PeriodOptions.</summary>
		public int GetNonStandardPeriodOption() => PeriodOptions.Count - 1;

		public DateTime CustomRangeFrom { get; set; }
		public DateTime CustomRangeTo { get; set; }

		/// <summary>The trip the page opens on: the latest stored one (null with none).</summary>
		public DriveCycleV2? SelectedTrip { get; private set; }

		public TripsPageChartModes SelectedMode { get; private set; }

		/// <summary>Hands the requests the page needs to the reader.</summary>
		public RequestsDelegate? DataRequestsDelegate { get; set; }

		public double ViewWidth { get; set; }
		public double ViewHeight { get; set; }

		/// <summary>Reloads the shown period (the custom one when it is picked) and the latest trip.</summary>
		public void UpdateFinalExperience()
		{
			SelectedTrip = LatestTrip() ?? SelectedTrip;
			if (_selectedPeriod == GetNonStandardPeriodOption() && CustomRangeFrom != default)
			{
				SetRangeAndRefresh(CustomRangeFrom, CustomRangeTo);
				return;
			}
			UpdateFilter();
		}

		private static DriveCycleV2? LatestTrip() => DriveCycleRepository.Instance
			.QueryTripsAsync(TripFilter.CurrentCarFilter, new TripSort { Key = TripSortKey.StartTime }, new PagingOptions { Limit = 1 })
			.GetAwaiter().GetResult().FirstOrDefault()?.Data;

		private static DateTime FirstTripDate()
		{
			var first = DriveCycleRepository.Instance
				.QueryTripsAsync(TripFilter.CurrentCarFilter, new TripSort { Key = TripSortKey.StartTime, Ascending = true }, new PagingOptions { Limit = 1 })
				.GetAwaiter().GetResult().FirstOrDefault()?.Data;
			return first?.StartedLocal.Date ?? DateTime.Today;
		}
	}
}
