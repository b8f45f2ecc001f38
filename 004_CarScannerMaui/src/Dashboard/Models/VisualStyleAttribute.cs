/*
 * A marker attribute with no members, allowed only on properties and left unsealed so that
 * ColorStyleAttribute can derive from it.
 */
using System;

namespace CarScannerMaui.Dashboard.Models
{
    [AttributeUsage(AttributeTargets.Property)]
    public class VisualStyleAttribute : Attribute
    {
        public VisualStyleAttribute()
        {
        }
    }
}
