// Part of the Android.Views.View stand-in: the screen dump (one line per visible view) and the device's tap.
using System;
using System.Text;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
	public partial class View
	{
		/// <summary>Writes this view as one line: indent, type, #id name, then what it shows (DumpDetails).
		/// Views that are not visible are left out with their children.</summary>
		internal virtual void Dump (StringBuilder sb, int indent)
		{
			if (Visibility != ViewStates.Visible)
				return;
			if (parent == null)
				LayoutRoot ();
			sb.Append (' ', indent * 2).Append (GetType ().Name);
			string name = Id == -1 ? null : ResourceTable.IdName (Id);
			if (name != null)
				sb.Append (" #").Append (name);
			DumpDetails (sb);
			if (!Enabled)
				sb.Append (" disabled");
			else if (Clickable)
				sb.Append (" clickable");
			sb.Append ('\n');
			DumpChildren (sb, indent + 1);
		}

		/// <summary>What the view shows, each part starting with a space.</summary>
		internal virtual void DumpDetails (StringBuilder sb)
		{
		}

		internal virtual void DumpChildren (StringBuilder sb, int indent)
		{
		}

		/// <summary>Quotes a text on one line, its runs of white space made one space.</summary>
		internal static string Quote (string text)
		{
			return "\"" + System.Text.RegularExpressions.Regex.Replace (text ?? "", @"\s+", " ").Trim () + "\"";
		}

		/// <summary>The device's finger: a tap lands on the nearest clickable view from this one outwards, or on
		/// the row of a list that holds it. False when the view is not on screen or nothing takes the tap.</summary>
		internal bool Tap ()
		{
			for (View v = this; v != null; v = v.parent)
				if (v.Visibility != ViewStates.Visible || !v.InParentWindow ())
					return false;
			for (View v = this; v != null; v = v.parent) {
				if (v.Clickable)
					return v.Enabled && v.PerformClick ();
				var list = v.parent as AdapterView;
				if (list != null)
					return list.Enabled && list.TapRow (v);
			}
			return false;
		}

		/// <summary>The device's long press: on the row of a list that holds this view, its ItemLongClick.</summary>
		internal bool LongPress ()
		{
			for (View v = this; v != null; v = v.parent) {
				var list = v.parent as AdapterView;
				if (list != null)
					return v.Visibility == ViewStates.Visible && list.Enabled && list.LongPressRow (v);
			}
			return false;
		}
	}
}
