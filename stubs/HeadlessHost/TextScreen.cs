// Stand-in for the phone's screen: prints the current page of the window as an indented text tree
// and carries out typed commands (tap, hold, type, pick, back, answer, wait, shot, tree, quit)
// through MAUI's own entry points, so the pages' own handlers and commands run.
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using SkiaSharp;
using SkiaSharp.Views.Maui.Controls;

namespace HeadlessHost;

internal sealed class TextScreen
{
    private static readonly FieldInfo? NameScopeValues =
        typeof(NameScope).GetField("_values", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly MethodInfo? SendTapped =
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly MethodInfo? CellOnTapped =
        typeof(Cell).GetMethod("OnTapped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

    private readonly MainLoop _loop;
    private readonly Window _window;
    private readonly IMauiContext _context;
    private readonly Dialogs _dialogs;
    private readonly ConcurrentQueue<string> _commands = new();
    private readonly ConditionalWeakTable<ItemsView, Dictionary<object, Element>> _realized = new();
    private readonly Dictionary<Element, (ItemsView View, object Item)> _itemRoots = new();
    private volatile bool _endOfInput;

    public TextScreen(MainLoop loop, Window window, IMauiContext context, Dialogs dialogs)
    {
        _loop = loop;
        _window = window;
        _context = context;
        _dialogs = dialogs;
        // A platform makes a page's view as the page is pushed, before its navigation events.
        _window.DescendantAdded += (_, e) => { if (e.Element is Page) GiveHandlers(); };
    }

    public void Run()
    {
        var reader = new Thread(ReadInput) { IsBackground = true, Name = "HeadlessHost stdin" };
        reader.Start();
        Settle(TimeSpan.FromSeconds(3));
        PrintTree();

        DateTime? waitUntil = null;
        while (true)
        {
            _loop.RunPending();
            GiveHandlers();
            if (waitUntil is { } until)
            {
                if (DateTime.UtcNow < until)
                {
                    _loop.WaitForWork(until - DateTime.UtcNow);
                    continue;
                }
                waitUntil = null;
                PrintTree();
                continue;
            }
            if (_commands.TryDequeue(out var line))
            {
                Console.WriteLine("> " + line);
                var (command, rest) = SplitFirst(line);
                switch (command.ToLowerInvariant())
                {
                    case "quit":
                    case "exit":
                        End();
                        return;
                    case "wait":
                        if (int.TryParse(rest, NumberStyles.Integer, CultureInfo.InvariantCulture, out var ms) && ms >= 0)
                            waitUntil = DateTime.UtcNow.AddMilliseconds(ms);
                        else
                        {
                            Console.WriteLine("! wait needs a number of milliseconds");
                            PrintTree();
                        }
                        continue;
                }
                string? error;
                try
                {
                    error = Execute(command.ToLowerInvariant(), rest);
                }
                catch (Exception ex)
                {
                    var inner = ex is TargetInvocationException { InnerException: { } ie } ? ie : ex;
                    Console.Error.WriteLine("[unhandled] " + inner);
                    Host.RaiseUnhandled(inner);
                    error = $"{command} failed: {inner.GetType().Name}: {inner.Message}";
                }
                if (error != null)
                    Console.WriteLine("! " + error);
                Settle(TimeSpan.FromSeconds(2));
                PrintTree();
                continue;
            }
            if (_endOfInput && _commands.IsEmpty)
            {
                Settle(TimeSpan.FromSeconds(2));
                End();
                return;
            }
            _loop.WaitForWork(TimeSpan.FromMilliseconds(100));
        }
    }

    private void End()
    {
        Console.WriteLine("[host] end");
        Console.Out.Flush();
        Environment.Exit(0);
    }

    private void ReadInput()
    {
        while (Console.In.ReadLine() is { } line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith('#'))
                continue;
            _commands.Enqueue(line);
            _loop.Wake();
        }
        _endOfInput = true;
        _loop.Wake();
    }

    private void Settle(TimeSpan limit)
    {
        var end = DateTime.UtcNow + limit;
        do
        {
            _loop.Settle(TimeSpan.FromMilliseconds(100), end - DateTime.UtcNow);
        }
        while (GiveHandlers() && DateTime.UtcNow < end);
    }

    // Pages on the window get a handler, as a platform gives the pages it shows: MAUI then counts
    // them as shown (alerts go straight to the window) and finishes their navigation requests.
    private bool GiveHandlers()
    {
        bool gave = false;
        foreach (var page in ShownPages())
        {
            if (page.Handler == null)
            {
                page.Handler = new HeadlessPageHandler(_context);
                gave = true;
            }
        }
        return gave;
    }

    private IEnumerable<Page> ShownPages()
    {
        var roots = new List<Page>();
        if (_window.Page != null)
            roots.Add(_window.Page);
        roots.AddRange(_window.Navigation.ModalStack);
        foreach (var root in roots)
        {
            for (var page = root; page != null; page = Inner(page))
                yield return page;
        }
    }

    // ---- what is shown ----

    private Page? TopPage() => _window.Navigation.ModalStack.LastOrDefault() ?? _window.Page;

    private static Page? Inner(Page page) => page switch
    {
        NavigationPage navigation => navigation.CurrentPage,
        Shell shell => shell.CurrentPage == shell ? null : shell.CurrentPage,
        TabbedPage tabbed => tabbed.CurrentPage,
        FlyoutPage flyout => flyout.IsPresented ? flyout.Flyout : flyout.Detail,
        _ => null,
    };

    private static Page Current(Page page)
    {
        while (Inner(page) is { } inner)
            page = inner;
        return page;
    }

    private sealed record Node(object Target, int Depth, string Line, string? Name, string? Text);

    private sealed record Choice(string Kind, string Title, bool Selected, Action Select);

    private List<Node> Collect(out Page? shown, out string header)
    {
        var nodes = new List<Node>();
        _itemRoots.Clear();
        var top = TopPage();
        shown = top == null ? null : Current(top);
        if (top == null || shown == null)
        {
            header = "== (the window has no page)";
            return nodes;
        }
        var context = new List<string>();
        for (Page? page = top; page != null; page = Inner(page))
        {
            if (page is NavigationPage navigation)
                context.Add($"NavigationPage {navigation.Navigation.NavigationStack.Count} deep");
            if (page is Shell shell)
            {
                context.Add($"Shell {shell.CurrentState?.Location}");
                var items = shell.Items.Where(i => i.IsVisible).ToList();
                foreach (var item in items.Count > 1 ? items : new List<ShellItem>())
                    nodes.Add(ChoiceNode(new Choice("FlyoutItem", item.Title, item == shell.CurrentItem, () => shell.CurrentItem = item)));
                if (shell.CurrentItem is { } current && current.Items.Count > 1)
                {
                    foreach (var section in current.Items.Where(s => s.IsVisible))
                        nodes.Add(ChoiceNode(new Choice("Tab", section.Title, section == current.CurrentItem, () => current.CurrentItem = section)));
                }
            }
            if (page is TabbedPage tabbed)
            {
                foreach (var child in tabbed.Children)
                    nodes.Add(ChoiceNode(new Choice("Tab", child.Title, child == tabbed.CurrentPage, () => tabbed.CurrentPage = child)));
            }
            if (page is FlyoutPage flyout)
                context.Add(flyout.IsPresented ? "flyout open" : "flyout closed");
        }
        var modal = _window.Navigation.ModalStack.Count;
        if (modal > 0)
            context.Add($"modal {modal}");
        header = $"== {shown.GetType().Name}{NamePart(shown)} \"{Flat(shown.Title)}\"" + (context.Count > 0 ? "  (" + string.Join(", ", context) + ")" : "");

        Walk(shown, 0, nodes);

        var toolbar = new List<ToolbarItem>();
        for (Page? page = top; page != null; page = Inner(page))
            toolbar.AddRange(page.ToolbarItems);
        foreach (var item in toolbar)
            nodes.Add(new Node(item, 0, "toolbar " + Describe(item), NameOf(item), TextOf(item)));
        return nodes;
    }

    private static Node ChoiceNode(Choice choice) =>
        new(choice, 0, $"{choice.Kind} \"{Flat(choice.Title)}\"" + (choice.Selected ? " [selected]" : ""), null, choice.Title);

    private void Walk(Element element, int depth, List<Node> nodes)
    {
        nodes.Add(new Node(element, depth, Describe(element), NameOf(element), TextOf(element)));
        if (element is VisualElement { IsVisible: false })
            return;
        switch (element)
        {
            case ItemsView items:
                WalkItems(items, depth + 1, nodes);
                return;
            case ListView list:
                foreach (var entry in (IEnumerable)list.TemplatedItems)
                {
                    if (entry is Cell cell)
                        Walk(cell, depth + 1, nodes);
                    else if (entry is IEnumerable group)
                        foreach (var inner in group.OfType<Cell>())
                            Walk(inner, depth + 1, nodes);
                }
                return;
            case TableView table:
                foreach (var section in table.Root)
                {
                    nodes.Add(new Node(section, depth + 1, $"TableSection \"{Flat(section.Title)}\"", null, section.Title));
                    foreach (var cell in section)
                        Walk(cell, depth + 2, nodes);
                }
                return;
            case ViewCell viewCell:
                if (viewCell.View != null)
                    Walk(viewCell.View, depth + 1, nodes);
                return;
        }
        if (element is IVisualTreeElement tree)
        {
            foreach (var child in tree.GetVisualChildren().OfType<Element>())
                Walk(child, depth + 1, nodes);
        }
    }

    // CollectionView / CarouselView items are made from their template here, as a platform
    // realizes them, and kept while their item stays in the source.
    private void WalkItems(ItemsView items, int depth, List<Node> nodes)
    {
        // Every item in the source gets a view, not only the items on screen as a virtualizing
        // platform CollectionView would realize them. So item templates run for all items. Items
        // are matched by Equals, so equal items share one view.
        var realized = _realized.GetOrCreateValue(items);
        var seen = new HashSet<object>();
        var source = items.ItemsSource?.Cast<object?>().Where(i => i != null).Cast<object>().ToList() ?? new List<object>();
        bool grouped = items is GroupableItemsView { IsGrouped: true };
        if (source.Count == 0)
        {
            switch (items.EmptyView)
            {
                case View view:
                    Walk(view, depth, nodes);
                    break;
                case { } empty:
                    nodes.Add(new Node(items, depth, $"(empty) \"{Flat(empty.ToString())}\"", null, null));
                    break;
            }
        }
        foreach (var entry in source)
        {
            if (grouped && entry is IEnumerable group && entry is not string)
            {
                nodes.Add(new Node(items, depth, $"Group \"{Flat(entry.ToString())}\"", null, null));
                foreach (var item in group.Cast<object?>().Where(i => i != null).Cast<object>())
                    WalkItem(items, item, depth + 1, nodes, realized, seen);
            }
            else
                WalkItem(items, entry, depth, nodes, realized, seen);
        }
        foreach (var gone in realized.Keys.Where(k => !seen.Contains(k)).ToList())
            realized.Remove(gone);
    }

    private void WalkItem(ItemsView items, object item, int depth, List<Node> nodes, Dictionary<object, Element> realized, HashSet<object> seen)
    {
        seen.Add(item);
        if (!realized.TryGetValue(item, out var view))
        {
            var template = items.ItemTemplate;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, items);
            var content = template?.CreateContent();
            view = content switch
            {
                ViewCell cell => cell.View,
                View v => v,
                _ => null,
            };
            if (view != null)
            {
                view.BindingContext = item;
                view.Parent = items;
                realized[item] = view;
            }
        }
        if (view == null)
        {
            nodes.Add(new Node(new ItemChoice(items, item), depth, $"Item \"{Flat(item.ToString())}\"", null, item.ToString()));
            return;
        }
        _itemRoots[view] = (items, item);
        Walk(view, depth, nodes);
    }

