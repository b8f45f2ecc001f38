// Stand-in for Android Auto's car app library (AndroidX.Car.App, .Model, .Constraints): a car
// session with its lifecycle, the screen stack (ScreenManager) and the host's content limits.
// AndroidHost.StartCarSession plays the car host's part: it asks the service for a session, takes
// its first screen and moves its lifecycle to resumed. The templates (list, pane, message) are what
// the car's screen shows: each drawing is printed as "[car]" lines, and CarScreen clicks a row or
// action by its title as a driver's tap would.
using Android.Content;
using AndroidX.Car.App.Constraints;

namespace AndroidX.Car.App
{
    public sealed class CarContext : Java.Lang.Object
    {
        internal CarContext()
        {
            ScreenManager = new ScreenManager();
            ConstraintManager = new ConstraintManager();
        }

        internal ScreenManager ScreenManager { get; }

        internal ConstraintManager ConstraintManager { get; }

        public Java.Lang.Object GetCarService(Java.Lang.Class serviceClass)
        {
            if (serviceClass.Type == typeof(ScreenManager))
                return ScreenManager;
            if (serviceClass.Type == typeof(ConstraintManager))
                return ConstraintManager;
            throw new ArgumentException("Car service not found: " + serviceClass.Name);
        }
    }

    public abstract class Session : Java.Lang.Object
    {
        protected Session()
        {
            CarContext = new CarContext();
            Lifecycle = new AndroidX.Lifecycle.Lifecycle();
        }

        public CarContext CarContext { get; }

        public AndroidX.Lifecycle.Lifecycle Lifecycle { get; }

        public abstract Screen OnCreateScreen(Intent intent);
    }

    public interface IOnScreenResultListener : Android.Runtime.IJavaObject
    {
        void OnScreenResult(Java.Lang.Object result);
    }

    public abstract class Screen : Java.Lang.Object
    {
        protected Screen(CarContext carContext)
        {
            CarContext = carContext;
        }

        public CarContext CarContext { get; }

        public ScreenManager ScreenManager => CarContext.ScreenManager;

        /// <summary>Asks for a new template: the car host draws the top screen again.</summary>
        public void Invalidate()
        {
            if (ScreenManager.Top == this)
                Draw();
        }

        /// <summary>The template the car host drew last.</summary>
        internal AndroidX.Car.App.Model.ITemplate Template { get; private set; }

        internal void Draw()
        {
            Template = OnGetTemplate();
            AndroidX.Car.App.Model.CarScreen.Print(Template);
        }

        public abstract AndroidX.Car.App.Model.ITemplate OnGetTemplate();
    }

    public sealed class ScreenManager : Java.Lang.Object
    {
        private readonly Stack<Screen> _stack = new();

        internal ScreenManager()
        {
        }

        public Screen Top => _stack.Count > 0 ? _stack.Peek() : null;

        public void Push(Screen screen)
        {
            _stack.Push(screen);
            screen.Draw();
        }

        /// <summary>Pops the top screen; the root screen stays.</summary>
        public void Pop()
        {
            if (_stack.Count <= 1)
                return;
            _stack.Pop();
            Top.Draw();
        }
    }

    public abstract class CarAppService : Java.Lang.Object
    {
        public abstract Validation.HostValidator CreateHostValidator();

        public abstract Session OnCreateSession();
    }
}

namespace AndroidX.Car.App.Validation
{
    public sealed class HostValidator : Java.Lang.Object
    {
        private HostValidator()
        {
        }

        public static HostValidator AllowAllHostsValidator { get; } = new();
    }
}

namespace AndroidX.Car.App.Model
{
    public interface ITemplate : Android.Runtime.IJavaObject
    {
    }

    public interface IOnClickListener : Android.Runtime.IJavaObject
    {
        void OnClick();
    }

