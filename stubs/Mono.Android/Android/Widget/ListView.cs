// Stand-in of Android.Widget.ListView: rows in a column, with header and footer views around the adapter's rows.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/ListView", DoNotGenerateAcw=true)]
	public partial class ListView : AbsListView
	{
		readonly List<View> headers = new List<View> ();
		readonly List<View> footers = new List<View> ();

		public ListView (Context context) : base (context)
		{
		}

		public ListView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		internal override IList<View> Headers {
			get { return headers; }
		}

		internal override IList<View> Footers {
			get { return footers; }
		}

		public int HeaderViewsCount {
			get { return headers.Count; }
		}

		public void AddHeaderView (View v)
		{
			headers.Add (v);
			Build ();
		}

		public void AddFooterView (View v)
		{
			footers.Add (v);
			Build ();
		}

		/// <summary>Scrolls so the row at that position is the first shown.</summary>
		public void SetSelectionFromTop (int position, int y)
		{
			ScrollToRow (position);
		}

		internal override bool Stacks (bool across)
		{
			return !across;
		}

		internal override void DumpDetails (StringBuilder sb)
		{
			sb.Append (" rows=").Append (ChildCount);
			if (FirstVisiblePosition > 0)
				sb.Append (" top=").Append (FirstVisiblePosition);
		}
	}
}
