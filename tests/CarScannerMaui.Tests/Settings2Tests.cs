using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Tests;

/// <summary>The ELM327 advanced settings: what the next connect asks the adapter for.</summary>
[Collection("Shared settings store")]
public class Elm327AdvancedSettingsTests : IDisposable
{
    private readonly StringWriter log = new();
    private readonly Elm327.Emulator emulator;
    private readonly OBDDataReader reader = OBDDataReader.Instance;

    public Elm327AdvancedSettingsTests()
    {
        AppEnvironment.Ensure();
        emulator = new Elm327.Emulator(log);
        ReaderEnvironment.PointAt(emulator.Start(0));
    }

    /// <summary>
    /// Runs after each test: stops the reader and puts adaptive timing back to 1 and the protocol
    /// back to 0 for the tests that connect later.
    /// </summary>
    public void Dispose()
    {
        ReaderEnvironment.Stop(reader);
        SharedSettings.Instance.ELMAdaptiveTiming = 1;
        SharedSettings.Instance.ELMProtocol = 0;
        emulator.Dispose();
    }

    [Fact]
    public void The_chosen_adaptive_timing_and_protocol_go_into_the_init_sequence()
    {
        SharedSettings.Instance.ELMAdaptiveTiming = 2;
        SharedSettings.Instance.ELMProtocol = 6;
        ReaderEnvironment.Connect(reader);

        string text;
        // Read under a lock on the writer, because the emulator appends to it while serving.
        lock (log)
            text = log.ToString();
        // Commands the adapter received appear after "> ". ATAT1 must be absent, so the chosen
        // value replaces the default rather than following it.
        Assert.Contains("> ATAT2", text);
        Assert.DoesNotContain("> ATAT1", text);
        Assert.Contains("> ATSP6", text);
        Assert.Equal(6, reader.CurrentProtocolNumber);
    }
}
