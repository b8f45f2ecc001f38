// Stand-in for iOS UIKit: UIApplication.Main starts the app delegate on the headless host's text
// screen, as iOS would start it on the device's screen. The view types are plain objects: nothing
// draws them here.
using Foundation;
using Microsoft.Maui;

namespace UIKit
{
    public class UIApplication
    {
        public static void Main(string[] args, string? principalClassName, Type delegateClass)
        {
            var appDelegate = (MauiUIApplicationDelegate)Activator.CreateInstance(delegateClass)!;
            appDelegate.Launch(new UIApplication());
        }
    }

    public class UIView : NSObject
    {
    }

    public class UIViewController : NSObject
    {
    }

    public class UIWindowScene : NSObject
    {
    }
}
