using AndroidX.Car.App;
using AndroidX.Car.App.Model;
using AndroidX.Car.App.Validation;
using CarScannerMaui.CarPlay;

namespace CarScannerMaui.Droid.AndroidAuto
{
    /// <summary>The car app's service: the Android Auto host asks it for the session of a connected car.</summary>
    public class AACarAppService : CarAppService
    {
        public override HostValidator CreateHostValidator() => HostValidator.AllowAllHostsValidator;

        public override Session OnCreateSession() => new AASession();
    }

    /// <summary>The car screen's first page: dashboard, acceleration and connection status.</summary>
    public class AARootMenu(CarContext carContext) : Screen(carContext)
    {
        public override ITemplate OnGetTemplate() => new ListTemplate.Builder()
            .SetTitle(AppInfo.Current.Name)
            .SetSingleList(new ItemList.Builder()
                .AddItem(Row(Translate.GetString("carPlay_Dashboard"), () => ScreenManager.Push(new AADashboardListScreen(CarContext, CarPlayManager.Instance.CarPlayDelegate))))
                .AddItem(Row(Translate.GetString("carPlay_Acceleration"), () => ScreenManager.Push(new AAAccelerationScreen(CarContext))))
                .AddItem(Row(Translate.GetString("carPlay_Connection"), () => ScreenManager.Push(new AAConnectionStatusScreen(CarContext))))
                .Build())
            .Build();

        internal static Row Row(string title, System.Action clicked) =>
            new Row.Builder().SetTitle(title).SetOnClickListener(new UniversalOnClickListener(clicked)).Build();

        /// <summary>Rows of label and value (no click), at most max of them, and the action if any.</summary>
        internal static Pane Pane(IEnumerable<KeyValuePair<string, string>>? values, int max, TemplateAction? action = null)
        {
            var pane = new Pane.Builder();
            if (action != null)
                pane.AddAction(action);
            foreach (var value in (values ?? []).Take(max > 0 ? max : 10))
                pane.AddRow(new Row.Builder().SetTitle(value.Key).AddText(value.Value).Build());
            return pane.Build();
        }
    }

    /// <summary>The dashboard's pages; tapping one opens it (through the delegate, which tells CarPlayManager).</summary>
    public class AADashboardListScreen(CarContext carContext, ICarPlayDelegate carPlayDelegate) : Screen(carContext)
    {
        public List<KeyValuePair<string, int>> Values { get; set; } = [.. CarPlayManager.Instance.DashboardModel?.ListOfPages ?? []];

        public override ITemplate OnGetTemplate()
        {
            var list = new ItemList.Builder().SetNoItemsMessage(Translate.GetString("carPlay_EmptyDashboardPage1"));
            foreach (var page in Values.Take(carPlayDelegate.MaxListItems > 0 ? carPlayDelegate.MaxListItems : 10))
                list.AddItem(AARootMenu.Row(page.Key, () => carPlayDelegate.OnUserSelectedDashboardPageIndex(page.Value)));
            return new ListTemplate.Builder()
                .SetTitle(Translate.GetString("carPlay_Dashboard"))
                .SetHeaderAction(TemplateAction.Back)
                .SetSingleList(list.Build())
                .Build();
        }
    }

    /// <summary>One dashboard page: its items' labels and live values.</summary>
    public class AADashboardPageScreen(CarContext carContext, string title) : Screen(carContext)
    {
        public KeyValuePair<string, string>[] Values { get; set; } = [];

        public override ITemplate OnGetTemplate() => new PaneTemplate.Builder(AARootMenu.Pane(Values, CarPlayManager.Instance.CarPlayDelegate?.MaxTextItems ?? 0))
            .SetTitle(title)
            .SetHeaderAction(TemplateAction.Back)
            .Build();
    }

    /// <summary>The speed (its title) and the acceleration values.</summary>
    public class AAAccelerationScreen(CarContext carContext) : Screen(carContext)
    {
        public List<KeyValuePair<string, string>> Values { get; set; } = [];

        public string Title { get; set; } = "";

        public override ITemplate OnGetTemplate() => new PaneTemplate.Builder(AARootMenu.Pane(Values, CarPlayManager.Instance.CarPlayDelegate?.MaxTextItems ?? 0))
            .SetTitle(Translate.GetString("carPlay_Acceleration") + (Title.Length > 0 ? ": " + Title : ""))
            .SetHeaderAction(TemplateAction.Back)
            .Build();
    }

    /// <summary>The adapter connection's status with the connect or disconnect button.</summary>
    public class AAConnectionStatusScreen(CarContext carContext) : Screen(carContext)
    {
        public KeyValuePair<string, string>[] Values { get; set; } = [];

        public ConnectButtonVisible Button { get; set; } = ConnectButtonVisible.Hidden;

        public override ITemplate OnGetTemplate()
        {
            var button = Button == ConnectButtonVisible.Hidden ? null : new TemplateAction.Builder()
                .SetTitle(Translate.GetString(Button == ConnectButtonVisible.Connect ? "Connect" : "Disconnect"))
                .SetOnClickListener(new UniversalOnClickListener(CarPlayManager.Instance.ConnectOrDisconnect))
                .Build();
            var pane = AARootMenu.Pane(Values, CarPlayManager.Instance.CarPlayDelegate?.MaxTextItems ?? 0, button);
            return new PaneTemplate.Builder(pane)
                .SetTitle(Translate.GetString("carPlay_Connection"))
                .SetHeaderAction(TemplateAction.Back)
                .Build();
        }
    }

    /// <summary>A message the driver dismisses with back; the first of its variants is shown.</summary>
    public class AAAlertScreen(CarContext carContext, string[] messageVariants) : Screen(carContext)
    {
        public override ITemplate OnGetTemplate() => new MessageTemplate.Builder(messageVariants.FirstOrDefault() ?? "")
            .SetTitle(AppInfo.Current.Name)
            .SetHeaderAction(TemplateAction.Back)
            .Build();
    }

    /// <summary>A message without back: it stays until the app hides it.</summary>
    public class AANonDismissableAlertScreen(CarContext carContext, string message) : Screen(carContext)
    {
        public override ITemplate OnGetTemplate() => new MessageTemplate.Builder(message)
            .SetTitle(AppInfo.Current.Name)
            .Build();
    }
}