    private sealed record ItemChoice(ItemsView View, object Item);

    private void PrintTree()
    {
        var nodes = Collect(out _, out var header);
        Console.WriteLine(header);
        foreach (var node in nodes)
            Console.WriteLine(new string(' ', node.Depth * 2) + node.Line);
        foreach (var dialog in _dialogs.Describe())
            Console.WriteLine("pending " + dialog);
        Console.WriteLine("==");
    }

    private string Describe(object target)
    {
        var parts = new List<string> { target.GetType().Name };
        if (target is Element element && NameOf(element) is { } name)
            parts.Add("#" + name);
        if (TextOf(target) is { } text)
            parts.Add($"\"{Flat(text)}\"");
        if (target is Entry or Editor or SearchBar && target is InputView { Placeholder: { Length: > 0 } placeholder })
            parts.Add($"placeholder=\"{Flat(placeholder)}\"");
        if (ValueOf(target) is { } value)
            parts.Add("value=" + value);
        if (target is VisualElement { IsEnabled: false } || target is MenuItem { IsEnabled: false } || target is Cell { IsEnabled: false })
            parts.Add("[disabled]");
        if (target is VisualElement { IsVisible: false })
            parts.Add("[hidden]");
        return string.Join(" ", parts);
    }

    private string NamePart(Element element) => NameOf(element) is { } name ? " #" + name : "";

