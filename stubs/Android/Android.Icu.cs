// Stand-in for Mono.Android's Android.Icu.Text: the callers only import the namespace.
namespace Android.Icu.Text
{
    public abstract class SimpleDateFormat : Java.Lang.Object
    {
    }
}
