using CarScannerMaui.Coding;
using CarScannerMaui.Coding.PagesV2.Models;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Coding.UI
{
    /// <summary>An entry that edits one byte of a coding, as hex or as binary text; Offset is the byte's position.</summary>
    public class GridHexView : Entry
    {
        public int Offset { get; set; }

        /// <summary>The text typed in the entry.</summary>
        public string HexView => Text ?? "";
    }

    /// <summary>
    /// A coding's bytes: with ShowBits, a row per byte (hex entry, binary entry, eight bit boxes
    /// from bit 7 to 0); without, one entry with the whole coding as hex. A view whose
    /// BindingContext is another HexEditorView edits that one's bytes. The block keeps the length
    /// of its first value; a longer value fills it from its end (a read reply ends with the coding).
    /// </summary>
    public class HexEditorView : ContentView
    {
        private readonly List<ByteObject> own = [];
        private HexEditorView? source;
        private Entry? fullEntry;
        private bool updating;

        public HexEditorView()
        {
            Content = new VerticalStackLayout { Spacing = 2 };
        }

        public bool ShowBits { get; set; } = true;

        public event EventHandler? HexCompleted;
        public event EventHandler<FocusEventArgs>? HexUnfocused;
        public event EventHandler? BinCompleted;
        public event EventHandler<FocusEventArgs>? BinUnfocused;
        public event EventHandler? FullCompleted;
        public event EventHandler<FocusEventArgs>? FullUnfocused;

        /// <summary>
        /// A view bound to another HexEditorView works on that view's byte list, and its own list
        /// stays empty.
        /// </summary>
        private List<ByteObject> Bytes => source?.Bytes ?? own;

        /// <summary>The coding as hex without spaces.</summary>
        public string HexView => string.Concat(Bytes.Select(b => b.HexView));

        public ByteObject GetByteObject(int index) => Bytes[index];

        public BitObject GetBitObject(int index, int bit) => Bytes[index].GetBitObject(bit);

        public void SetBit(int index, int bit, bool on) => Bytes[index].SetBit(bit, on);

        public void SetHexStringFromString(string text)
        {
            // A follower forwards the text to its source, so both views stay on one byte list.
            if (source != null)
            {
                source.SetHexStringFromString(text);
                return;
            }
            var data = ByteObject.ParseHex(text);
            // The first value fixes the length: one byte object per parsed byte, then the rows are
            // built.
            if (own.Count == 0)
            {
                for (int i = 0; i < data.Length; i++)
                    own.Add(new HexByte("00") { Offset = i });
                Build();
            }
            // A longer value is aligned to its end. For example, 5 bytes into a 3-byte block skip
            // 2 and take bytes 2 to 4. A shorter value fills from the start, and the remaining
            // bytes keep their values.
            int skip = Math.Max(0, data.Length - own.Count);
            for (int i = 0; i < own.Count && i + skip < data.Length; i++)
            {
                var b = own[i];
                if (b.Value == data[i + skip])
                    b.BytesView?.Invoke(b, [b.Value]);
                else
                    b.Value = data[i + skip];
            }
            // This runs even when no byte changed, so a bad entry is overwritten by the stored
            // values.
            Refresh();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Binding to itself would make Bytes recurse without end. Rebinding to the same source
            // would build the rows and handlers twice.
            if (BindingContext is HexEditorView other && other != this && other != source)
            {
                source = other;
                Build();
            }
        }

        private void Build()
        {
            var layout = (VerticalStackLayout)Content;
            layout.Children.Clear();
            foreach (var b in Bytes)
                b.ValueChanged += _ => Refresh();
            if (!ShowBits)
            {
                fullEntry = new Entry { StyleId = "fullHex", FontFamily = "monospace" };
                fullEntry.Completed += (s, e) =>
                {
                    SetHexStringFromString(fullEntry.Text ?? "");
                    FullCompleted?.Invoke(s, e);
                };
                fullEntry.Unfocused += (s, e) => FullUnfocused?.Invoke(s, e);
                layout.Children.Add(fullEntry);
                Refresh();
                return;
            }
            for (int i = 0; i < Bytes.Count; i++)
            {
                var b = Bytes[i];
                var row = new HorizontalStackLayout { Spacing = 4 };
                row.Children.Add(new Label { Text = i.ToString("D2"), VerticalOptions = LayoutOptions.Center });
                var hex = new GridHexView { Offset = i, StyleId = $"hex{i}", WidthRequest = 40 };
                hex.Completed += (s, e) =>
                {
                    b.SetHexString(hex.HexView);
                    HexCompleted?.Invoke(s, e);
                };
                hex.Unfocused += (s, e) => HexUnfocused?.Invoke(s, e);
                var bin = new GridHexView { Offset = i, StyleId = $"bin{i}", WidthRequest = 90 };
                bin.Completed += (s, e) =>
                {
                    // The binary text must be 1 to 8 characters of zeros and ones. Other input
                    // leaves the byte unchanged, but BinCompleted still fires.
                    if (bin.HexView.Length is > 0 and <= 8 && bin.HexView.All(c => c is '0' or '1'))
                        b.Value = Convert.ToByte(bin.HexView, 2);
                    BinCompleted?.Invoke(s, e);
                };
                bin.Unfocused += (s, e) => BinUnfocused?.Invoke(s, e);
                row.Children.Add(hex);
                row.Children.Add(bin);
                // The boxes run from bit 7 to bit 0, left to right. index copies the loop
                // variable, which the for loop shares across iterations.
                for (int bit = 7; bit >= 0; bit--)
                {
                    int index = bit;
                    var box = new CheckBox { StyleId = $"bit{i}_{bit}", Color = Colors.Gray };
                    box.CheckedChanged += (s, e) =>
                    {
                        // Refresh sets IsChecked, which raises CheckedChanged. The updating flag
                        // keeps that from writing back into the byte.
                        if (!updating)
                            b.SetBit(index, e.Value);
                    };
                    row.Children.Add(box);
                }
                layout.Children.Add(row);
            }
            Refresh();
        }

        /// <summary>Shows the bytes' current values.</summary>
        private void Refresh()
        {
            // Setting entry texts and boxes can raise handlers that call Refresh again, so a
            // nested call returns at once.
            if (updating)
                return;
            updating = true;
            try
            {
                if (fullEntry != null)
                    fullEntry.Text = HexView;
                var layout = (VerticalStackLayout)Content;
                // Rows exist only with ShowBits, and there may be fewer rows than bytes.
                for (int i = 0; i < layout.Children.Count && i < Bytes.Count && ShowBits; i++)
                {
                    var row = (HorizontalStackLayout)layout.Children[i];
                    var b = Bytes[i];
                    ((Entry)row.Children[1]).Text = b.HexView;
                    ((Entry)row.Children[2]).Text = b.BinView;
                    for (int bit = 7; bit >= 0; bit--)
                        ((CheckBox)row.Children[3 + 7 - bit]).IsChecked = b.GetBitObject(bit).Checked;
                }
            }
            finally
            {
                updating = false;
            }
        }
    }

    /// <summary>The address (data identifier) a coding is read from and written to.</summary>
    public class HexAddressView : ContentView
    {
        private readonly Label label = new() { StyleId = "lbAddress" };

        public HexAddressView()
        {
            Content = label;
        }

        public HexStringObject Value { get; } = new();

        /// <summary>The starting address as hex ("0600").</summary>
        public string Address
        {
            get => Value.HexView;
            set
            {
                Value.SetString(value);
                // The label shows the stored value with a 0x prefix, e.g. "0x0600".
                label.Text = "0x" + Value.HexView;
            }
        }
    }

    public enum OperationState
    {
        WriteStarted,
        WriteFinished,
    }

    /// <summary>The busy overlay shown while a coding is written.</summary>
    public class ScannerBusyView : ContentView
    {
        private readonly Label label = new() { StyleId = "lbBusy" };

        public ScannerBusyView()
        {
            IsVisible = false;
            Content = new HorizontalStackLayout { Children = { new ActivityIndicator { IsRunning = true }, label } };
        }

        /// <summary>Shows the overlay while a write runs (called on the UI thread).</summary>
        public Task RaiseOperationStateChangedAsync(object? model, OperationState state, object? argument, CancellationToken token)
        {
            label.Text = "...";
            // Any state other than WriteStarted hides the overlay.
            IsVisible = state == OperationState.WriteStarted;
            return Task.CompletedTask;
        }
    }
}
