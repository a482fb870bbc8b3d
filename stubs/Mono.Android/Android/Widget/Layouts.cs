// Stand-in of Android.Widget's plain layouts: LinearLayout (a row or a column), TableLayout (a column of rows),
// TableRow, RelativeLayout, FrameLayout. They hold children; sizes follow View.Width/Height.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/LinearLayout", DoNotGenerateAcw=true)]
	public class LinearLayout : ViewGroup
	{
		internal bool vertical;

		public LinearLayout (Context context) : base (context)
		{
		}

		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			vertical = attrs != null && attrs.GetAttributeValue (AndroidNs, "orientation") == "vertical";
		}

		internal override bool Stacks (bool across)
		{
			return across != vertical;
		}
	}

	[Register ("android/widget/TableLayout", DoNotGenerateAcw=true)]
	public class TableLayout : LinearLayout
	{
		public TableLayout (Context context) : base (context)
		{
			vertical = true;
		}

		public TableLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			vertical = true;
		}
	}

	[Register ("android/widget/TableRow", DoNotGenerateAcw=true)]
	public class TableRow : LinearLayout
	{
		public TableRow (Context context) : base (context)
		{
		}

		public TableRow (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			vertical = false;
		}
	}

	[Register ("android/widget/RelativeLayout", DoNotGenerateAcw=true)]
	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context)
		{
		}

		public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}

	[Register ("android/widget/FrameLayout", DoNotGenerateAcw=true)]
	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context)
		{
		}

		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}
}
