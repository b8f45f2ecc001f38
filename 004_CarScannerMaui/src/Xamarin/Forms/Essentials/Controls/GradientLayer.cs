/*
 * A content view with write-only start point, end point and gradient colors; its setters keep no
 * value.
 */
using System.Collections.ObjectModel;
using GradientColor = Microsoft.Maui.Controls.GradientStop;

namespace Xamarin.Forms.Essentials.Controls;

public class GradientLayer : ContentView
{
    public Point StartPoint
    {
        set { }
    }

    public Point EndPoint
    {
        set { }
    }

    public ObservableCollection<GradientColor> GradientColors
    {
        set { }
    }
}
