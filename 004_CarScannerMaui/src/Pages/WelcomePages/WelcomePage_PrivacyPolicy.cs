namespace CarScannerMaui.Pages.WelcomePages;

/// <summary>
/// The privacy policy, opened from the welcome wizard's privacy step. The query values text1 to
/// text3 make its title ("Welcome Privacy Policy").
/// </summary>
public class WelcomePage_PrivacyPolicy : ContentPage, IQueryAttributable
{
    public WelcomePage_PrivacyPolicy()
    {
        Title = "WelcomePage_PrivacyPolicy".Translate();
        Content = new ScrollView
        {
            Content = new Label { Text = "WelcomePage_PrivacyPolicy_Text".Translate(), Padding = 20, StyleId = "lblPolicy" },
        };
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        var parts = new[] { "text1", "text2", "text3" }
            .Select(key => query.TryGetValue(key, out var value) ? value?.ToString() : null)
            .Where(text => !string.IsNullOrEmpty(text));
        var title = string.Join(" ", parts);
        if (title.Length > 0)
            Title = title;
    }
}
