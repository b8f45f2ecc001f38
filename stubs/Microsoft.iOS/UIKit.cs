// Stand-in for iOS UIKit: UIApplication.Main starts the app delegate on the headless host's text
// screen, as iOS would start it on the device's screen.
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
}

namespace ObjCRuntime
{
    // Stand-in for iOS ObjCRuntime: the app only imports the namespace.
    internal static class NamespaceMarker { }
}

namespace Foundation
{
    // Stand-in for iOS Foundation: the name a class is registered under with the Objective-C runtime.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }
}
