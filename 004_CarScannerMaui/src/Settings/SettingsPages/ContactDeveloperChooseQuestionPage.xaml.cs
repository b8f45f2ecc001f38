/*
 * Code-behind for the question picker on the contact-developer screens. It reads the page's or
 * radio button's bound IQuestion and builds the path of an answer file in the app package. If the
 * file exists, it loads the file and navigates through AppNavigation, passing the content under
 * the "Answer" query key. A missing file shows a toast from the next button, but raises a guard
 * exception from the radio button.
 */
using CarScannerMaui.Navigation;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class ContactDeveloperChooseQuestionPage : ContentPage
{
    public ContactDeveloperChooseQuestionPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Picks one destination and then overrides it: the answer page first, the question chooser for
    /// question 14 and above, and the default question page when the last condition holds.
    /// </summary>
    private async void btnNext_Tapped(object? sender, EventArgs e)
    {
        var model = (BindingContext as IQuestion);
        if (model == null)
            return;
        // The answer resource name is joined under an "Answers" folder with the platform
        // separator, for example Answers/q3.txt on Android.
        var answerFile = $"Answers{Path.DirectorySeparatorChar}{model.AnswerResource}";
        if(!AssetsHelper.ExistsInAppPackageFile(answerFile))
        {
            await AppToast.Show(AppLocalizationResourceManager.DeveloperCatalog_ToastMissing);
            return;
        }
        // The file is read before the destination is chosen, so it is loaded even when a later
        // branch replaces the answer page.
        var answer = await AssetsHelper.OpenAppPackageFileAsync(answerFile);
        AppNavigationViewModel.Destination nextPage = AppNavigation.Definition(
            "contactDeveloperAnswer"
            , "Settings"
            , "CarInfoPage"
            , new Dictionary<string, object>
            {
                {"Answer",answer }
            });
        // On this route the "Answer" key carries the result of GetNextQuestion(), not the file
        // content read above.
        if (model.QuestionNumber >= 14)
            nextPage = AppNavigation.Definition(
                "contactDeveloperChooseQuestion"
                , "Settings"
                , "CarInfoPage"
                , new Dictionary<string, object>
                {
                    {"Answer",GetNextQuestion() }
                });
        if (typeof(MemoryStream) != model.GetType() && model.QuestionNumber >= 15)
             nextPage = AppNavigation.Definition("defaultContactDeveloperQuestion"
                 , "Settings"
                 , "CarInfoPage");
        AppNavigation.Go(nextPage);
    }

    private async void rbPurchase_Tapped(object? sender, EventArgs e)
    {
        // The bound question is looked up on the radio button's BindingContext first, and then on
        // its Source.
        var md = rbPurchase.BindingContext as IQuestion;
        if (md == null)
        {
            md = rbPurchase.Source as IQuestion;
        }
        if (md == null)
            return;
        var answerFile = $"Answers{Path.DirectorySeparatorChar}{md.AnswerResource}";
        if (!AssetsHelper.ExistsInAppPackageFile(answerFile))
        {
            // Unlike the next button, a missing file here goes to AppGuard rather than showing a
            // toast.
            AppGuard.GuardThrow(new FileNotFoundException("Answer file not found", md.AnswerResource));
            return;
        }
        AppNavigation.Go(AppNavigation.Definition(
            "contactDeveloperAnswer"
            , "Settings"
            , "CarInfoPage"
            , new Dictionary<string, object>
            {
                {"Answer",await AssetsHelper.OpenAppPackageFileAsync(answerFile) }
            }));
    }

    /// <summary>
    /// Binds the next button to the following question, so btnNext_Tapped reads that question as
    /// its model.
    /// </summary>
    private void PrepareForNextPage()
    {
        btnNext.BindingContext = GetNextQuestion();
    }
}
