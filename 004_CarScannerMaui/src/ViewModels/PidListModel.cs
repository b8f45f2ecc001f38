/*
 * Observable list of PIDs for one PID list page, built on SmartCollection<PID>. The constructor
 * fixes a title, a category from PidListModelTypes and which action buttons to show, then copies
 * the given PIDs into the collection in order. All of these settings have private setters, and in
 * the shown code only the constructor assigns them.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.PIDS;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.ViewModels
{
    public partial class PidListModel : SmartCollection<PID>, INotifyPropertyChanged
    {
        public enum PidListModelTypes { Custom, OBDII, ProfileActive, ProfileDisabled, ProfileAll, Supported, WithPriority, WithRole, Abrp }

        /// <summary>
        /// Set once in the constructor; the private setter keeps outside code from changing the
        /// category later.
        /// </summary>
        public PidListModelTypes ModelType { [MethodImpl(MethodImplOptions.AggressiveOptimization)] private set; get; }

        /// <summary>
        /// Whether export and import controls are offered; false unless the caller passes true.
        /// </summary>
        public bool DisplayExportImport { [MethodImpl(MethodImplOptions.AggressiveOptimization)] private set; get; }

        /// <summary>
        /// Define whether to display button for enabling PIDs.
        /// </summary>
        public bool IsEnableButtonVisible { [MethodImpl(MethodImplOptions.AggressiveOptimization)] private set; get; }

        /// <summary>
        /// Define whether to display button for disabling PIDs.
        /// </summary>
        public bool IsDisableButtonVisible { [MethodImpl(MethodImplOptions.AggressiveOptimization)] private set; get; }

        /// <summary>
        /// Define whether to display button for test supported.
        /// </summary>
        public bool IsTestSupportedButtonVisible { [MethodImpl(MethodImplOptions.AggressiveOptimization)] private set; get; }

        /// <summary>
        /// Define whether to display button for reset roles.
        /// </summary>
        public bool IsResetRolesButtonVisible { [MethodImpl(MethodImplOptions.AggressiveOptimization)] private set; get; }

        /// <summary>
        /// Define whether to display button for delete all PIDs.
        /// </summary>
        public bool IsDeleteAllButtonVisible { [MethodImpl(MethodImplOptions.AggressiveOptimization)] private set; get; }

        /// <summary>
        /// Heading text for the list, stored exactly as passed, including null.
        /// </summary>
        public string Title { [MethodImpl(MethodImplOptions.AggressiveOptimization)] private set; get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public PidListModel(string title,
            List<PID> pids,
            PidListModelTypes modelType,
            bool displayExportImport = false,
            bool isEnableButtonVisible = false,
            bool isDisableButtonVisible = false,
            bool isTestSupportedButtonVisible = false,
            bool isResetRolesButtonVisible = false,
            bool isDeleteAllButtonVisible = false) : base()
        {
            // Every optional flag defaults to false, so callers turn on only the buttons a list
            // needs; all settings are assigned before any PID is added.
            Title = title;
            ModelType = modelType;
            DisplayExportImport = displayExportImport;
            IsEnableButtonVisible = isEnableButtonVisible;
            IsDisableButtonVisible = isDisableButtonVisible;
            IsTestSupportedButtonVisible = isTestSupportedButtonVisible;
            IsResetRolesButtonVisible = isResetRolesButtonVisible;
            IsDeleteAllButtonVisible = isDeleteAllButtonVisible;

            // PIDs are added one at a time in the given order; a null pids list throws
            // NullReferenceException here, and an empty list leaves the collection empty.
            foreach (PID pid in pids)
            {
                Add(pid);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public void UpdatePidsList(IEnumerable<PID> pids)
        {
        }

        string _Filter;
        public string Filter
        {
            [MethodImpl(MethodImplOptions.AggressiveOptimization)]
            set
            {
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        async void WaitForFilterChanged()
        {
        }

        List<PID> allPids;

        object lock_obj = new object();

        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        async void UpdateFilter()
        {
        }
    }
}
