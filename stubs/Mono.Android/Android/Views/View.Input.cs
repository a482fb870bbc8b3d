// Stand-in of Android.Views.View's input side: touch listener and OnTouchEvent, the KeyPress event.
using System;
using Android.Runtime;

namespace Android.Views
{
	public partial class View
	{
		[Register ("android/view/View$OnTouchListener", DoNotGenerateAcw=true)]
		public interface IOnTouchListener : IJavaObject
		{
			bool OnTouch (View v, MotionEvent e);
		}

		IOnTouchListener touchListener;

		public void SetOnTouchListener (IOnTouchListener l)
		{
			touchListener = l;
		}

		/// <summary>A touch goes to the listener first, then to OnTouchEvent unless the listener used it.</summary>
		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			if (touchListener != null && Enabled && touchListener.OnTouch (this, e))
				return true;
			return OnTouchEvent (e);
		}

		/// <summary>A tap (down then up) on a clickable view clicks it.</summary>
		public virtual bool OnTouchEvent (MotionEvent e)
		{
			if (!Clickable)
				return false;
			if (e.Action == MotionEventActions.Up && Enabled)
				PerformClick ();
			return true;
		}

		public class KeyEventArgs : EventArgs
		{
			public KeyEventArgs (bool handled, Keycode keyCode, KeyEvent e)
			{
				Handled = handled;
				KeyCode = keyCode;
				Event = e;
			}

			public bool Handled { get; set; }
			public Keycode KeyCode { get; private set; }
			public KeyEvent Event { get; private set; }
		}

		/// <summary>Xamarin's listener behind KeyPress: the args start handled, and the handler may pass the key on.</summary>
		public event EventHandler<KeyEventArgs> KeyPress;

		/// <summary>A key for this (focused) view: the KeyPress handler sees key-down and key-up; true when it used the key.</summary>
		public virtual bool DispatchKeyEvent (KeyEvent e)
		{
			var handler = KeyPress;
			if (handler == null || !Enabled)
				return false;
			var args = new KeyEventArgs (true, e.KeyCode, e);
			handler (this, args);
			return args.Handled;
		}
	}
}
