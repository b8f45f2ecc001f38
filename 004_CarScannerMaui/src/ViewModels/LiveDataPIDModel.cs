using CarScannerMaui.Common;
using CarScannerMaui.DataLogging.Models;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.ViewModels
{
    /// <summary>
    /// Contains constant list of PIDs that can be displayed on LiveData page, and pids enabled/disabled checked flags.
    /// </summary>
    public static class LiveDataPIDModel
    {
        /// <summary>
        /// Shared by every caller through the static members. PIDCollection hands out this same
        /// list, not a copy.
        /// </summary>
        static List<PID> _PIDCollectionList = new List<PID>();
        static readonly object _pidCollectionLock = new object();

        /// <summary>
        /// Returns list of PIDs currently active for the selected profile.
        /// </summary>
        public static IReadOnlyList<PID> PIDCollection
        {
            [MethodImpl(MethodImplOptions.AggressiveOptimization)]
            get
            {
                lock (_pidCollectionLock)
                {
                    return _PIDCollectionList;
                }
            }
        }


        /// <summary>
        /// With checkIfAlreadyContains true, a PID whose PID_shortname is already present is
        /// skipped. Otherwise duplicates can be added.
        /// </summary>
        public static void AddPid(PID pid, bool checkIfAlreadyContains)
        {
            if (checkIfAlreadyContains)
            {
                // Duplicates are judged by PID_shortname only, not by reference.
                if (_PIDCollectionList.Any(x => x.PID_shortname == pid.PID_shortname))
                    return;
            }

            _PIDCollectionList.Add(pid);
        }

        public static void RemovePid(PID pid)
        {
            _PIDCollectionList.Remove(pid);
        }

        /// <summary>
        /// Empties PID collection.
        /// </summary>
        public static void ClearPIDs()
        {
            _PIDCollectionList.Clear();
        }

        /// <summary>
        /// Returns at once when the reader's queue is empty. Otherwise it empties the queue and
        /// then may append fuel-consumption requests.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void UpdatePIDCollection(OBDDataReader OBDDataReader)
        {
            // is there a request queue
            if (OBDDataReader.RequestQueue.Count == 0) return;

            // Same list instance as RequestQueue, so anything added through it lands in the
            // reader's queue.
            List<OBDRequest> requestQueue = OBDDataReader.RequestQueue;

            OBDDataReader.RequestQueue.Clear();

            if (SettingsPageViewModel.AddFuelConsumptionPids)
            {
                // The cast yields null for other adapter use cases, so only a HybridPearlCommands
                // adapter gets the flag and the log entry.
                HybridPearlCommands? hybridPearlCommands = OBDDataReader.currentADAPTERUseCase as HybridPearlCommands;

                if (hybridPearlCommands != null)
                {
                    hybridPearlCommands.isCalculatingFuelConsumption = true;
                    hybridPearlCommands.fakeFuelSpeedConsumptionData.AppendInfoItem("[FuelPID] - FuelCalcOBD:START");
                }
                Debug.Print("AddFuelConsumptionRequests");
                LiveDataPIDModel.AddFuelConsumptionRequests(requestQueue);
            }
        }

        /// <summary>
        /// This event is invoked on value change for defined PIDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        private static void PIDValueChangedFireRecordData(object? sender, IPID e)
        {
        }

        public static void SetShouldHideForSelectedPids()
        {
        }

        public static void UpdatePIDCollectionDemo(OBDDataReader OBDDataReader)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void AddFuelConsumptionRequests(List<OBDRequest> requests)
        {
        }

        public static void GetRequests(IPID pid, List<OBDRequest> requestsQueue, string? addKey = null, string? addValue = "")
        {
        }
    }
}
