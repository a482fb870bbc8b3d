// Stand-in of Android.Views.View: id, visibility, tag, layout size, click, background; the screen dump
// (View.Dump.cs) and touch/key input (View.Input.cs) are in sibling files.
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Views
{
	[Register ("android/view/View", DoNotGenerateAcw=true)]
	public partial class View : Java.Lang.Object
	{
		internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

		public View (Context context)
		{
			Context = context;
		}

		/// <summary>Built from a layout element: the view reads its own android: attributes, as Android's do.</summary>
		public View (Context context, IAttributeSet attrs) : this (context)
		{
			if (attrs == null)
				return;
			string id = attrs.GetAttributeValue (AndroidNs, "id");
			if (id != null && ResourceTable.Reference (id) != 0)
				Id = ResourceTable.Reference (id);
			switch (attrs.GetAttributeValue (AndroidNs, "visibility")) {
			case "invisible": Visibility = ViewStates.Invisible; break;
			case "gone": Visibility = ViewStates.Gone; break;
			}
			string focusable = attrs.GetAttributeValue (AndroidNs, "focusable");
			if (focusable != null)
				Focusable = focusable == "true";
			if (attrs.GetAttributeValue (AndroidNs, "enabled") == "false")
				Enabled = false;
			string w = attrs.GetAttributeValue (AndroidNs, "layout_width"), h = attrs.GetAttributeValue (AndroidNs, "layout_height");
			if (w != null || h != null)
				LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.ParseSize (w), ViewGroup.LayoutParams.ParseSize (h));
		}

		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public Context Context { get; private set; }

		public virtual int Id { get; set; } = -1;

		public virtual ViewStates Visibility { get; set; } = ViewStates.Visible;

		public virtual bool Enabled { get; set; } = true;

		public virtual bool Focusable { get; set; }

		public virtual Java.Lang.Object Tag { get; set; }

		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

		internal ViewGroup parent;

		public IViewParent Parent {
			get { return parent; }
		}

		public bool ScrollbarFadingEnabled { get; set; } = true;
		public bool VerticalScrollBarEnabled { get; set; } = true;
		public bool HorizontalScrollBarEnabled { get; set; } = true;
		public bool VerticalFadingEdgeEnabled { get; set; }
		public ScrollbarStyles ScrollBarStyle { get; set; } = ScrollbarStyles.InsideOverlay;

		EventHandler click;

		/// <summary>Setting a click listener makes the view clickable, as on Android.</summary>
		public event EventHandler Click {
			add { click += value; Clickable = true; }
			remove { click -= value; }
		}

		public virtual bool Clickable { get; set; }

		/// <summary>Calls the click listener, as Android does, whether the view is enabled or not.</summary>
		public virtual bool PerformClick ()
		{
			var handler = click;
			if (handler == null)
				return false;
			handler (this, EventArgs.Empty);
			return true;
		}

		public View FindViewById (int id)
		{
			return FindViewTraversal (id);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return (T) FindViewTraversal (id);
		}

		internal virtual View FindViewTraversal (int id)
		{
			return id == Id ? this : null;
		}

		public Drawable Background { get; private set; }

		public void SetBackgroundColor (Color color)
		{
			Background = new ColorDrawable (color);
		}

		public void SetBackgroundDrawable (Drawable d)
		{
			Background = d;
		}

		public void SetBackgroundResource (int resid)
		{
			Background = resid == 0 ? null : Context.Resources.GetDrawable (resid);
		}

		/// <summary>The token of the window the view is in: its root view's.</summary>
		public IBinder WindowToken {
			get {
				View root = this;
				while (root.parent != null)
					root = root.parent;
				return root.windowToken ?? (root.windowToken = new Token ());
			}
		}

		Token windowToken;

		sealed class Token : Java.Lang.Object, IBinder
		{
		}

		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }

		public virtual void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
		}

		/// <summary>Sizes follow the layout parameters: a fixed size, the parent's for match_parent (a root fills
		/// the screen), the content's for wrap_content, at most the parent's.</summary>
		public int Width {
			get { return Measure (true); }
		}

		public int Height {
			get { return Measure (false); }
		}

		internal int Measure (bool across)
		{
			if (Visibility == ViewStates.Gone)
				return 0;
			int size = LayoutParameters == null ? ViewGroup.LayoutParams.WrapContent
				: across ? LayoutParameters.Width : LayoutParameters.Height;
			if (size >= 0)
				return size;
			if (parent == null && (size == ViewGroup.LayoutParams.MatchParent || LayoutParameters == null))
				return across ? Device.ScreenWidth : Device.ScreenHeight;
			int room = parent == null ? int.MaxValue
				: parent.Measure (across) - (across ? parent.PaddingLeft + parent.PaddingRight : parent.PaddingTop + parent.PaddingBottom);
			return size == ViewGroup.LayoutParams.MatchParent ? room : Math.Min (WrappedSize (across), room);
		}

		/// <summary>The size inside a wrap_content parent: match_parent there wraps the content too.</summary>
		internal int WrappedSize (bool across)
		{
			if (Visibility == ViewStates.Gone)
				return 0;
			int size = LayoutParameters == null ? -2 : across ? LayoutParameters.Width : LayoutParameters.Height;
			return size >= 0 ? size : ContentSize (across) + (across ? PaddingLeft + PaddingRight : PaddingTop + PaddingBottom);
		}

		/// <summary>The size of the content: a leaf is one line of 100 by 40 pixels.</summary>
		internal virtual int ContentSize (bool across)
		{
			return across ? 100 : 40;
		}
	}
}
