using CarScannerMaui.DataRecorder;
using CarScannerMaui.SpeedTest;

namespace CarScannerMaui.Tests;

/// <summary>The data recorder and speed test: the session file's round trip, the time alignment of records and the speed-test timing rule.</summary>
public class DataRecorderTests
{
    /// <summary>
    /// A fixed start time keeps the seconds offsets exact.
    /// </summary>
    static readonly DateTime T0 = new(2024, 6, 1, 12, 0, 0);

    public DataRecorderTests() => AppEnvironment.Ensure();

    [Fact]
    public void A_recorded_session_written_to_its_file_reads_back_with_its_values_times_and_speed_tests()
    {
        var session = new DataRecordContainer(T0) { CarName = "car" };
        session.AddValue("Speed", "km/h", 12.3456, T0.AddSeconds(1.5));
        session.AddValue("Speed", "km/h", 20, T0.AddSeconds(2.5));
        session.AddValue("MAF", "g/s", 3.2, T0.AddSeconds(2));
        session.SpeedTests.Add(new ProxySpeedTest { Name = "0-60", ToSpeed = 60, ResultSeconds = 7.25 });
        // The file gets a unique name in the temp folder with the container's extension, and the
        // title read back is the name without it.
        var path = Path.Combine(Path.GetTempPath(), $"rec_{Guid.NewGuid():N}{DataRecordContainer.Extension}");

        session.Save(path);
        var read = DataRecordContainer.Load(path);

        Assert.Equal(T0, read.StartedAt);
        Assert.Equal(["Speed", "MAF"], read.Records.Select(r => r.Name));
        // Values are stored rounded, so 12.3456 reads back as 12.346.
        Assert.Equal([(1.5, 12.346), (2.5, 20.0)], read.Records[0].RecordedElements.Select(e => (e.SecondsAdded, e.Value)));
        Assert.Equal("g/s", read.Records[1].Units);
        Assert.Equal(7.25, Assert.Single(read.SpeedTests).ResultSeconds);
        Assert.Equal(Path.GetFileNameWithoutExtension(path), read.Title);
    }

    [Fact]
    public void Aligning_by_time_gives_every_record_a_value_at_every_recorded_time_interpolated_between_its_own_samples()
    {
        var session = new DataRecordContainer(T0);
        session.AddValue("A", "", 10, T0.AddSeconds(1));
        session.AddValue("A", "", 20, T0.AddSeconds(2));
        session.AddValue("B", "", 5, T0.AddSeconds(1.5));

        session.AlignByTime(1);

        // A gets a value at B's time of 1.5 s, halfway between 10 and 20.
        Assert.Equal([(1.0, 10.0), (1.5, 15.0), (2.0, 20.0)], session.Records[0].RecordedElements.Select(e => (e.SecondsAdded, e.Value)));
        Assert.Equal([1.0, 1.5, 2.0], session.Records[1].RecordedElements.Select(e => e.SecondsAdded));
        // B has a single sample, so it is held at 5 at every time, before and after it.
        Assert.All(session.Records[1].RecordedElements, e => Assert.Equal(5, e.Value));
    }

    [Fact]
    public void A_speed_test_times_from_leaving_the_start_speed_to_reaching_the_end_speed_and_rearms_when_the_car_falls_back()
    {
        var test = new ProxySpeedTest { Name = "0-60", FromSpeed = 0, ToSpeed = 60 };

        Assert.False(test.AddSpeed(T0, 10));                 // moving before it was armed: ignored
        test.AddSpeed(T0.AddSeconds(1), 0);                  // stopped: armed
        test.AddSpeed(T0.AddSeconds(2), 20);                 // left 0 at 1 s
        test.AddSpeed(T0.AddSeconds(3), 0);                  // back to 0: armed again at 3 s
        test.AddSpeed(T0.AddSeconds(4), 30);
        Assert.True(test.AddSpeed(T0.AddSeconds(6), 70));    // 60 passed at 4 + 2 * 30/40 = 5.5 s

        // Timing runs from the re-arm at 3 s to 5.5 s, which is 2.5 s; the earlier run from 1 s is
        // dropped.
        Assert.Equal(2.5, test.ResultSeconds!.Value, 6);
        Assert.False(test.AddSpeed(T0.AddSeconds(7), 0));    // a finished test keeps its time
    }
}
