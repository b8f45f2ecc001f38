using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace CarScannerMaui.Dashboard.Models
{
    /// <summary>
    /// pidId is the field behind PID_Id.
    /// </summary>
    public class DashboardItemDataSource
    {
        private int pidId;

        public int PID_Id
        {
            set
            {
            }
        }

        public Color ItemColor
        {
            set
            {
            }
        }

        public DashboardItemDataSource()
        {
        }
    }

    /// <summary>
    /// A property whose setter is overridden in a derived model must not depend on the base type's
    /// own setter having run.
    /// </summary>
    public class DashboardPageModel
    {
        private DashboardTypes dashboardType;
        private List<DashboardItem> items;
        private int itemsCount;
        private bool updateInBackground;
        private string title;
        private CarPlayDashboardStyle carPlayStyle;

        /// <summary>
        /// Virtual so a derived model can change what setting the type does.
        /// </summary>
        public virtual DashboardTypes DashboardType
        {
            set
            {
            }
        }

        /// <summary>
        /// Items and ItemsCount are separate members, so setting one does not change the other.
        /// </summary>
        public List<DashboardItem> Items
        {
            set
            {
            }
        }

        public int ItemsCount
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

        public string Title
        {
            set
            {
            }
        }

        public CarPlayDashboardStyle CarPlayStyle
        {
            set
            {
            }
        }

        public DashboardPageModel()
        {
        }
    }
}