    private static string? NameOf(Element element)
    {
        if (!string.IsNullOrEmpty(element.StyleId))
            return element.StyleId;
        if (NameScopeValues == null)
            return null;
        for (Element? scope = element; scope != null; scope = scope.Parent)
        {
            if (NameScope.GetNameScope(scope) is NameScope names
                && NameScopeValues.GetValue(names) is Dictionary<object, string> values
                && values.TryGetValue(element, out var name))
                return name;
        }
        return null;
    }

    private static string? TextOf(object target) => target switch
    {
        Label label => label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text,
        Button button => button.Text,
        RadioButton radio => radio.Content as string,
        Page page => page.Title,
        MenuItem item => item.Text,
        TextCell cell => string.IsNullOrEmpty(cell.Detail) ? cell.Text : cell.Text + " / " + cell.Detail,
        SwitchCell cell => cell.Text,
        EntryCell cell => cell.Label,
        Picker picker => picker.Title,
        Span span => span.Text,
        Choice choice => choice.Title,
        _ => null,
    };

    private static string? ValueOf(object target) => target switch
    {
        InputView input when target is Entry or Editor or SearchBar => $"\"{Flat(input.Text)}\"",
        Switch toggle => toggle.IsToggled ? "on" : "off",
        CheckBox check => check.IsChecked ? "checked" : "unchecked",
        RadioButton radio => radio.IsChecked ? "on" : "off",
        Picker picker => picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? $"\"{Flat(picker.Items[picker.SelectedIndex])}\"" : "(none)",
        Slider slider => slider.Value.ToString(CultureInfo.InvariantCulture),
        Stepper stepper => stepper.Value.ToString(CultureInfo.InvariantCulture),
        ProgressBar progress => progress.Progress.ToString(CultureInfo.InvariantCulture),
        ActivityIndicator busy => busy.IsRunning ? "running" : "stopped",
        DatePicker date => date.Date?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
        TimePicker time => time.Time?.ToString(),
        SwitchCell cell => cell.On ? "on" : "off",
        EntryCell cell => $"\"{Flat(cell.Text)}\"",
        _ => null,
    };

