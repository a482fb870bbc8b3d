// Stand-in of Android.Widget.GridView: the adapter's rows as cells in a number of columns.
using System;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/GridView", DoNotGenerateAcw=true)]
	public class GridView : AbsListView
	{
		int columns = 1;

		public GridView (Context context) : base (context)
		{
		}

		public GridView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			int n;
			// Here auto_fit fails the parse and leaves one column; Android fits as many columns as
			// the width allows.
			if (attrs != null && int.TryParse (attrs.GetAttributeValue (AndroidNs, "numColumns"), out n))
				columns = n;
		}

		public virtual void SetNumColumns (int numColumns)
		{
			columns = numColumns;
		}

		internal override int ContentSize (bool across)
		{
			int size = 0;
			foreach (var c in Children)
				size = Math.Max (size, c.WrappedSize (across));
			return across ? size * columns : size * ((ChildCount + columns - 1) / columns);
		}

		internal override void DumpDetails (StringBuilder sb)
		{
			sb.Append (" cells=").Append (ChildCount).Append (" columns=").Append (columns);
		}
	}
}
