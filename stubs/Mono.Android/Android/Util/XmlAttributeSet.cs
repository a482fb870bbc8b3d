// Stand-in of Android's XML attribute set: the attributes of one element of a layout file, as the layout
// inflater hands them to a view's (Context, IAttributeSet) constructor.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Android.Util
{
	internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly List<XAttribute> attributes;

		public XmlAttributeSet (XElement element)
		{
			attributes = element.Attributes ().Where (a => !a.IsNamespaceDeclaration).ToList ();
		}

		public int AttributeCount {
			get { return attributes.Count; }
		}

		public string GetAttributeName (int index)
		{
			return attributes [index].Name.LocalName;
		}

		public string GetAttributeValue (string namespaceURI, string name)
		{
			var a = attributes.FirstOrDefault (x => x.Name.LocalName == name && (namespaceURI == null || x.Name.NamespaceName == namespaceURI));
			return a == null ? null : a.Value;
		}
	}
}
