// Part of the Android.Views.View stand-in: the layout pass (Measure, Layout, OnMeasure, OnLayout), the bounds it
// gives and the scroll offset. The screen runs a pass from the root before it is dumped, as a phone before drawing.
using System;

namespace Android.Views
{
	public partial class View
	{
		const int Exactly = 0x40000000;

		public int Left { get; private set; }
		public int Top { get; private set; }
		public int Right { get; private set; }
		public int Bottom { get; private set; }

		public int ScrollX { get; private set; }
		public int ScrollY { get; private set; }

		public virtual void ScrollTo (int x, int y)
		{
			ScrollX = x;
			ScrollY = y;
		}

		public void Measure (int widthMeasureSpec, int heightMeasureSpec)
		{
			OnMeasure (widthMeasureSpec, heightMeasureSpec);
		}

		/// <summary>Sizes here come from the layout parameters (Width, Height), so there is nothing to compute.</summary>
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
		}

		public void Layout (int l, int t, int r, int b)
		{
			bool changed = l != Left || t != Top || r != Right || b != Bottom;
			Left = l; Top = t; Right = r; Bottom = b;
			OnLayout (changed, l, t, r, b);
		}

		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
		}

		/// <summary>A layout pass from this view as the root of a window.</summary>
		internal void LayoutRoot ()
		{
			int w = Width, h = Height;
			Measure (w | Exactly, h | Exactly);
			Layout (0, 0, w, h);
		}

		/// <summary>Whether a child laid out by its parent lies in the parent's scrolled window (a pager's other
		/// screens do not); a child not laid out counts as shown.</summary>
		internal bool InParentWindow ()
		{
			if (parent == null || Right <= Left)
				return true;
			int from = parent.ScrollX, to = parent.ScrollX + parent.Width;
			return Right > from && Left < to;
		}
	}
}
