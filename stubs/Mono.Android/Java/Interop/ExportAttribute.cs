// Stand-in of Java.Interop.ExportAttribute: names the Java method through which Java code (a WebView page's
// JavaScript interface) calls a managed method.
using System;

namespace Java.Interop
{
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
