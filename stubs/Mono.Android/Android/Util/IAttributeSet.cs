// Stand-in of Android.Util.IAttributeSet: the attributes of one layout element, given to a view's
// (Context, IAttributeSet) constructor. Values are the raw strings of the layout file ("@+id/x", "gone").
using Android.Runtime;

namespace Android.Util
{
	[Register ("android/util/AttributeSet", DoNotGenerateAcw=true)]
	public interface IAttributeSet : IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeName (int index);
		string GetAttributeValue (string namespaceURI, string name);
	}
}
