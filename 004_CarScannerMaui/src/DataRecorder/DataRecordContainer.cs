using CarScannerMaui.Common;
using CarScannerMaui.Settings;
using CarScannerMaui.SpeedTest;
using CommunityToolkit.Maui.Alerts;
using Newtonsoft.Json;
using ZLinq;

namespace CarScannerMaui.DataRecorder
{
    /// <summary>
    /// transferable between sessions. It can keep information about the recording
    /// </summary>
    partial class DataRecordContainer : IDataRecordContainer
    {
        int version;
        string vin, carName, connectionProfile, device;
        DateTime timeEnded, timeStarted;
        List<DataRecord> dataRecords;
        List<PointWithTime> positionList;
        List<ProxySpeedTest> speedTestList;
        string filename;
        bool hasGeolocationData;

        //int->DataRecordVersion
        public int Version
        {
            set => version = value;
        }

        //string-> vehicle vin code
        public string VIN
        {
            set => vin = value;
        }

        //string->CarName
        public string CarName
        {
            set => carName = value;
        }

        //string->Connection Profile        
        public string ConnectionProfile
        {
            set => connectionProfile = value;
        }

        //string->Connection Profile Name
        public string Device
        {
            set => device = value;
        }

        //DateTime->Time Ended
        public DateTime TimeEnded
        {
            set => timeEnded = value;
        }

        //long->Date and time in ticks when the session started
        public long TimeStartedTicks
        {
            set
            {
                // new DateTime(long) throws outside this range. Out-of-range ticks are ignored and
                // the previous start time is kept.
                if (value >= DateTime.MinValue.Ticks && value <= DateTime.MaxValue.Ticks)
                {
                    timeStarted = new DateTime(value);
                }
            }
        }

        //DateTime->Date and time of session started()
        public DateTime TimeStarted
        {
            set => timeStarted = value;
        }

        //Actual List of DataRecord items
        public List<DataRecord> Records
        {
            get => dataRecords;
            private set
            {
                dataRecords = value;
            }
        }

        public List<PointWithTime> Positions
        {
            get => positionList;
            private set
            {
                positionList = value;
            }
        }

        public List<ProxySpeedTest> SpeedTests
        {
            get => speedTestList;
            private set
            {
                speedTestList = value;
            }
        }

        public bool HasSpeedTests => SpeedTests != null && SpeedTests.Count > 0;
        public string Filename
        {
            get => filename;
            private set => filename = value;
        }

        /// <summary>
        /// Title is empty when no filename is set. Otherwise it is the file name without its
        /// directory and extension.
        /// </summary>
        public string Title => !string.IsNullOrEmpty(Filename) ? System.IO.Path.GetFileNameWithoutExtension(Filename) : "";

        public bool HasGeolocationData
        {
            get => hasGeolocationData;
            private set => hasGeolocationData = value;
        }

        //Removes all NaN elements between element block (DataRecord.Records->DataRecordElements)
        public static void RemoveNaNs(IDataRecordContainer drc)
        {
            List<DataRecord> records = drc.Records;

            if (records == null)
            {
                return;
            }


            DataRecordElement DataRecordElement_CurrentElement = null;
            DataRecordElement DataRecordElement_LastElement = null;
            List<DataRecordElement> DataRecordElements_CurrentList = null;
            DataRecord DataRecord_CurrentRecord = null;
            int dataRecordsCount = records.Count;
            for (int i = 0; i < dataRecordsCount; i++)
            {
                DataRecord_CurrentRecord = records[i];

                if (DataRecord_CurrentRecord == null)
                {
                    continue;
                }

                DataRecordElements_CurrentList = DataRecord_CurrentRecord.RecordedElements;
                // Each record is a sensor of its own, so a jump is looked for within one record only.
                DataRecordElement_LastElement = null;

                if (DataRecordElements_CurrentList == null)
                {
                    continue;
                }

                // NaNs are removed before the jump pass. A comparison involving NaN is always
                // false, so a NaN left in the list would never trigger the jump rule.
                DataRecordElements_CurrentList.RemoveAll(x => double.IsNaN(x.Value));
                int dataRecordElementCount = DataRecordElements_CurrentList.Count;
                for (int j = 0; j < dataRecordElementCount; j++)
                {
                    DataRecordElement_CurrentElement = DataRecordElements_CurrentList[j];
                    if (DataRecordElement_LastElement != null)
                    {
                        // When two consecutive values differ by more than 5, the earlier element
                        // takes the later value. For example, 10 followed by 20 leaves both at 20.
                        // A difference of exactly 5 changes nothing.
                        if (Math.Abs(DataRecordElement_CurrentElement.Value - DataRecordElement_LastElement.Value) > 5)
                        {
                            DataRecordElement_LastElement.Value = DataRecordElement_CurrentElement.Value;
                        }
                    }

                    DataRecordElement_LastElement = DataRecordElement_CurrentElement;
                }
            }

            // The cast requires the concrete DataRecordContainer. Any other IDataRecordContainer
            // throws InvalidCastException here, after the elements have already been changed.
            SetTimeEnded((DataRecordContainer)drc);
        }

