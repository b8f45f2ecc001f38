using CarScannerMaui.DTC;
using CarScannerMaui.Settings;
using ZLinq;

namespace CarScannerMaui.DataRecorder
{
    /// <summary>
    /// The first commit's DTC part of DataRecordContainer (the session's trouble codes), moved
    /// verbatim into this partial half; their summary list is DTC/DTCListModel.cs.
    /// </summary>
    partial class DataRecordContainer
    {
        List<DTCItemV2> dtcList;

        public List<DTCItemV2> DTCs
        {
            get => dtcList;
            private set
            {
                dtcList = value;
            }
        }

        //Property (bool) show if the session has DTCs
        public bool HasDTC => DTCs != null && DTCs.Count > 0;

    }
}
