/*
 * A marker attribute for properties that derives from VisualStyleAttribute and adds no data of its
 * own.
 */
using System;

namespace CarScannerMaui.Dashboard.Models
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ColorStyleAttribute : VisualStyleAttribute
    {
        public ColorStyleAttribute()
        {
        }
    }
}