    private static string Flat(string? text) => (text ?? "").Replace("\r", "").Replace("\n", "\\n");

    // ---- commands ----

    private string? Execute(string command, string rest)
    {
        switch (command)
        {
            case "tree":
                return null;
            case "help":
                Console.WriteLine("commands: tree | tap NAME|TEXT | hold NAME|TEXT | type NAME TEXT | pick NAME ITEM | back | answer TEXT | wait MS | shot NAME FILE.png | quit (NAME may be @N: the Nth line of the printed tree below its == header)");
                return null;
            case "tap":
                return Find(rest, out var tapped) ?? Tap(tapped!);
            case "hold":
                return Find(rest, out var held) ?? Hold(held!);
            case "type":
            {
                var (name, text) = SplitFirst(rest);
                return Find(name, out var node) ?? TypeInto(node!, text);
            }
            case "pick":
            {
                var (name, item) = SplitFirst(rest);
                return Find(name, out var node) ?? Pick(node!, Unquote(item));
            }
            case "back":
                return Back();
            case "answer":
                return _dialogs.Answer(Unquote(rest));
            case "shot":
            {
                var (name, file) = SplitFirst(rest);
                return Find(name, out var node) ?? Shot(node!, Unquote(file));
            }
            default:
                return $"unknown command \"{command}\" (help lists them)";
        }
    }

    private string? Find(string query, out Node? found)
    {
        query = Unquote(query);
        found = null;
        if (query.Length == 0)
            return "say which element (its name or its text)";
        var nodes = Collect(out _, out _);
        found = nodes.FirstOrDefault(n => n.Name == query)
            ?? nodes.FirstOrDefault(n => n.Text == query)
            ?? nodes.FirstOrDefault(n => n.Text != null && string.Equals(n.Text.Trim(), query, StringComparison.OrdinalIgnoreCase))
            ?? (query[0] == '@' && int.TryParse(query[1..], out var place) && place >= 1 && place <= nodes.Count ? nodes[place - 1] : null);
        return found == null ? $"nothing named or showing \"{query}\" on this page" : null;
    }