        static void SetTimeEnded(DataRecordContainer drc)
        {
            double totalSeconds = 0;
            //we go thruough the records and we get the max value we can find
            List<DataRecord> allRecords = drc.Records;
            if (allRecords != null)
            {
                for (int i = 0; i < allRecords.Count; i++)
                {
                    DataRecord dataRecord = allRecords[i];
                    if (dataRecord?.RecordedElements != null && dataRecord.RecordedElements.Count != 0)
                    {
                        // This takes each record's last element as its latest sample, so it relies
                        // on elements being in time order.
                        var newTotalSeconds = dataRecord.RecordedElements[^1].SecondsAdded;
                        if (newTotalSeconds > totalSeconds)
                        {
                            totalSeconds = newTotalSeconds;
                        }
                    }
                }

                // The end time is the start time plus the largest final offset. For example,
                // records ending at 12.5 s and 30 s give start + 30 s. With no elements at all it
                // equals the start time. If Records is null, TimeEnded is left as it was.
                drc.TimeEnded = drc.timeStarted.AddSeconds(totalSeconds);
            }
        }

        /// <summary>
        /// Aligns timestamps between all records by a time offset
        /// input->The aligning step is the smallest time step of a record 
        /// Make sure that some records have a lot of data compared to others so the alignment is decently accurate 
        /// There would be some distortion if a small record would have large time steps
        /// </summary>
        public void AlignByTime(double alignmentStepSeconds)
        {
            // The grid starts at the earliest sample of all records.
            var alignedTo = dataRecords.SelectMany(x => x.RecordedElements).Select(x => x.TimeAdded.TotalSeconds).DefaultIfEmpty(0.0).Min();

            while (true)
            {
                // This is the earliest timestamp strictly after alignedTo across all records.
                // PositiveInfinity marks that none is left.
                var minTimeOfNext = dataRecords.SelectMany(x => x.RecordedElements)
                    .Where(x => x.TimeAdded.TotalSeconds > alignedTo)
                    .Select(x => x.TimeAdded.TotalSeconds)
                    .DefaultIfEmpty(double.PositiveInfinity)
                    .Min();

                // Each pass moves alignedTo forward to a strictly later timestamp, so the loop
                // ends once the latest timestamp is reached.
                // After the latest timestamp only that timestamp itself is left to align.
                var last = !double.IsFinite(minTimeOfNext);
                if (last)
                {
                    minTimeOfNext = alignedTo + alignmentStepSeconds / 2;
                }

                foreach (var record in dataRecords)
                {
                    // The record's own samples around the slice [alignedTo, minTimeOfNext) are the
                    // bounds; a record without samples is skipped.
                    var recordsForThisSlice = record.RecordedElements.ToList();
                    if (recordsForThisSlice.Count == 0)
                    {
                        continue;
                    }

                    // The slice's first time is the timestamp of some record, so every record gets
                    // a value there, then one per step until the next timestamp.
                    var desiredTime = alignedTo;
                    while (desiredTime < minTimeOfNext)
                    {
                        var time = desiredTime;
                        var boundLower = recordsForThisSlice.LastOrDefault(x => x.TimeAdded.TotalSeconds <= time);
                        var boundUpper = recordsForThisSlice.FirstOrDefault(x => x.TimeAdded.TotalSeconds >= time);

                        DataRecordElement newElement = null;
                        if ((boundLower == null && boundUpper == null) || boundLower?.TimeAdded.TotalSeconds == time)
                        {
                            // The record already has a sample at this time.
                            desiredTime += alignmentStepSeconds;
                            continue;
                        }
                        else if (boundLower == null)
                        {
                            newElement = new DataRecordElement { Value = boundUpper.Value, SecondsAdded = time };
                        }
                        else if (boundUpper == null)
                        {
                            newElement = new DataRecordElement { Value = boundLower.Value, SecondsAdded = time };
                        }
                        else
                        {
                            // Linear interpolation between the neighbouring samples. For example,
                            // 10 at 1.0 s and 20 at 2.0 s give 12.5 at 1.25 s.
                            newElement = new DataRecordElement
                            {
                                Value = ((time - boundLower.SecondsAdded) / (boundUpper.SecondsAdded - boundLower.SecondsAdded)) * (boundUpper.Value - boundLower.Value) + boundLower.Value, // interpolate
                                SecondsAdded = time,
                            };
                        }

                        record.RecordedElements.Add(newElement);
                        desiredTime += alignmentStepSeconds;
                    }

                    // New elements are appended at the end, so the list is re-sorted to keep
                    // elements in time order.
                    record.RecordedElements.Sort((x, y) => x.SecondsAdded.CompareTo(y.SecondsAdded));
                }

                if (last)
                {
                    break;
                }

                alignedTo = minTimeOfNext;
            }
        }