    /// <summary>A tappable line of a list or pane: a title, text lines and a click listener.</summary>
    public sealed class Row : Java.Lang.Object
    {
        public string Title { get; private set; } = "";
        public IList<string> Texts { get; } = new List<string>();
        public IOnClickListener OnClickListener { get; private set; }

        public sealed class Builder
        {
            private readonly Row _row = new();
            public Builder SetTitle(string title) { _row.Title = title; return this; }
            public Builder AddText(string text) { _row.Texts.Add(text); return this; }
            public Builder SetOnClickListener(IOnClickListener listener) { _row.OnClickListener = listener; return this; }
            public Row Build() => _row;
        }
    }

    /// <summary>
    /// A button of a template (Android's Model.Action, named TemplateAction here so that System.Action stays
    /// unambiguous in the files importing this namespace); Back is the header's back arrow (pops the screen).
    /// </summary>
    public sealed class TemplateAction : Java.Lang.Object
    {
        public static TemplateAction Back { get; } = new() { Title = "back" };
        public string Title { get; private set; } = "";
        public IOnClickListener OnClickListener { get; private set; }

        public sealed class Builder
        {
            private readonly TemplateAction _action = new();
            public Builder SetTitle(string title) { _action.Title = title; return this; }
            public Builder SetOnClickListener(IOnClickListener listener) { _action.OnClickListener = listener; return this; }
            public TemplateAction Build() => _action;
        }
    }

    public sealed class ItemList : Java.Lang.Object
    {
        public IList<Row> Items { get; } = new List<Row>();
        public string NoItemsMessage { get; private set; } = "";

        public sealed class Builder
        {
            private readonly ItemList _list = new();
            public Builder AddItem(Row row) { _list.Items.Add(row); return this; }
            public Builder SetNoItemsMessage(string message) { _list.NoItemsMessage = message; return this; }
            public ItemList Build() => _list;
        }
    }

    public sealed class Pane : Java.Lang.Object
    {
        public IList<Row> Rows { get; } = new List<Row>();
        public IList<TemplateAction> Actions { get; } = new List<TemplateAction>();

        public sealed class Builder
        {
            private readonly Pane _pane = new();
            public Builder AddRow(Row row) { _pane.Rows.Add(row); return this; }
            public Builder AddAction(TemplateAction action) { _pane.Actions.Add(action); return this; }
            public Pane Build() => _pane;
        }
    }

    /// <summary>The common part of the templates: a title, the header action and the rows and buttons shown.</summary>
    public abstract class Template : Java.Lang.Object, ITemplate
    {
        public string Title { get; protected set; } = "";
        public TemplateAction HeaderAction { get; protected set; }
        internal abstract IEnumerable<Row> Rows { get; }
        internal virtual IEnumerable<TemplateAction> Actions => [];
        internal virtual string Message => null;
    }

    public sealed class ListTemplate : Template
    {
        public ItemList SingleList { get; private set; }
        internal override IEnumerable<Row> Rows => SingleList?.Items ?? [];
        internal override string Message => SingleList is { Items.Count: 0 } list && list.NoItemsMessage.Length > 0 ? list.NoItemsMessage : null;

        public sealed class Builder
        {
            private readonly ListTemplate _t = new();
            public Builder SetTitle(string title) { _t.Title = title; return this; }
            public Builder SetHeaderAction(TemplateAction action) { _t.HeaderAction = action; return this; }
            public Builder SetSingleList(ItemList list) { _t.SingleList = list; return this; }
            public ListTemplate Build() => _t;
        }
    }

    public sealed class PaneTemplate : Template
    {
        private Pane _pane;
        internal override IEnumerable<Row> Rows => _pane.Rows;
        internal override IEnumerable<TemplateAction> Actions => _pane.Actions;

        public sealed class Builder(Pane pane)
        {
            private readonly PaneTemplate _t = new() { _pane = pane };
            public Builder SetTitle(string title) { _t.Title = title; return this; }
            public Builder SetHeaderAction(TemplateAction action) { _t.HeaderAction = action; return this; }
            public PaneTemplate Build() => _t;
        }
    }

