#if !(ANDROID && DYNAMIC_MODE) && !DEBUGMODE && !iOS

using CarScannerMaui.Common.Services.Logs;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.ProfilesV2;

/// <summary>
/// Test PIDs from profile using OBD Scanner existing instance to determine if PIDs are readed successfuly
/// </summary>
internal static class ProfileSupportedPidsTester
{
	#region Exclusive Access

	public static bool IsTesting { get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

	#endregion
	#region Exclusive test run

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void VerboseLogErrorMessage(CarScannerMaui.OBD2.OBDDataReaderStatus InStatus)
	{
		if (InStatus == CarScannerMaui.OBD2.OBDDataReaderStatus.None)
		{
			return;
		}

		if (InStatus == CarScannerMaui.OBD2.OBDDataReaderStatus.DataUpdateComplete)
		{
			return;
		}

		LogsService.VerboseLog($"ProfileSupportedPidsTester.InternalTest: status changed to {InStatus}");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static async Task<string> InternalTest(ProfileV8 InProfile, OBD2Scanner InScanner, object InCallerInfo,
		CancellationToken InCancellationToken, bool InSkipResultCheck = false, IProgress<int>? InProgress = null)
	{
		while (InScanner.Status == CarScannerMaui.OBD2.OBDDataReaderStatus.DataUpdateComplete)
		{
			Thread.Yield();

			// Checking if external process has cancelled the test
			if (InCancellationToken.IsCancellationRequested)
			{
				InCancellationToken.ThrowIfCancellationRequested();
				throw new OperationCanceledException(InCancellationToken);
			}
		}

		CarScannerMaui.OBD2.CurrentStatusChangedEvent
			 status_change_event = (InStatus) => VerboseLogErrorMessage(InStatus);
		CarScannerMaui.OBD2.ResponseReceivedDelegate response_received_on_receive =
			(InRequest, InValue) => VerboseLogErrorMessage(InScanner.Status);
		var recovery_success = InScanner.PerformScanError_Recovery();
		var supported_pids = new List<CustomPID>();
		var responseReceivedCounter = 0;
		var current = 0;
		var total = 0;
		var lock_object = new object();
		var tooMuchErrorsDetected = false;

		try
		{
			ArgumentNullException.ThrowIfNull(InProfile);
			ArgumentNullException.ThrowIfNull(InScanner);

			InScanner.InternalResultsClearedEvent += status_change_event;
			InScanner.ResponseReceivedEvent += response_received_on_receive;

			CarScannerMaui.OBD2.OBD2Scanner.SupportedCustomPIDs.Clear(InSelected_ECU: null);
			CarScannerMaui.OBD2.PIDS.PID.PID_Updated += PID_Updated;

			var waitingForResponse =
				new ResponseReceivedEventWaiter(InScanner, InScanner.ProtocolInitializationAssembledCommand);
			await waitingForResponse.Wait(2000);

			for (var r = 0; r < 3; ++r)
			{
				supported_pids = InProfile.GetSupportedPIDs();
				if (supported_pids.Count > 0)
				{
					break;
				}

				await Task.Delay(15_000);
			}

			total = supported_pids.Count * 3;
			InScanner.DataReader.StatusUpdateAction = SetProgress;
			InScanner.DataReader.ECUDataUpdatedEvent += PID_Updated;
			DisposableResponseWaiter responseWaiter = new (InScanner);
			InScanner.ResponseReceivedEvent += OnResponseReceived;
			foreach (var supported_pid in supported_pids)
			{
				var tasksWithTimeout = new List<Task> {supported_pid.RequestData(), Task.Delay(5000)};
				await Task.WhenAny(tasksWithTimeout);
				if (supported_pid.IsTimedOut)
				{
					break;
				}
			}

			InScanner.DataReader.ECUDataUpdatedEvent -= PID_Updated;
			InScanner.DataReader.StatusUpdateAction = null;
			InScanner.ResponseReceivedEvent -= OnResponseReceived;
			responseWaiter.Dispose();
			if (responseReceivedCounter > 0)
			{
				recovery_success = true;
			}

			return string.Join(" ", supported_pids.Select(InPid => InPid.RequestHeader));
		}
		finally
		{
			if (recovery_success)
			{
				InScanner.PerformScanError_RecoveryEnd();
			}

			InScanner.InternalResultsClearedEvent -= status_change_event;
			InScanner.ResponseReceivedEvent -= response_received_on_receive;
			CarScannerMaui.OBD2.OBD2Scanner.SupportedCustomPIDs.Clear(InSelected_ECU: null);
			CarScannerMaui.OBD2.PIDS.PID.PID_Updated -= PID_Updated;
		}

		void OnResponseReceived(OBDRequest InRequest, string InData)
		{
			++responseReceivedCounter;
		}
		void SetProgress()
		{
			// Checking if external process has cancelled the test
			ArgumentNullException.ThrowIfNull(InCancellationToken);
			if (InCancellationToken.IsCancellationRequested)
			{
				InCancellationToken.ThrowIfCancellationRequested();
				throw new OperationCanceledException(InCancellationToken);
			}

			lock (lock_object)
			{
				++current;
				var new_progress = 100 * current / Math.Max(1, total);
				InProgress?.Report(new_progress);
			}
		}
		void PID_Updated(object? pid_sender, PID pid_e)
		{
			// Send any responce on wait
			if (InScanner.SendMessage(string.Empty, true))
			{
				Task.Run(() =>
				{
					Thread.Sleep(50);
					InScanner.SendMessage(string.Empty, true);
				});
			}

			// Checking if external process has cancelled the test
			ArgumentNullException.ThrowIfNull(InCancellationToken);
			if (InCancellationToken.IsCancellationRequested)
			{
				InCancellationToken.ThrowIfCancellationRequested();
				throw new OperationCanceledException(InCancellationToken);
			}
			// Checking communication errors
			if (InSkipResultCheck || tooMuchErrorsDetected)
			{
				return;
			}

			ArgumentNullException.ThrowIfNull(supported_pids);
			foreach (var pid in supported_pids)
			{
				if (Ecu.IsSameECU(pid.Header, pid_e.Header) && pid.Request == pid_e.Request)
				{
					pid.RequestProcessed();
					return;
				}
			}
		}
	}

	#endregion Exclusive test run
}
#endif
