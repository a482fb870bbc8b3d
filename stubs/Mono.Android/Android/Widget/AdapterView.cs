// Stand-in of Android.Widget.AdapterView and AdapterView<T>: a view whose children are rows made by an adapter;
// a tap on a row raises ItemClick with its position. AbsListView (AbsListView.cs) builds the rows.
using System;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/AdapterView", DoNotGenerateAcw=true)]
	public abstract partial class AdapterView : ViewGroup
	{
		protected AdapterView (Context context) : base (context)
		{
		}

		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent; View = view; Position = position; Id = id;
			}

			public AdapterView Parent { get; private set; }
			public View View { get; private set; }
			public int Position { get; private set; }
			public long Id { get; private set; }
		}

		public class ItemLongClickEventArgs : EventArgs
		{
			public ItemLongClickEventArgs (bool handled, AdapterView parent, View view, int position, long id)
			{
				Handled = handled; Parent = parent; View = view; Position = position; Id = id;
			}

			public bool Handled { get; set; }
			public AdapterView Parent { get; private set; }
			public View View { get; private set; }
			public int Position { get; private set; }
			public long Id { get; private set; }
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

		public bool PerformItemClick (View view, int position, long id)
		{
			var handler = ItemClick;
			if (handler == null)
				return false;
			handler (this, new ItemClickEventArgs (this, view, position, id));
			return true;
		}

		/// <summary>Android's AdapterView refuses views from outside its adapter.</summary>
		public override void AddView (View child, int index)
		{
			throw new Java.Lang.UnsupportedOperationException ("addView(View, int) is not supported in AdapterView");
		}

		public override void RemoveAllViews ()
		{
			throw new Java.Lang.UnsupportedOperationException ("removeAllViews() is not supported in AdapterView");
		}

		/// <summary>The item id of a row position (-1 for headers and footers) and whether the row can be tapped.</summary>
		internal abstract long RowId (int position, out bool enabled);

		/// <summary>A tap on the row: ItemClick when the row is enabled.</summary>
		internal bool TapRow (View row)
		{
			int position = Array.IndexOf (Children, row);
			bool enabled;
			long id = RowId (position, out enabled);
			return position >= 0 && enabled && PerformItemClick (row, position, id);
		}

		/// <summary>A long press on the row: ItemLongClick when the row is enabled.</summary>
		internal bool LongPressRow (View row)
		{
			int position = Array.IndexOf (Children, row);
			bool enabled;
			long id = RowId (position, out enabled);
			var handler = ItemLongClick;
			if (position < 0 || !enabled || handler == null)
				return false;
			var args = new ItemLongClickEventArgs (true, this, row, position, id);
			handler (this, args);
			return args.Handled;
		}

		/// <summary>Rows are dumped with their position in front.</summary>
		internal override void DumpChildren (StringBuilder sb, int indent)
		{
			var rows = Children;
			for (int i = 0; i < rows.Length; i++) {
				var row = new StringBuilder ();
				rows [i].Dump (row, indent);
				if (row.Length > 0)
					sb.Append (row.ToString ().Insert (indent * 2, "[" + i + "] "));
			}
		}
	}

	public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
	{
		protected AdapterView (Context context) : base (context)
		{
		}

		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public abstract T Adapter { get; set; }
	}
}
