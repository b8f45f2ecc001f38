using CarScannerMaui.SpeedTest;

namespace CarScannerMaui.DataRecorder
{
    /// <summary>A recorded session as the recorder pages read it.</summary>
    public interface IDataRecordContainer
    {
        List<DataRecord> Records { get; }
        List<PointWithTime> Positions { get; }
        List<ProxySpeedTest> SpeedTests { get; }
        bool HasSpeedTests { get; }
        bool HasGeolocationData { get; }
        string Filename { get; }
        string Title { get; }
        DateTime TimeEnded { set; }
        void AlignByTime(double alignmentStepSeconds);
    }

    /// <summary>One sensor's recorded values in a session, in time order.</summary>
    public class DataRecord
    {
        public string Name { get; set; } = "";
        public string Units { get; set; } = "";
        /// <summary>The time (s) of a single point read from a flat recording file.</summary>
        public double Time { get; set; }
        public List<DataRecordElement> RecordedElements { get; set; } = new();
    }
}

namespace CarScannerMaui.DataRecorder
{
    /// <summary>A recording file in the recordings list: its name (file name without extension) and where it is kept.</summary>
    public class FileToRecordProxy
    {
        public enum eSource { App, Imported }

        public FileToRecordProxy(eSource source) => Source = source;

        public eSource Source { get; }
        public string Name { get; set; } = "";
        public string FullPath => Path.Combine(DataRecorderSession.Folder, Name + DataRecordContainer.Extension);
    }
}

// The data-logging namespace that LiveDataPIDModel imports; the recorded data types are the ones above.
namespace CarScannerMaui.DataLogging.Models
{
}
