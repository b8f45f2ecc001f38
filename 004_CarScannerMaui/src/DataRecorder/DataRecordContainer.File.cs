using CarScannerMaui.SpeedTest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CarScannerMaui.DataRecorder
{
    /// <summary>
    /// The session file (.csrec, JSON): the header (version, VIN, car, connection, device, start and
    /// end), the records with their elements as DataRecordElement writes them (time in ms, value),
    /// the GPS points, the speed tests and the trouble codes read during the session (code, status). Recording adds values as they are read.
    /// </summary>
    partial class DataRecordContainer
    {
        public const int CurrentVersion = 1;
        public const string Extension = ".csrec";

        public DataRecordContainer(DateTime started)
        {
            version = CurrentVersion;
            timeStarted = started;
            Records = new();
            Positions = new();
            SpeedTests = new();
            DTCs = new();
        }

        public DateTime StartedAt => timeStarted;

        /// <summary>Adds a value read at the given time to the sensor's record (created on its first value).</summary>
        public void AddValue(string name, string units, double value, DateTime time)
        {
            // The find-or-create step runs under one lock, so values read at the same time still
            // give a sensor only one record.
            lock (dataRecords)
            {
                // Records are found by name only, so the units from the first value stay, and
                // later units for that name are ignored.
                var record = dataRecords.FirstOrDefault(r => r.Name == name);
                if (record == null)
                    dataRecords.Add(record = new DataRecord { Name = name, Units = units });
                // Time is stored as seconds since the start: 1.5 s after the start gives 1.5, and
                // a time before the start gives a negative value.
                record.RecordedElements.Add(new DataRecordElement(value, (time - timeStarted).TotalSeconds));
            }
        }

        public void AddPosition(double latitude, double longitude, DateTime time)
        {
            positionList.Add(new PointWithTime(latitude, longitude, (time - timeStarted).TotalSeconds));
            HasGeolocationData = true;
        }

        public void Save(string path)
        {
            // A new StreamWriter on the path replaces any existing file.
            using var stream = new StreamWriter(path);
            using var writer = new JsonTextWriter(stream);
            writer.WriteStartObject();
            writer.WritePropertyName("Version"); writer.WriteValue(version);
            writer.WritePropertyName("VIN"); writer.WriteValue(vin);
            writer.WritePropertyName("CarName"); writer.WriteValue(carName);
            writer.WritePropertyName("ConnectionProfile"); writer.WriteValue(connectionProfile);
            writer.WritePropertyName("Device"); writer.WriteValue(device);
            // Only the ticks are written, so the DateTime kind is lost. Load builds DateTimes of
            // unspecified kind.
            writer.WritePropertyName("TimeStartedTicks"); writer.WriteValue(timeStarted.Ticks);
            writer.WritePropertyName("TimeEndedTicks"); writer.WriteValue(timeEnded.Ticks);
            writer.WritePropertyName("Records");
            writer.WriteStartArray();
            foreach (var record in dataRecords)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("Name"); writer.WriteValue(record.Name);
                writer.WritePropertyName("Units"); writer.WriteValue(record.Units);
                writer.WritePropertyName("Elements");
                writer.WriteStartArray();
                foreach (var element in record.RecordedElements)
                {
                    writer.WriteStartObject();
                    // Load divides the stored time by 1000, so each element must write its time in
                    // milliseconds: 1500 reads back as 1.5 s.
                    element.WriteToStreamDataElement(writer);
                    writer.WriteEndObject();
                }
                writer.WriteEndArray();
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
            writer.WritePropertyName("Positions");
            // WriteRawValue places the serialized JSON into the file verbatim.
            writer.WriteRawValue(JsonConvert.SerializeObject(positionList));
            writer.WritePropertyName("SpeedTests");
            writer.WriteRawValue(JsonConvert.SerializeObject(speedTestList));
            writer.WritePropertyName("DTCs");
            // Only the code, status, ECU info and reset flag are saved. Load looks up System and
            // Description again from the code.
            writer.WriteRawValue(JsonConvert.SerializeObject(DTCs.Select(d => new { Code = d.DTC, Status = d.MilCodeStatus, d.ECUInfo, d.PreventReset })));
            writer.WriteEndObject();
            // Filename is set only after the whole file has been written.
            Filename = path;
        }

        public static DataRecordContainer Load(string path)
        {
            var json = JObject.Parse(File.ReadAllText(path));
            // Missing start ticks give DateTime.MinValue.
            var container = new DataRecordContainer(new DateTime((long?)json["TimeStartedTicks"] ?? 0))
            {
                // A file with no version reads as CurrentVersion.
                Version = (int?)json["Version"] ?? CurrentVersion,
                VIN = (string?)json["VIN"],
                CarName = (string?)json["CarName"],
                ConnectionProfile = (string?)json["ConnectionProfile"],
                Device = (string?)json["Device"],
                TimeEnded = new DateTime((long?)json["TimeEndedTicks"] ?? 0),
                Filename = path,
            };
            // A missing Records array loads as no records.
            foreach (var record in json["Records"] ?? new JArray())
            {
                container.Records.Add(new DataRecord
                {
                    Name = (string?)record["Name"] ?? "",
                    Units = (string?)record["Units"] ?? "",
                    RecordedElements = (record["Elements"] ?? new JArray())
                        .Select(e => new DataRecordElement((double)e[GlobalConstants.ElementValue]!, (double)e[GlobalConstants.ElementTime]! / 1000.0))
                        .ToList(),
                });
            }
            container.Positions.AddRange(json["Positions"]?.ToObject<List<PointWithTime>>() ?? new());
            // HasGeolocationData comes from the loaded points, not from the file.
            container.HasGeolocationData = container.Positions.Count > 0;
            container.SpeedTests.AddRange(json["SpeedTests"]?.ToObject<List<ProxySpeedTest>>() ?? new());
            foreach (var d in json["DTCs"] ?? new JArray())
            {
                // A missing code loads as "?", a missing status as 0, and a missing PreventReset
                // as false.
                var dtc = new DTC.DTCItemV2((string?)d["Code"] ?? "?")
                {
                    MilCodeStatus = (int?)d["Status"] ?? 0,
                    ECUInfo = (string?)d["ECUInfo"],
                    PreventReset = (bool?)d["PreventReset"] ?? false,
                };
                (dtc.System, dtc.Description) = DTC.DTCDescriptions.Lookup(dtc.Code);
                container.DTCs.Add(dtc);
            }
            return container;
        }
    }
}
