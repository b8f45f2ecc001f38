// Stand-in for iOS Foundation: NSObject and the value types a binding passes (strings, numbers,
// values, errors, dictionaries), and the attributes that register classes and export members to
// the Objective-C runtime. With no runtime here, the objects hold their values in managed code.
using ObjCRuntime;

namespace Foundation
{
    public sealed class NSObjectFlag
    {
        public static readonly NSObjectFlag Empty = new();

        NSObjectFlag()
        {
        }
    }

    public interface INSObjectFactory
    {
    }

    public interface INSCopying : INativeObject
    {
    }

    public class NSObject : INativeObject, IDisposable
    {
        /// <summary>
        /// No native instance is made, so Handle stays zero; the real NSObject allocates and
        /// initialises one.
        /// </summary>
        public NSObject()
        {
        }

        protected NSObject(NSObjectFlag t)
        {
        }

        protected internal NSObject(NativeHandle handle)
        {
            Handle = handle;
        }

        public NativeHandle Handle { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the handle is cleared; nothing native is released.
            Handle = NativeHandle.Zero;
        }
    }

    public sealed class NSString(string value) : NSObject
    {
        public override string ToString() => value;

        public override bool Equals(object? obj) => obj is NSString other && other.ToString() == value;

        public override int GetHashCode() => value.GetHashCode();
    }

    public class NSNumber : NSObject
    {
    }

    public class NSValue : NSObject
    {
    }

    public class NSError : NSObject
    {
        public static NSString LocalizedDescriptionKey { get; } = new("NSLocalizedDescription");

        public NSError(NSString domain, nint code, NSDictionary? userInfo)
        {
            Domain = domain.ToString();
            Code = code;
            UserInfo = userInfo;
        }

        public string Domain { get; }

        public nint Code { get; }

        public NSDictionary? UserInfo { get; }

        public string LocalizedDescription =>
            UserInfo?[LocalizedDescriptionKey]?.ToString() ?? $"The operation couldn't be completed. ({Domain} error {Code}.)";

        public override string ToString() => LocalizedDescription;
    }

    public class NSDictionary : NSObject
    {
        readonly Dictionary<NSObject, NSObject> entries = new();

        public NSObject? this[NSObject key] => entries.GetValueOrDefault(key);

        public static NSDictionary FromObjectAndKey(NSObject obj, NSObject key)
        {
            var dictionary = new NSDictionary();
            dictionary.entries[key] = obj;
            return dictionary;
        }
    }

    public class NSDictionary<TKey, TValue> : NSDictionary
        where TKey : class, INativeObject
        where TValue : class, INativeObject
    {
    }

    // The name a class is registered under with the Objective-C runtime; isWrapper says the class
    // wraps an existing native class instead of defining a new one.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute(string name, bool isWrapper) : Attribute
    {
        public RegisterAttribute(string name)
            : this(name, false)
        {
        }

        public string Name { get; } = name;

        public bool IsWrapper { get; } = isWrapper;
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
    public sealed class ExportAttribute(string selector, ArgumentSemantic semantic) : Attribute
    {
        public ExportAttribute(string selector)
            : this(selector, ArgumentSemantic.None)
        {
        }

        public string Selector { get; } = selector;

        public ArgumentSemantic ArgumentSemantic { get; } = semantic;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class ModelAttribute : Attribute
    {
    }
}
