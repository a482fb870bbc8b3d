// Stand-in of Android.Widget.AbsListView: builds one child per row by calling the adapter's GetView for every
// position (headers first, footers last), passing a row of the same view type from the last build of the same
// adapter as convertView (a new adapter recycles no rows), and builds them again on NotifyDataSetChanged. A drag
// scrolls the rows; the scroll listener hears where the shown window is.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/AbsListView", DoNotGenerateAcw=true)]
	public abstract class AbsListView : AdapterView<IListAdapter>
	{
		IListAdapter adapter;
		readonly object building = new object ();
		readonly Dictionary<View, int> rowTypes = new Dictionary<View, int> ();

		protected AbsListView (Context context) : base (context)
		{
		}

		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public override IListAdapter Adapter {
			get { return adapter; }
			set {
				var old = adapter as BaseAdapter;
				if (old != null)
					old.Changed -= Build;
				adapter = value;
				lock (building)
					rowTypes.Clear ();
				var now = adapter as BaseAdapter;
				if (now != null)
					now.Changed += Build;
				rowTypes.Clear (); // a new adapter gets no rows of the old one as convertView
				Build ();
			}
		}

		internal virtual IList<View> Headers {
			get { return new View [0]; }
		}

		internal virtual IList<View> Footers {
			get { return new View [0]; }
		}

		/// <summary>Lays the rows out again from the adapter.</summary>
		internal void Build ()
		{
			lock (building) {
				var scrap = new Dictionary<int, Queue<View>> ();
				foreach (var row in Children) {
					int type;
					if (rowTypes.TryGetValue (row, out type)) {
						if (!scrap.ContainsKey (type))
							scrap [type] = new Queue<View> ();
						scrap [type].Enqueue (row);
					}
				}
				RemoveChildren ();
				rowTypes.Clear ();
				foreach (var h in Headers)
					AddChild (h, -1);
				int count = adapter == null ? 0 : adapter.Count;
				for (int i = 0; i < count; i++) {
					int type = adapter.GetItemViewType (i);
					Queue<View> q;
					var convertView = scrap.TryGetValue (type, out q) && q.Count > 0 ? q.Dequeue () : null;
					var row = adapter.GetView (i, convertView, this);
					if (row.parent != null)
						row.parent.RemoveView (row);
					AddChild (row, -1);
					rowTypes [row] = type;
				}
				foreach (var f in Footers)
					AddChild (f, -1);
			}
			ScrollToRow (first);
		}

		int first;
		float lastY;
		IOnScrollListener scrollListener;

		[Register ("android/widget/AbsListView$OnScrollListener", DoNotGenerateAcw=true)]
		public interface IOnScrollListener : IJavaObject
		{
			void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged (AbsListView view, ScrollState scrollState);
		}

		public void SetOnScrollListener (IOnScrollListener l)
		{
			scrollListener = l;
			Scrolled ();
		}

		/// <summary>The row (headers included) at the top of the shown window.</summary>
		public int FirstVisiblePosition {
			get { return first; }
		}

		/// <summary>How many rows from the first fit in the list's height (at least one).</summary>
		internal int VisibleCount {
			get {
				var rows = Children;
				int height = Height, used = 0, n = 0;
				for (int i = first; i < rows.Length && (n == 0 || used < height); i++, n++)
					used += rows [i].WrappedSize (false);
				return n;
			}
		}

		/// <summary>Scrolls so the row is at the top, as far as the last row can come up to the bottom.</summary>
		internal void ScrollToRow (int position)
		{
			var rows = Children;
			int last = rows.Length, room = Height;
			while (last > 0 && room - rows [last - 1].WrappedSize (false) >= 0)
				room -= rows [--last].WrappedSize (false);
			first = Math.Max (0, Math.Min (position, last));
			Scrolled ();
		}

		void Scrolled ()
		{
			if (scrollListener != null)
				scrollListener.OnScroll (this, first, VisibleCount, ChildCount);
		}

		/// <summary>A drag moves the rows with the finger, a row per row height; lifting the finger leaves the
		/// list idle.</summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			switch (e.Action) {
			case MotionEventActions.Down:
				lastY = e.GetY ();
				break;
			case MotionEventActions.Move:
				var rows = Children;
				int row = first < rows.Length ? Math.Max (1, rows [first].WrappedSize (false)) : 40;
				int by = (int) ((lastY - e.GetY ()) / row);
				if (by != 0) {
					if (scrollListener != null)
						scrollListener.OnScrollStateChanged (this, ScrollState.TouchScroll);
					lastY -= by * row;
					ScrollToRow (first + by);
				}
				break;
			case MotionEventActions.Up:
			case MotionEventActions.Cancel:
				if (scrollListener != null)
					scrollListener.OnScrollStateChanged (this, ScrollState.Idle);
				break;
			}
			return true;
		}

		internal override long RowId (int position, out bool enabled)
		{
			int item = position - Headers.Count;
			enabled = true;
			if (adapter == null || item < 0 || item >= adapter.Count)
				return -1;
			enabled = adapter.IsEnabled (item);
			return adapter.GetItemId (item);
		}

		[Register ("android/widget/AbsListView$LayoutParams", DoNotGenerateAcw=true)]
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int w, int h) : base (w, h)
			{
			}
		}
	}
}
