using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CarScannerMaui.Common;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls.Data
{
    /// <summary>A message line of the coding entry; its text and colour can change after it is shown.</summary>
    public sealed class MessageItemView : INotifyPropertyChanged
    {
        private string message = "";
        private Color messageColor = Colors.Gray;

        public event PropertyChangedEventHandler? PropertyChanged;

        public string Message
        {
            get => message;
            set
            {
                message = value;
                // Changed takes the caller's name, so it raises Message or MessageColor. A set
                // always notifies, even when the value is the same.
                Changed();
            }
        }

        public Color MessageColor
        {
            get => messageColor;
            set
            {
                messageColor = value;
                Changed();
            }
        }

        public override string ToString() => Message;

        private void Changed([CallerMemberName] string? name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}

namespace CarScannerMaui.Coding.UI
{
    /// <summary>The coding entry's message list.</summary>
    public class MessagesView : CollectionView
    {
        public MessagesView()
        {
            ItemsSource = MessagesSource;
            ItemTemplate = new DataTemplate(() =>
            {
                var label = new Label();
                // The label binds by property name and follows later text and colour changes
                // through PropertyChanged.
                label.SetBinding(Label.TextProperty, nameof(CarScannerMaui.Controls.Data.MessageItemView.Message));
                label.SetBinding(Label.TextColorProperty, nameof(CarScannerMaui.Controls.Data.MessageItemView.MessageColor));
                return label;
            });
        }

        public ObservableCollection<CarScannerMaui.Controls.Data.MessageItemView> MessagesSource { get; } = [];

        public void Add(CarScannerMaui.Controls.Data.MessageItemView message) => MessagesSource.Add(message);

        /// <summary>Measures the list again after the views around it changed.</summary>
        public void ForceLayout() => InvalidateMeasure();
    }

    /// <summary>The platform choice (MQB, MLB); the first is selected from the start.</summary>
    public class PlatformPicker : Picker
    {
        public PlatformPicker()
        {
            ItemDisplayBinding = new Binding(nameof(ValueItemWithTranslation.Key));
            // Key is the text shown; Value holds the enum member's name.
            ItemsSource = new List<ValueItemWithTranslation>
            {
                new() { Key = "MQB", Value = nameof(MQB.Adaptations.PlatformType.MQB) },
                new() { Key = "MLB", Value = nameof(MQB.Adaptations.PlatformType.MLB) },
            };
            SelectedIndex = 0;
        }
    }
}
