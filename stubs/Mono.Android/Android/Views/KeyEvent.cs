// Stand-in of Android.Views.KeyEvent and the key codes the app tests (Back, Enter).
using System;
using Android.Runtime;

namespace Android.Views
{
	public enum Keycode
	{
		Unknown = 0,
		Back = 4,
		Enter = 66,
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
	}

	[Register ("android/view/KeyEvent", DoNotGenerateAcw=true)]
	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent (KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; private set; }
		public Keycode KeyCode { get; private set; }
	}
}