    public sealed class MessageTemplate : Template
    {
        private string _message = "";
        private readonly List<TemplateAction> _actions = [];
        internal override IEnumerable<Row> Rows => [];
        internal override IEnumerable<TemplateAction> Actions => _actions;
        internal override string Message => _message;

        public sealed class Builder(string message)
        {
            private readonly MessageTemplate _t = new() { _message = message };
            public Builder SetTitle(string title) { _t.Title = title; return this; }
            public Builder SetHeaderAction(TemplateAction action) { _t.HeaderAction = action; return this; }
            public Builder AddAction(TemplateAction action) { _t._actions.Add(action); return this; }
            public MessageTemplate Build() => _t;
        }
    }

    /// <summary>The car's screen: prints each template drawn and taps what it shows.</summary>
    public static class CarScreen
    {
        /// <summary>Prints the template as the head unit shows it: "[car] == title", its message, rows and buttons.</summary>
        internal static void Print(ITemplate template)
        {
            if (template is not Template t)
                return;
            var lines = new List<string> { "[car] == " + t.Title + (t.HeaderAction == TemplateAction.Back ? "  (back)" : "") };
            if (t.Message != null)
                lines.Add("[car]   " + t.Message.Replace("\n", " "));
            foreach (var row in t.Rows)
                lines.Add("[car]   " + row.Title + (row.Texts.Count > 0 ? ": " + string.Join(" | ", row.Texts) : ""));
            foreach (var action in t.Actions)
                lines.Add("[car]   [" + action.Title + "]");
            Console.WriteLine(string.Join(Environment.NewLine, lines));
        }

        /// <summary>Taps the row or button showing title on the top screen ("#N": the N-th row), or the back arrow for "back". Null when done, else why not.</summary>
        public static string Tap(Session session, string title)
        {
            var manager = session.CarContext.ScreenManager;
            if (title == "back")
            {
                manager.Pop();
                return null;
            }
            if (manager.Top?.Template is not Template t)
                return "the car screen shows nothing";
            // "#N" taps the N-th row (a row without a title can only be tapped by its place).
            var byPlace = title.StartsWith('#') && int.TryParse(title[1..], out var n) ? t.Rows.ElementAtOrDefault(n - 1) : null;
            var listener = (byPlace ?? t.Rows.FirstOrDefault(r => r.Title == title))?.OnClickListener
                ?? t.Actions.FirstOrDefault(a => a.Title == title)?.OnClickListener;
            if (listener == null)
                return $"the car screen shows no \"{title}\"";
            listener.OnClick();
            return null;
        }

        /// <summary>The texts the top screen shows now (its title, message, rows and buttons), as printed.</summary>
        public static string Shown(Session session)
        {
            var t = session.CarContext.ScreenManager.Top?.Template as Template;
            if (t == null)
                return "";
            return string.Join("\n", new[] { t.Title, t.Message ?? "" }
                .Concat(t.Rows.Select(r => r.Title + (r.Texts.Count > 0 ? ": " + string.Join(" | ", r.Texts) : "")))
                .Concat(t.Actions.Select(a => "[" + a.Title + "]")));
        }
    }
}

namespace AndroidX.Car.App.Constraints
{
    /// <summary>The car host's limits on list and pane sizes (those of a typical head unit).</summary>
    public sealed class ConstraintManager : Java.Lang.Object
    {
        public const int ContentLimitTypeList = 0;
        public const int ContentLimitTypeGrid = 1;
        public const int ContentLimitTypePlace = 2;
        public const int ContentLimitTypeRouteList = 3;
        public const int ContentLimitTypePane = 4;

        internal ConstraintManager()
        {
        }

        public int GetContentLimit(int contentLimitType) => contentLimitType == ContentLimitTypePane ? 4 : 6;
    }
}
