using CommunityToolkit.Mvvm.ComponentModel;

namespace FeatureInstaller.ViewModels;

/// <summary>
/// The texts of the Yes/No confirmation popup.
/// </summary>
public partial class MessagePanelViewModel : ObservableObject
{
    [ObservableProperty]
    public partial string Title { get; set; }

    [ObservableProperty]
    public partial string Subtitle { get; set; }

    [ObservableProperty]
    public partial string Description { get; set; }

    public void SetContent(string title, string subtitle, string description)
    {
        Title = title;
        Subtitle = subtitle;
        Description = description;
    }
}