        /// <summary>
        /// rounding all recorded values for data elements in the input container
        /// </summary>
        public static void RoundValues(IDataRecordContainer container)
        {
            if (container.Records is null)
            {
                return;
            }

            foreach (var record in container.Records)
            {
                if (record.RecordedElements is null)
                {
                    continue;
                }

                foreach (var element in record.RecordedElements)
                {
                    // This rounds to a whole number, with midpoints going to even. For example,
                    // 2.5 becomes 2 and 3.5 becomes 4.
                    element.Value = Math.Round(element.Value);
                }
            }
        }
    }

    // -------------------------------------------------------------------------

    /// <summary>
    /// data element with current time value and a sequence number added
    /// </summary>
    public class DataRecordElement : IDoubleValueItem
    {
        Microsoft.Maui.Graphics.Point elementPosition;
        double elementValue;
        TimeSpan elementTimeAdded;
        double elementSecondsAdded;

        //internal dataelement process
        public DataRecordElement()
        {
        }

        //internal dataelement process
        public DataRecordElement(double Value, double secondsFromStart)
        {
            this.Value = Value;
            SecondsAdded = secondsFromStart;
        }

        //DataRecordElement->Position
        //"Used for posting data on a specific location on text recording"
        public Microsoft.Maui.Graphics.Point Position
        {
            set => elementPosition = value;
        }

        //DataRecordElement->Value
        // "Input added for DataRecordElement default set 0"
        public double Value
        {
            get => elementValue;
            set => elementValue = value;
        }

        //DataRecordElement->TimeStamp
        //Track of Start time
        public TimeSpan TimeAdded
        {
            get => elementTimeAdded;
            set => elementTimeAdded = value;
        }

        //Setting recorded time
        public double SecondsAdded
        {
            get => elementSecondsAdded;
            set
            {
                elementSecondsAdded = value;
                // SecondsAdded keeps TimeAdded in step. Setting TimeAdded directly does not update
                // SecondsAdded.
                TimeAdded = TimeSpan.FromSeconds(value);
            }
        }

        //Writes the DataRecordElement to the filestream
        public void WriteToStreamDataElement(JsonTextWriter writer)
        {
            writer.Formatting = Formatting.None;
            writer.WritePropertyName(GlobalConstants.ElementTime);
            // Time is written as milliseconds from TimeAdded. For example, 1.5 s is written as
            // 1500.
            writer.WriteValue(elementTimeAdded.TotalMilliseconds);

            writer.WritePropertyName(GlobalConstants.ElementValue);
            // The value is written with three decimals, so 12.34567 becomes 12.346.
            writer.WriteValue(Math.Round(elementValue, 3));
        }
    }
}