    private static string? Refuse(object target, string what)
    {
        if (target is VisualElement { IsVisible: false })
            return $"{what} is hidden";
        if (target is VisualElement { IsEnabled: false } || target is MenuItem { IsEnabled: false } || target is Cell { IsEnabled: false })
            return $"{what} is disabled";
        return null;
    }

    private string? Tap(Node node)
    {
        var what = node.Line;
        // A tap reaches the element found by name or text even when another view covers it or it
        // is scrolled out of sight, where a real touch could not reach it.
        if (Refuse(node.Target, what) is { } refusal)
            return refusal;
        for (object? target = node.Target; target != null;)
        {
            if (TapOnce(target))
                return null;
            if (target is Element element && _itemRoots.TryGetValue(element, out var owner))
                return SelectItem(owner.View, owner.Item) ? null : $"nothing answers a tap on {what}";
            if (target is Element { Parent: { } parent and not Page } && parent is not ItemsView && parent is not ListView)
                target = parent;
            else
                target = null;
        }
        return $"nothing answers a tap on {what}";
    }

    private bool TapOnce(object target)
    {
        bool done = CallBehaviors(target, "HandleHostTap") | RaiseGesture(target, "Tapped", "RaiseDown", "RaiseUp", "RaiseTapped");
        switch (target)
        {
            case Button button:
                button.SendPressed();
                button.SendReleased();
                button.SendClicked();
                done = true;
                break;
            case ImageButton imageButton:
                imageButton.SendPressed();
                imageButton.SendReleased();
                imageButton.SendClicked();
                done = true;
                break;
            case Switch toggle:
                toggle.IsToggled = !toggle.IsToggled;
                done = true;
                break;
            case CheckBox check:
                check.IsChecked = !check.IsChecked;
                done = true;
                break;
            case RadioButton radio:
                radio.IsChecked = true;
                done = true;
                break;
            case MenuItem item:
                ((IMenuItemController)item).Activate();
                done = true;
                break;
            case Cell cell:
                TapCell(cell);
                done = true;
                break;
            case Choice choice:
                choice.Select();
                done = true;
                break;
            case ItemChoice itemChoice:
                done = SelectItem(itemChoice.View, itemChoice.Item);
                break;
        }
        if (target is View view && SendTapped != null)
        {
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            var single = taps.Where(t => t.NumberOfTapsRequired <= 1).ToList();
            foreach (var tap in single.Count > 0 ? single : taps)
            {
                SendTapped.Invoke(tap, new object?[] { view, null });
                done = true;
            }
        }
        return done;
    }

    private static void TapCell(Cell cell)
    {
        if (cell is SwitchCell switchCell)
            switchCell.On = !switchCell.On;
        if (cell.Parent is ListView list && !list.IsGroupingEnabled)
        {
            int index = 0;
            foreach (var entry in (IEnumerable)list.TemplatedItems)
            {
                if (entry == cell)
                {
                    list.NotifyRowTapped(index, cell);
                    return;
                }
                index++;
            }
        }
        if (cell.Parent is ListView grouped)
            grouped.SelectedItem = cell.BindingContext;
        CellOnTapped?.Invoke(cell, null);
    }

    private static bool SelectItem(ItemsView items, object item)
    {
        if (items is not SelectableItemsView selectable || selectable.SelectionMode == SelectionMode.None)
            return false;
        if (selectable.SelectionMode == SelectionMode.Single)
            selectable.SelectedItem = item;
        else if (selectable.SelectedItems.Contains(item))
            selectable.SelectedItems.Remove(item);
        else
            selectable.SelectedItems.Add(item);
        return true;
    }

    private string? Hold(Node node)
    {
        if (Refuse(node.Target, node.Line) is { } refusal)
            return refusal;
        for (object? target = node.Target; target != null; target = (target as Element)?.Parent is { } parent and not Page ? parent : null)
        {
            if (CallBehaviors(target, "HandleHostLongPress") | RaiseGesture(target, "LongPressed", "RaiseDown", "RaiseLongPressing", "RaiseLongPressed", "RaiseUp"))
                return null;
        }
        return $"nothing answers a long press on {node.Line}";
    }

