// Stand-in of Android.Views.LayoutInflater: builds views from the app's layout files
// (Resources/layout/<name>.xml beside the app's assembly) at run time.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Views
{
	[Register ("android/view/LayoutInflater", DoNotGenerateAcw=true)]
	public partial class LayoutInflater : Java.Lang.Object
	{
		static readonly string[] framework = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

		LayoutInflater (Context context)
		{
			Context = context;
		}

		public Context Context { get; private set; }

		public static LayoutInflater From (Context context)
		{
			return new LayoutInflater (context);
		}

		public View Inflate (int resource, ViewGroup root)
		{
			return Inflate (resource, root, root != null);
		}

		/// <summary>Builds the layout's views; attached to root, root is returned, else the layout's own root.
		/// A layout id with no name or file throws Resources.NotFoundException.</summary>
		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			string file = ResourceTable.FileOf ("Layout", "layout", resource);
			var element = XDocument.Load (file, LoadOptions.SetLineInfo).Root;
			var view = Create (element);
			if (root != null && attachToRoot) {
				root.AddView (view);
				return root;
			}
			return view;
		}

		/// <summary>An element becomes the framework view of its name, or the app's view class of its full name,
		/// built with (Context, IAttributeSet); its child elements are added to it.</summary>
		View Create (XElement element)
		{
			string name = element.Name.LocalName;
			string where = "Binary XML file line #" + ((IXmlLineInfo) element).LineNumber + ": ";
			var type = ViewType (name);
			if (type == null)
				throw new InflateException (where + "Error inflating class " + name + " (ClassNotFoundException)");
			var ctor = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
				new [] { typeof (Context), typeof (IAttributeSet) }, null);
			if (ctor == null)
				throw new InflateException (where + "Error inflating class " + name + " (no constructor with Context and AttributeSet)");
			View view;
			try {
				view = (View) ctor.Invoke (new object [] { Context, new XmlAttributeSet (element) });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			if (element.HasElements) {
				var group = view as ViewGroup;
				if (group == null)
					throw new InflateException (where + name + " is not a ViewGroup and cannot hold child views");
				foreach (var child in element.Elements ())
					group.AddView (Create (child));
			}
			return view;
		}

		static Type ViewType (string name)
		{
			if (name.Contains ('.'))
				return AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (name, false))
					.FirstOrDefault (t => t != null && typeof (View).IsAssignableFrom (t));
			var own = typeof (View).Assembly;
			return framework.Select (ns => own.GetType (ns + name, false)).FirstOrDefault (t => t != null && typeof (View).IsAssignableFrom (t));
		}
	}

	public class InflateException : AndroidRuntimeException
	{
		public InflateException (string message) : base (message)
		{
		}
	}
}
