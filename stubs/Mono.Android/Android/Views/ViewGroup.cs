// Stand-in of Android.Views.ViewGroup (+ LayoutParams, IViewParent): a view holding child views in order.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	[Register ("android/view/ViewParent", DoNotGenerateAcw=true)]
	public interface IViewParent : IJavaObject
	{
	}

	[Register ("android/view/ViewGroup", DoNotGenerateAcw=true)]
	public abstract partial class ViewGroup : View, IViewParent
	{
		internal readonly List<View> children = new List<View> ();

		protected ViewGroup (Context context) : base (context)
		{
		}

		protected ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public int ChildCount {
			get { lock (children) return children.Count; }
		}

		public View GetChildAt (int index)
		{
			lock (children)
				return index >= 0 && index < children.Count ? children [index] : null;
		}

		public virtual void AddView (View child)
		{
			AddView (child, -1);
		}

		/// <summary>An index of -1 adds at the end.</summary>
		public virtual void AddView (View child, int index)
		{
			AddChild (child, index);
		}

		internal void AddChild (View child, int index)
		{
			if (child.parent != null)
				throw new Java.Lang.IllegalStateException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			lock (children) {
				children.Insert (index < 0 ? children.Count : index, child);
				child.parent = this;
			}
		}

		public virtual void AddView (View child, int width, int height)
		{
			child.LayoutParameters = new LayoutParams (width, height);
			AddView (child, -1);
		}

		public virtual void AddView (View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			AddView (child, -1);
		}

		public virtual void RemoveView (View view)
		{
			lock (children)
				if (children.Remove (view))
					view.parent = null;
		}

		public virtual void RemoveAllViews ()
		{
			RemoveChildren ();
		}

		internal void RemoveChildren ()
		{
			lock (children) {
				foreach (var c in children)
					c.parent = null;
				children.Clear ();
			}
		}

		internal View[] Children {
			get { lock (children) return children.ToArray (); }
		}

		internal override View FindViewTraversal (int id)
		{
			if (id == Id)
				return this;
			foreach (var c in Children) {
				var v = c.FindViewTraversal (id);
				if (v != null)
					return v;
			}
			return null;
		}

		/// <summary>Children stack along the vertical axis (LinearLayout overrides this by its orientation).</summary>
		internal virtual bool Stacks (bool across)
		{
			return false;
		}

		internal override int ContentSize (bool across)
		{
			int size = 0;
			foreach (var c in Children) {
				int s = c.WrappedSize (across);
				size = Stacks (across) ? size + s : Math.Max (size, s);
			}
			return size;
		}

		internal override void DumpChildren (System.Text.StringBuilder sb, int indent)
		{
			foreach (var c in Children)
				if (c.InParentWindow ())
					c.Dump (sb, indent);
		}

		/// <summary>Each child takes its own size at the group's corner.</summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			// Each child is placed at the group's top-left corner at its own size. On Android,
			// ViewGroup.OnLayout is abstract and each layout places its children itself.
			foreach (var c in Children) {
				int w = c.Width, h = c.Height;
				c.Measure (w | 0x40000000, h | 0x40000000);
				c.Layout (0, 0, w, h);
			}
		}

		/// <summary>The group sees each touch first and may take the gesture from its children; the device aims
		/// its touches at the view it means, so the touch then goes to this view.</summary>
		public virtual bool OnInterceptTouchEvent (MotionEvent ev)
		{
			return false;
		}

		public override bool DispatchTouchEvent (MotionEvent e)
		{
			// The intercept result is ignored, and no child ever gets the touch. On Android, the
			// group passes the touch to the child under it, and a true intercept takes the gesture
			// from the children.
			OnInterceptTouchEvent (e);
			return base.DispatchTouchEvent (e);
		}

		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw=true)]
		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }

			/// <summary>A layout size as written in a layout file: match_parent, wrap_content, 48dp, 10px.</summary>
			internal static int ParseSize (string value)
			{
				if (value == null || value == "wrap_content")
					return WrapContent;
				if (value == "match_parent" || value == "fill_parent")
					return MatchParent;
				// Units are cut off, so 48dp gives 48 pixels. Android would scale dp by the screen
				// density.
				string digits = value.TrimEnd ('d', 'i', 'p', 'x', 's');
				float f;
				return float.TryParse (digits, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? (int) f : WrapContent;
			}
		}
	}
}
