using CarScannerMaui.Controls;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>The questions the page offers: a radio button each; the one checked becomes the page's question.</summary>
public partial class ContactDeveloperChooseQuestionPage
{
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (stackQuestions.Count > 0)
            return;
        var purchase = ContactDeveloperQuestion.All[0];
        rbPurchase.Content = ((ContactDeveloperQuestion)purchase).Text;
        rbPurchase.Source = purchase;
        rbPurchase.BindingContext = purchase;
        foreach (var question in ContactDeveloperQuestion.All.Skip(1))
        {
            var radio = new QuestionRadioButton { GroupName = "questions", Content = ((ContactDeveloperQuestion)question).Text, Source = question, BindingContext = question, StyleId = $"rbQuestion{question.QuestionNumber}" };
            radio.CheckedChanged += question_CheckedChanged;
            stackQuestions.Add(radio);
        }
    }

    private void question_CheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        if (e.Value && sender is QuestionRadioButton { Source: IQuestion question })
        {
            BindingContext = question;
            PrepareForNextPage();
        }
    }

    /// <summary>The question after the page's current one (the first when none is chosen or at the end).</summary>
    private IQuestion GetNextQuestion()
    {
        var all = ContactDeveloperQuestion.All;
        if (BindingContext is not IQuestion current)
            return all[0];
        int index = all.FindIndex(q => q.QuestionNumber == current.QuestionNumber);
        return all[(index + 1) % all.Count];
    }
}
