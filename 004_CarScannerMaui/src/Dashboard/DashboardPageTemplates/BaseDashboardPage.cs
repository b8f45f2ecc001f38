/*
 * Base grid for dashboard pages: each subclass fixes a DashboardType, a slot count and a portrait
 * layout, and this class turns those into row and column definitions and a position for each tile.
 * Size changes, and the first time the page gets a parent, both call Rotate. Rotate clears the
 * slot table and asks the subclass to rebuild it for portrait or landscape. SetItemPosition
 * records each slot and moves the child at that index, if there is one. Saved state lives in a
 * DashboardPageModel that several properties read and write through, and static helpers find the
 * concrete layout classes by reflection to rebuild a page from a saved model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CarScannerMaui;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard;
using MR.Gestures;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    public abstract partial class BaseDashboardPage : MR.Gestures.Grid
    {
        /// <summary>
        /// Backing delegate for the PageLoaded event, whose add and remove accessors combine
        /// handlers into it; it is null until a handler is added.
        /// </summary>
        private EventHandler pageLoaded;
        private DashboardPageModel pageModel;
        /// <summary>
        /// The last orientation given to Rotate; LoadControls falls back on it while the page has
        /// no width yet.
        /// </summary>
        private bool isVertical;
        private int itemsCount;
        private bool wasLoaded;
        private bool _EditMode;
        private readonly string previewFile;
        private BaseDashboardPage.GestureModes gestureMode;
        private readonly DashboardTypes dashboardType;
        private int _PageIndex;

        public string Title
        {
            get => PageModel.Title;
            set => PageModel.Title = value;
        }

        protected BaseDashboardPage() : base()
        {
            // Starts with an empty tile list, so Items is not null on a fresh page; Create later
            // replaces this whole model.
            PageModel = new DashboardPageModel { Items = [] };
            RowSpacing = 4;
            ColumnSpacing = 4;
            // Every resize re-runs the layout for the current orientation.
            SizeChanged += BaseDashboardPage_SizeChanged;
        }

        public event EventHandler PageLoaded
        {
            add
            {
                pageLoaded += value;
            }
            remove
            {
                pageLoaded -= value;
            }
        }

        protected virtual void OnPageLoaded()
        {
            // Raised by OnParentSet only after LoadControls has run and WasLoaded is set.
            pageLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The setter is protected so Create can swap in a saved model after construction; Title,
        /// UpdateInBackground and CarPlayStyle then read and write the new one.
        /// </summary>
        public DashboardPageModel PageModel { get; protected set; }

        /// <summary>The slot each tile index sits in (row, column, spans) in the current orientation.</summary>
        public IReadOnlyDictionary<int, (int Row, int Column, int RowSpan, int ColumnSpan)> Slots => slots;

        /// <summary>
        /// Keyed by tile index and rebuilt from empty on every Rotate, so it holds only the current
        /// orientation's entries.
        /// </summary>
        private readonly Dictionary<int, (int Row, int Column, int RowSpan, int ColumnSpan)> slots = [];

        private void BaseDashboardPage_SizeChanged(object sender, EventArgs e)
        {
            // Width and Height stay zero or negative until the first layout pass, so no
            // orientation can be judged yet.
            if (Width <= 0 || Height <= 0)
                return;
            // Portrait only when the page is strictly taller than wide; a 400×400 page is laid out
            // as landscape.
            Rotate(Height > Width);
        }

        /// <summary>Arranges the slots for portrait (vertical) or landscape.</summary>
        public void Rotate(bool vertical)
        {
            isVertical = vertical;
            // Clearing first stops entries from the previous orientation from surviving when the
            // new arrangement sets fewer slots.
            slots.Clear();
            if (vertical) RotateVertical();
            else RotateHorizontal();
        }

        /// <summary>
        /// The base value is 0, so SetUniformGrid places nothing unless a subclass overrides this.
        /// </summary>
        public virtual int ItemsCount { get; protected set; }

        public bool WasLoaded
        {
            get => wasLoaded;
            set => wasLoaded = value;
        }

        /// <summary>
        /// Empty in the base class, so a page without an override gets no definitions or slots from
        /// Rotate.
        /// </summary>
        protected virtual void RotateHorizontal()
        {
        }

        protected virtual void RotateVertical()
        {
        }

        public virtual void SetItemPosition(int ItemIdx, int row, int col, int rowSpan, int colSpan)
        {
            // The slot is recorded even when no child exists at that index yet; LoadControls calls
            // Rotate after LoadViews, so the tiles then get their places.
            slots[ItemIdx] = (row, col, rowSpan, colSpan);
            // Indexes past the child count, and children that are not a BindableObject, are
            // skipped without error.
            if (ItemIdx < Children.Count && Children[ItemIdx] is BindableObject view)
            {
                Microsoft.Maui.Controls.Grid.SetRow(view, row);
                Microsoft.Maui.Controls.Grid.SetColumn(view, col);
                Microsoft.Maui.Controls.Grid.SetRowSpan(view, rowSpan);
                Microsoft.Maui.Controls.Grid.SetColumnSpan(view, colSpan);
            }
        }

        public virtual void SetItemPosition(int ItemIdx, int row, int col)
        {
            SetItemPosition(ItemIdx, row, col, 1, 1);
        }

        /// <summary>A rows × columns table of equal cells, filled row by row.</summary>
        protected void SetUniformGrid(int rows, int columns)
        {
            SetRowsAndColumns(rows, columns);
            // Stops at the smaller of the slot count and the cell count. With 3 columns, i = 4
            // gives row 4 / 3 = 1 and column 4 % 3 = 1.
            for (int i = 0; i < ItemsCount && i < rows * columns; i++)
                SetItemPosition(i, i / columns, i % columns);
        }

        /// <summary>The portrait arrangement (RotateVertical) with its rows and columns swapped.</summary>
        protected void SetTransposedVertical()
        {
            // Runs the portrait arrangement first, so slots and the definitions hold its values.
            RotateVertical();
            // Taken as a copy because the loop below rewrites these same dictionary entries
            // through SetItemPosition.
            var vertical = slots.ToList();
            // The counts are read after RotateVertical has set them, so a portrait 4×2 grid
            // becomes 2×4.
            SetRowsAndColumns(ColumnDefinitions.Count, RowDefinitions.Count);
            foreach (var (idx, (row, col, rowSpan, colSpan)) in vertical)
                SetItemPosition(idx, col, row, colSpan, rowSpan);
        }

        protected void SetRowsAndColumns(int rows, int columns)
        {
            // The old definitions go first, so a smaller grid leaves no extra rows or columns
            // behind.
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();
            for (int i = 0; i < rows; i++)
                RowDefinitions.Add(new RowDefinition(GridLength.Star));
            for (int i = 0; i < columns; i++)
                ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        }

        public bool EditMode
        {
            get => _EditMode;
            set => _EditMode = value;
        }

        public bool UpdateInBackground
        {
            get => PageModel.UpdateInBackground;
            set => PageModel.UpdateInBackground = value;
        }

        public virtual string PreviewFile { get; }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The page loads only under its first non-null parent; later re-parenting keeps the
            // existing tiles unless WasLoaded is reset.
            if (Parent == null || WasLoaded)
                return;
            LoadControls();
            // The flag is set before the event fires, so a handler already sees the page as
            // loaded.
            WasLoaded = true;
            OnPageLoaded();
        }

        /// <summary>Creates the page's tiles (one per slot) and places them.</summary>
        public virtual void LoadControls()
        {
            LoadViews();
            // && binds tighter than ||. The page is portrait when it has a width and is taller
            // than wide, or whenever the last orientation was portrait; before the first layout
            // the stored orientation decides alone.
            Rotate(Height > Width && Width > 0 || isVertical);
        }

        partial void LoadViews();

        partial void ClearViews();

        public BaseDashboardPage.GestureModes GestureMode
        {
            get => gestureMode;
            set => gestureMode = value;
        }

        /// <summary>
        /// Each template returns its own value, the kind the layout selector offers and returns.
        /// </summary>
        public virtual DashboardTypes DashboardType { get; }

        public virtual void ReloadControls()
        {
            // Removes the children before LoadControls creates them again; WasLoaded is left
            // unchanged.
            ClearResources();
            LoadControls();
        }

        public static void Swap<T>(IList<T> list, int index1, int index2)
        {
            (list[index1], list[index2]) = (list[index2], list[index1]);
        }

        internal virtual void ClearResources()
        {
            ClearViews();
            // Removes every tile view from the grid; the slots keep their entries until the next
            // Rotate.
            Children.Clear();
        }

        public int PageIndex
        {
            get => _PageIndex;
            set => _PageIndex = value;
        }

        /// <summary>
        /// The zero-based index shown one-based: PageIndex 0 gives 1, so an untitled first page is
        /// named Page 1.
        /// </summary>
        public int PageIndexPlusOne => PageIndex + 1;

        /// <summary>The name the page list shows: the title, else "Page n".</summary>
        public string PageName => string.IsNullOrEmpty(Title) ? $"Page {PageIndexPlusOne}" : Title;

        public CarPlayDashboardStyle CarPlayStyle
        {
            get => PageModel.CarPlayStyle;
            set => PageModel.CarPlayStyle = value;
        }

        /// <summary>The page as it is saved: its layout, title and tiles.</summary>
        public BaseDashboardPage DashboardContent => this;

        public DashboardPageModel ToModel()
        {
            // Overwrites the model with what this class fixes and returns that same instance, not
            // a copy.
            PageModel.DashboardType = DashboardType;
            PageModel.ItemsCount = ItemsCount;
            // The class name, which Create reads back to pick this exact layout.
            PageModel.Template = GetType().Name;
            return PageModel;
        }

        /// <summary>The layouts, by class name.</summary>
        public static IReadOnlyList<Type> Templates { get; } = typeof(BaseDashboardPage).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(BaseDashboardPage)) && !t.IsAbstract)
            .OrderBy(t => t.Name)
            .ToList();

        /// <summary>A new page of the first layout of the given type.</summary>
        public static BaseDashboardPage ForType(DashboardTypes type) =>
            Templates.Select(t => (BaseDashboardPage)Activator.CreateInstance(t, true)!).First(p => p.DashboardType == type);

        /// <summary>
        /// The layout a saved page model names (its template, else the first layout of its type and slot count),
        /// holding that model.
        /// </summary>
        public static BaseDashboardPage Create(DashboardPageModel model)
        {
            // Looks for an exact class-name match first; a name that matches no template gives
            // null and falls through to the next step.
            var type = Templates.FirstOrDefault(t => t.Name == model.Template);
            BaseDashboardPage page;
            // Otherwise a throwaway instance of each template is built in name order until one
            // matches both the saved type and the saved slot count. Failing that, ForType takes
            // the first template of that type, and First throws InvalidOperationException when no
            // template has it.
            if (type != null)
                page = (BaseDashboardPage)Activator.CreateInstance(type, true)!;
            else
                page = Templates.Select(t => (BaseDashboardPage)Activator.CreateInstance(t, true)!)
                    .FirstOrDefault(p => p.DashboardType == model.DashboardType && p.ItemsCount == model.ItemsCount)
                    ?? ForType(model.DashboardType);
            // A null item list becomes empty, so the page does not hold a null Items.
            model.Items ??= [];
            page.PageModel = model;
            // Rewrites the model's type, slot count and template from the chosen class, so a model
            // that matched only by type now names this class.
            page.ToModel();
            return page;
        }

        /// <summary>
        /// Each member has an explicit number, so reordering the members would not change their
        /// values.
        /// </summary>
        public enum GestureModes
        {
            None = 0,
            Move = 1,
            ResizeWidth = 2,
            ResizeHeight = 3,
            ResizeBoth = 4,
            ResizeWidthOrHeight = 5,
            MoveAndResize = 6,
        }
    }
}
