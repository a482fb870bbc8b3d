// Stand-in of Android.Widget.AbsListView: builds one child per row by calling the adapter's GetView for every
// position (headers first, footers last), passing a row of the same view type from the last build as convertView,
// and builds them again on NotifyDataSetChanged.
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
				var now = adapter as BaseAdapter;
				if (now != null)
					now.Changed += Build;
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
