/*
 * Plain data behind dashboard pages. DashboardPageModel holds a page's layout type, slot count,
 * title, background-update flag, CarPlay style, layout class name and tile list; BaseDashboardPage
 * reads and writes these directly, and its ToModel fills in the type, count and class name.
 * DashboardItemDataSource is a separate notifying object holding a PID id and a colour, and each
 * of its setters calls Raise after storing the value.
 */
using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace CarScannerMaui.Dashboard.Models
{
    public partial class DashboardItemDataSource : System.ComponentModel.INotifyPropertyChanged
    {
        private int pidId;

        public int PID_Id
        {
            get => pidId;
            set
            {
                pidId = value;
                // Raise is called on every set, even when the value is unchanged.
                Raise();
            }
        }

        /// <summary>
        /// Yellow until a value is set.
        /// </summary>
        private Color itemColor = Colors.Yellow;

        public Color ItemColor
        {
            get => itemColor;
            set
            {
                itemColor = value;
                Raise();
            }
        }

        public DashboardItemDataSource()
        {
        }
    }

    public class DashboardPageModel
    {
        private DashboardTypes dashboardType;
        /// <summary>
        /// Starts empty, but the setter accepts null; BaseDashboardPage.Create replaces a null list
        /// with an empty one.
        /// </summary>
        private List<DashboardItem> items = [];
        /// <summary>
        /// Written by BaseDashboardPage.ToModel from the page class, so it reflects the layout that
        /// last wrote the model.
        /// </summary>
        private int itemsCount;
        private bool updateInBackground;
        /// <summary>
        /// When this is null or empty, the page's PageName falls back to Page n.
        /// </summary>
        private string title;
        private CarPlayDashboardStyle carPlayStyle;

        public virtual DashboardTypes DashboardType
        {
            get => dashboardType;
            set => dashboardType = value;
        }

        public List<DashboardItem> Items
        {
            get => items;
            set => items = value;
        }

        public int ItemsCount
        {
            get => itemsCount;
            set => itemsCount = value;
        }

        public bool UpdateInBackground
        {
            get => updateInBackground;
            set => updateInBackground = value;
        }

        public string Title
        {
            get => title;
            set => title = value;
        }

        public CarPlayDashboardStyle CarPlayStyle
        {
            get => carPlayStyle;
            set => carPlayStyle = value;
        }

        public DashboardPageModel()
        {
        }

        /// <summary>The layout class (Dash_*) of the page: a few layouts share a DashboardType and slot count.</summary>
        public string Template { get; set; } = "";

        /// <summary>The model as it is saved.</summary>
        public DashboardPageModel GetModel() => this;
    }
}
