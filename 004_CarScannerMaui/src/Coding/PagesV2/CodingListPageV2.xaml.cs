/*
 * Shows a searchable list of coding items. The constructor builds the list's row template in code,
 * and each row is bound to a `CodingListItem`. A `CodingListModel` arrives through Shell
 * navigation under the key "model"; the page stores it and passes it to `CopyFrom` on its own
 * bound model. `UpdateFilter` is then re-run on that query, on each navigation to the page and on
 * each search text change. Tapping a row opens an alert with the container's `InternalId` and
 * application name. A static helper reorders a model's `Containers` and `SelectedContainers` to
 * follow a given container sequence.
 */
using CarScannerMaui.Coding.MQB.Adaptations;
using Microsoft.Maui.Controls.Shapes;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace CarScannerMaui.Coding.PagesV2;

public partial class CodingListPageV2 : ContentPage, IQueryAttributable
{
    #region Lifecycle

    public CodingListPageV2()
    {
        log.WriteLine();

        InitializeComponent();
        BindingContext = codingListModel;

        cv.ItemTemplate =
            new DataTemplate(
                () =>
                {
                    // Each row has two auto-height text rows and an 8-unit spacer row. Its columns
                    // are auto, star and auto; only columns 0 and 2 are used.
                    var item =
                        new Grid
                        {
                            RowDefinitions =
                            {
                                new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) },
                                new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) },
                                new RowDefinition { Height = new GridLength(8, GridUnitType.Absolute) }
                            },
                            ColumnDefinitions =
                            {
                                new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto) },
                                new ColumnDefinition { Width = new GridLength(0, GridUnitType.Star) },
                                new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto) }
                            }
                        };

                    // Each row gets its own recognizer, so `item_Tapped` receives this `Grid` as
                    // sender and reads the row item from its `BindingContext`.
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += item_Tapped;
                    item.GestureRecognizers.Add(tap);

                    var title =
                        new Label
                        {
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Start,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            MaxLines = 3,
                            FontSize = 15,
                            TextColor = Application.Current!.UserAppTheme == AppTheme.Light ? Color.FromArgb("#FF000000") : Color.FromArgb("#FFEEEEEE"),
                            Margin = new Thickness(10, 8, 10, 8)
                        };

                    var sub =
                        new Label
                        {
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Start,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            MaxLines = 3,
                            FontSize = 11,
                            TextColor = Color.FromArgb("#FF01C200"),
                            Margin = new Thickness(10, 0, 10, 8)
                        };

                    var stetus =
                        new Image()
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            Margin = new Thickness(0, 0, 10, 0)
                        };

                    // These values replace the font sizes 15 and 11 set in the initializers above.
                    title.FontSize = UIService.GetFontSizeNormal;
                    sub.FontSize = UIService.GetFontSizeSmall;

                    title.SetBinding(Label.TextProperty, new Binding("Key"));
                    sub.SetBinding(Label.TextProperty, new Binding("NewValue"));
                    // The status image gets its source from the row's `Container` through the
                    // converter, which is constructed with `true`.
                    stetus.SetBinding(Image.SourceProperty, new Binding("Container", converter: new CodingContainerToColorWithStetusConverter(true)));

                    item.Add(title, 0, 0);
                    item.Add(sub, 0, 1);
                    item.Add(stetus, 2, 0);
                    // The image spans all three rows, so it sits vertically centred beside both
                    // labels and the spacer.
                    Grid.SetRowSpan(stetus, 3);

                    return item;
                });
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        log.WriteLine($"{nameof(query)}={JsonConvert.SerializeObject(query)}");

        // Nothing happens unless the key "model" is present and holds a `CodingListModel`.
        if (query.TryGetValue("model", out var obj) && obj is CodingListModel model)
        {
            this.model = model;
            codingListModel.CopyFrom(model);
            UpdateFilter();
        }
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        log.WriteLine();
        base.OnNavigatedTo(args);
        UpdateFilter();
        // Clearing the selection on return keeps an earlier row from staying highlighted.
        cv.SelectedItem = null;
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        log.WriteLine($"width={width} height={height}");
        base.OnSizeAllocated(width, height);
        // The list is kept at least as tall as the page minus the search bar.
        cv.MinimumHeightRequest = page.Height - searchBar.Bounds.Height;
    }

    #endregion

    #region Event's

    private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        log.WriteLine($"NewTextValue={e.NewTextValue}");
        UpdateFilter();
    }

    private void item_Tapped(object sender, EventArgs e)
    {
        try
        {
            log.WriteLine($"BindingContext={JsonConvert.SerializeObject((sender as BindableObject)!.BindingContext)}");

            // When `BindingContext` is not a `CodingListItem`, `as` yields null; the `!` does not
            // change that, so the check below returns early.
            var selected = ((sender as BindableObject)!.BindingContext as CodingListItem)!;

            if (selected == null)
            {
                return;
            }

            log.WriteLine($"selected={JsonConvert.SerializeObject(selected)}");
            // The alert's task is not awaited, so the `finally` block runs at once. The
            // application name falls back to "unknown" when the container is not an `IMQBBlock` or
            // has no name.
            Shell.Current.DisplayAlertAsync($"Container InternalId {selected.Container.InternalId}", $"Container Application Name {((selected.Container as IMQBBlock)?.ApplicationName ?? "unknown")}", res.Ок);
        }
        finally
        {
            // This runs on every path, including the early return, so the selection is always
            // cleared.
            cv.SelectedItem = null;
        }
    }

    #endregion

    #region Member's

    /// <summary>
    /// Rebuilds both lists in the order of containers. Each Containers entry is looked up by
    /// InternalId from the previous Containers, so InternalIds there must be unique and every
    /// InternalId of containers must be present, or the dictionary calls throw.
    /// </summary>
    private static async void SaveCodingListModelAsync(CodingListModel model, ObservableCollection<ICodingContainer> containers)
    {
        log.WriteLine($"{nameof(containers)}.count={containers.Count}");

        // The lookup is captured before both lists are cleared, because the old entries are still
        // needed to refill `Containers`.
        var dic = model.Containers.ToDictionary(key => key.InternalId, value => value);
        model.SelectedContainers.Clear();
        model.Containers.Clear();

        foreach (var container in containers)
        {
            // Because the method is async void, the caller regains control at the first await and
            // cannot observe completion or exceptions.
            await MainThread.InvokeOnMainThreadAsync(
                () =>
                {
                    model.SelectedContainers.Add(container);
                    // `SelectedContainers` receives the passed containers, while `Containers`
                    // receives the earlier objects with the same `InternalId`. Both lists end up
                    // in the same order.
                    model.Containers.Add(dic[container.InternalId]);
                });
        }
    }

    List<CodingListItem>? unfilteredSource;
    #endregion
}
