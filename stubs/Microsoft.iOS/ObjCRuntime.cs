// Stand-in for iOS ObjCRuntime: the native object contract, the handle and class types, and the
// attributes of a binding's API definitions. There is no Objective-C runtime here, so a handle is
// only the number it was given (zero for objects made in managed code).
namespace ObjCRuntime
{
    public interface INativeObject
    {
        NativeHandle Handle { get; }
    }

    public readonly struct NativeHandle(IntPtr handle)
    {
        public static NativeHandle Zero => default;

        public IntPtr Handle { get; } = handle;
    }

    public class Class : INativeObject
    {
        public NativeHandle Handle { get; }
    }

    public abstract class BaseWrapper : INativeObject, IDisposable
    {
        public NativeHandle Handle { get; private set; }

        public void Dispose()
        {
            Handle = NativeHandle.Zero;
        }
    }

    public enum ArgumentSemantic
    {
        None,
        Assign,
        Copy,
        Strong,
        Weak,
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class BaseTypeAttribute(Type baseType) : Attribute
    {
        public Type BaseType { get; } = baseType;

        public string? Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class DesignatedDefaultCtorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class DisableDefaultCtorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class SealedAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public sealed class ProtocolAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Method | AttributeTargets.ReturnValue)]
    public sealed class NullAllowedAttribute : Attribute
    {
    }
}
