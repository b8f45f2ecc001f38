using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CarScannerMaui;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Views;
using CarScannerMaui.Resources.Strings;
using CarScannerMaui.Services;
using MR.Gestures;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// Every template derives from this grid and overrides ItemsCount, DashboardType, PreviewFile
    /// and both rotate methods.
    /// </summary>
    public abstract class BaseDashboardPage : MR.Gestures.Grid
    {
        private EventHandler pageLoaded;
        private DashboardPageModel pageModel;
        private bool isVertical;
        private int itemsCount;
        private bool wasLoaded;
        public List<DashboardItemViewModel> ItemsModels;
        /// <summary>
        /// Changes to ViewsItems raise CollectionChanged for anything bound to it. Changes to
        /// ItemsModels, a plain List, raise nothing.
        /// </summary>
        public ObservableCollection<BaseDashboardItemView> ViewsItems;
        private bool _EditMode;
        private readonly string previewFile;
        private BaseDashboardPage.GestureModes gestureMode;
        private readonly DashboardTypes dashboardType;
        private BaseDashboardItemView itemForSwap;
        private int _PageIndex;

        public string Title
        {
            set
            {
            }
        }

        protected BaseDashboardPage() : base()
        {
        }

        public event EventHandler PageLoaded
        {
            add
            {
            }
            remove
            {
            }
        }

        protected virtual void OnPageLoaded()
        {
        }

        public DashboardPageModel PageModel { get; protected set; }

        private void BaseDashboardPage_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Templates override only the getter and return a constant, so callers always read that
        /// constant.
        /// </summary>
        public virtual int ItemsCount { get; protected set; }

        public bool WasLoaded
        {
            set
            {
            }
        }

        protected virtual void RotateHorizontal()
        {
        }

        protected virtual void RotateVertical()
        {
        }

        public virtual void SetItemPosition(int ItemIdx, int row, int col, int rowSpan, int colSpan)
        {
        }

        public virtual void SetItemPosition(int ItemIdx, int row, int col)
        {
        }

        /// <summary>
        /// Dash_1big2small calls this from its constructor, after the base constructor has
        /// finished.
        /// </summary>
        protected void SetRowsAndColumns(int rows, int columns)
        {
        }

        public bool EditMode
        {
            set
            {
            }
        }

        public bool UpdateInBackground
        {
            set
            {
            }
        }

        /// <summary>
        /// This getter-only property can only be assigned during construction, so templates supply
        /// their image by overriding it.
        /// </summary>
        public virtual string PreviewFile { get; }

        protected override void OnParentSet()
        {
        }

        public virtual void LoadControls()
        {
        }

        public BaseDashboardPage.GestureModes GestureMode
        {
            set
            {
            }
        }

        /// <summary>
        /// Several templates return the same value, so this alone does not identify the
        /// arrangement. BigTop is shared by 3-tile and 5-tile templates, and Vertical3x3 by two
        /// 9-tile templates.
        /// </summary>
        public virtual DashboardTypes DashboardType { get; }

        /// <summary>
        /// async void means callers cannot await it, and an exception it throws goes to the
        /// synchronization context rather than back to the caller.
        /// </summary>
        internal async void StartItemSwap(BaseDashboardItemView dashItemView)
        {
        }

        private void _targetDashItem_TappedForSwap(object sender, TapEventArgs e)
        {
        }

        public virtual void ReloadControls()
        {
        }

        /// <summary>
        /// This is generic over IList&lt;T&gt;, so the same helper works for both ItemsModels
        /// (List) and ViewsItems (ObservableCollection).
        /// </summary>
        public static void Swap<T>(IList<T> list, int index1, int index2)
        {
        }

        internal virtual void ClearResources()
        {
        }

        public int PageIndex
        {
            set
            {
            }
        }

        public int PageIndexPlusOne { get; }

        public CarPlayDashboardStyle CarPlayStyle
        {
            set
            {
            }
        }

        /// <summary>
        /// The values are explicit and None is 0, so default(GestureModes), and a gestureMode field
        /// that was never assigned, both read as None.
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