    // A gesture-aware view (the MR.Gestures stand-in's controls: public Raise* methods) answers when
    // a handler is attached to its gesture event; the touch is raised as its events in order.
    private static bool RaiseGesture(object target, string gestureEvent, params string[] raises)
    {
        var handlers = target.GetType().GetEvent(gestureEvent) is { } info
            ? info.DeclaringType!.GetField(gestureEvent, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(target)
            : null;
        if (handlers == null || target.GetType().GetMethod("RaiseTapped", Type.EmptyTypes) == null)
            return false;
        foreach (var raise in raises)
            target.GetType().GetMethod(raise, Type.EmptyTypes)?.Invoke(target, null);
        return true;
    }

    private static bool CallBehaviors(object target, string method)
    {
        if (target is not VisualElement element)
            return false;
        bool called = false;
        foreach (var behavior in element.Behaviors.ToList())
        {
            var handler = behavior.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
            if (handler == null)
                continue;
            handler.Invoke(behavior, null);
            called = true;
        }
        return called;
    }

    private static string? TypeInto(Node node, string text)
    {
        text = Unquote(text);
        if (Refuse(node.Target, node.Line) is { } refusal)
            return refusal;
        switch (node.Target)
        {
            case InputView { IsReadOnly: true }:
                return $"{node.Line} is read-only";
            case Entry entry:
                // The whole text is set at once, so TextChanged fires once with the full value
                // rather than once per key as a phone keyboard would send it. Completed follows as
                // if return were pressed.
                entry.Text = text;
                entry.SendCompleted();
                return null;
            case Editor editor:
                editor.Text = text;
                editor.SendCompleted();
                return null;
            case SearchBar search:
                search.Text = text;
                search.OnSearchButtonPressed();
                return null;
            case EntryCell cell:
                cell.Text = text;
                cell.SendCompleted();
                return null;
            case Slider slider when double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value):
                slider.Value = value;
                return null;
            default:
                return $"{node.Line} takes no typing (Entry, Editor, SearchBar do; a Slider takes a number)";
        }
    }

    private static string? Pick(Node node, string item)
    {
        if (node.Target is not Picker picker)
            return $"{node.Line} is not a Picker";
        if (Refuse(picker, node.Line) is { } refusal)
            return refusal;
        int index = picker.Items.IndexOf(item);
        if (index < 0)
            index = picker.Items.ToList().FindIndex(i => string.Equals(i?.Trim(), item.Trim(), StringComparison.OrdinalIgnoreCase));
        if (index < 0)
            return $"the picker offers {string.Join(" | ", picker.Items.Select(i => $"\"{i}\""))}, not \"{item}\"";
        picker.SelectedIndex = index;
        return null;
    }

    // As Android's back key: the page shown on top gets it first (a NavigationPage pops, a Shell
    // goes back); if nothing takes it, a modal page is closed.
    private string? Back()
    {
        var top = TopPage();
        if (top == null)
            return "the window has no page";
        if (top.SendBackButtonPressed())
            return null;
        if (_window.Navigation.ModalStack.Count > 0)
        {
            _ = _window.Navigation.PopModalAsync();
            return null;
        }
        return "nothing to go back to (on a phone the app would now close)";
    }

    private static string? Shot(Node node, string file)
    {
        if (node.Target is not SKCanvasView canvas)
            return $"{node.Line} is not an SKCanvasView";
        if (file.Length == 0)
            return "say the file to write (shot NAME FILE.png)";
        using var image = canvas.Snapshot();
        using var png = image.Encode(SKEncodedImageFormat.Png, 100);
        var path = Path.GetFullPath(file);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        using (var stream = File.Create(path))
            png.SaveTo(stream);
        Console.WriteLine($"[shot] {image.Width}x{image.Height} -> {path}");
        return null;
    }

    private static (string Head, string Tail) SplitFirst(string text)
    {
        text = text.Trim();
        if (text.StartsWith('"'))
        {
            int close = text.IndexOf('"', 1);
            if (close > 0)
                return (text[1..close], text[(close + 1)..].Trim());
        }
        int space = text.IndexOf(' ');
        return space < 0 ? (text, "") : (text[..space], text[(space + 1)..].Trim());
    }

    private static string Unquote(string text)
    {
        text = text.Trim();
        return text.Length >= 2 && text[0] == '"' && text[^1] == '"' ? text[1..^1] : text;
    }
}
