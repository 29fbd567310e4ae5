// Stand-in for Android.Util: IAttributeSet (a view's attributes from a layout) and AndroidRuntimeException.
namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        // A null namespace matches any; the res-auto and res/<package> namespaces match each other.
        string GetAttributeValue(string namespaceURI, string name);

        int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue);

        bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue);

        int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue);

        string PositionDescription { get; }
    }

    public class AndroidRuntimeException : Java.Lang.RuntimeException
    {
        public AndroidRuntimeException(string message) : base(message)
        {
        }
    }
}
