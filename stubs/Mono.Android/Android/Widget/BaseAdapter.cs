// Stand-in of Android.Widget's adapters: IAdapter, IListAdapter, BaseAdapter and BaseAdapter<T>. A list view
// asks the adapter for its rows and builds them again when the adapter reports a change.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/Adapter", DoNotGenerateAcw=true)]
	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		int ViewTypeCount { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
	}

	[Register ("android/widget/ListAdapter", DoNotGenerateAcw=true)]
	public interface IListAdapter : IAdapter
	{
		bool AreAllItemsEnabled ();
		bool IsEnabled (int position);
	}

	[Register ("android/widget/BaseAdapter", DoNotGenerateAcw=true)]
	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);

		public virtual int ViewTypeCount {
			get { return 1; }
		}

		public virtual int GetItemViewType (int position)
		{
			return 0;
		}

		public virtual bool AreAllItemsEnabled ()
		{
			return true;
		}

		public virtual bool IsEnabled (int position)
		{
			return true;
		}

		/// <summary>The list views showing this adapter (their DataSetObserver).</summary>
		internal event Action Changed;

		public virtual void NotifyDataSetChanged ()
		{
			var changed = Changed;
			if (changed != null)
				changed ();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this [int position] { get; }

		public override Java.Lang.Object GetItem (int position)
		{
			return this [position] as Java.Lang.Object;
		}
	}
}
