namespace CarScannerMaui.DataRecorder.Layers;

/// <summary>One record's line on the replay's chart: its range and its value at the replay's time.</summary>
public class LineDataLayer(DataRecordElementInterpolated current)
{
    public DataRecordElementInterpolated Current { get; } = current;

    public override string ToString()
    {
        var values = Current.Record.RecordedElements.Select(e => e.Value).DefaultIfEmpty();
        return $"{Current} ({values.Min():0.#}-{values.Max():0.#}, {Current.Record.RecordedElements.Count} values)";
    }
}

/// <summary>The layer over the chart that draws each record's line; here it lists them with the values at the replay's time.</summary>
public class RecordLinesLayer : Label
{
    public void SetLineData(IEnumerable<LineDataLayer> lines) => Text = string.Join("\n", lines);
}

/// <summary>The layer that marks the selected elements' positions; here it lists them.</summary>
public class SelectedPositionsLayer : Label
{
    public void SetPositions(List<DataRecordElementInterpolated> elements) =>
        Text = string.Join("\n", elements.GroupBy(e => e.Record.Name).Select(g => $"{g.Key}: {g.First().Value:0.##}-{g.Last().Value:0.##} {g.First().Record.Units}"));
}
