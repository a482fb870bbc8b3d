// Stand-in of Android.Views.InputMethods.InputMethodManager: the soft keyboard, which the text dump does not show.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
	[Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw=true)]
	public partial class InputMethodManager : Java.Lang.Object
	{
		/// <summary>There is no keyboard on the text screen, so none was shown to hide.</summary>
		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags)
		{
			return false;
		}
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2,
	}
}
