// Stand-in of the phone's display (Android's window manager and status bar), as text: the activity on top
// with its views, the side menu, popup windows, dialogs, toasts, launcher shortcuts, notifications and reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.StandIn
{
	/// <summary>A window shown over an activity: a dialog or a popup window.</summary>
	internal interface IShownWindow
	{
		Activity Owner { get; }
		View ContentView { get; }
		void Describe (StringBuilder sb);
	}

	public static partial class Device
	{
		static readonly List<IShownWindow> windows = new List<IShownWindow> ();
		static readonly List<string> toasts = new List<string> ();
		static int reportsShown;

		internal static void Show (IShownWindow window)
		{
			lock (windows) {
				windows.Remove (window);
				windows.Add (window);
			}
		}

		internal static void Hide (IShownWindow window)
		{
			lock (windows)
				windows.Remove (window);
		}

		internal static bool IsShowing (IShownWindow window)
		{
			lock (windows)
				return windows.Contains (window);
		}

		static T TopWindow<T> () where T : class, IShownWindow
		{
			var top = CurrentActivity;
			lock (windows)
				return windows.OfType<T> ().LastOrDefault (w => w.Owner == top || w.Owner == null);
		}

		internal static void ShowToast (string text)
		{
			lock (toasts)
				toasts.Add (text ?? string.Empty);
		}

		/// <summary>The toasts shown since the last screen dump.</summary>
		public static IList<string> Toasts {
			get { lock (toasts) return toasts.ToArray (); }
		}

		/// <summary>What is on the screen, bottom to top: the activity's content, the open side menu, then each
		/// window (popup or dialog) over it.</summary>
		static IEnumerable<Tuple<string, View, IShownWindow>> ScreenRoots (Activity top)
		{
			yield return Tuple.Create ("content", top.ContentView, (IShownWindow) null);
			var menu = OpenSideMenu (top);
			if (menu != null)
				yield return Tuple.Create ("side menu", menu, (IShownWindow) null);
			IShownWindow[] shown;
			lock (windows)
				shown = windows.Where (w => w.Owner == top || w.Owner == null).ToArray ();
			foreach (var w in shown)
				yield return Tuple.Create ("window", w.ContentView, w);
		}

		internal static void DumpView (StringBuilder sb, View view, int indent)
		{
			if (view != null)
				view.Dump (sb, indent);
		}

		/// <summary>The screen as text. Toasts and reports are shown once (the next dump shows only newer ones).</summary>
		public static string Screen ()
		{
			return Run (() => {
				var sb = new StringBuilder ();
				var top = CurrentActivity;
				if (top == null) {
					sb.AppendLine ("[home screen]");
					foreach (var s in shortcuts)
						sb.AppendLine ("  shortcut: " + s.Item1);
				} else {
					sb.AppendLine ("[activity " + top.GetType ().FullName + "] " + top.Title);
					foreach (var root in ScreenRoots (top)) {
						if (root.Item3 != null) {
							root.Item3.Describe (sb);
							DumpView (sb, root.Item2, 2);
						} else if (root.Item2 != null) {
							if (root.Item1 != "content")
								sb.AppendLine ("[" + root.Item1 + "]");
							DumpView (sb, root.Item2, 1);
						}
					}
				}
				lock (toasts) {
					foreach (var t in toasts)
						sb.AppendLine ("[toast] " + t);
					toasts.Clear ();
				}
				lock (Notifications)
					foreach (var n in Notifications)
						sb.AppendLine ("[notification] " + n);
				lock (Reports) {
					for (int i = reportsShown; i < Reports.Count; i++)
						sb.AppendLine ("[report] " + Reports [i]);
					reportsShown = Reports.Count;
				}
				return sb.ToString ();
			});
		}

		// ---- the launcher's shortcuts (its INSTALL_SHORTCUT / UNINSTALL_SHORTCUT receivers and favorites) ----

		static readonly List<Tuple<string, Intent>> shortcuts = new List<Tuple<string, Intent>> ();

		/// <summary>The launcher's shortcuts, by title.</summary>
		public static IList<string> Shortcuts {
			get { return shortcuts.Select (s => s.Item1).ToArray (); }
		}

		internal static bool LauncherReceives (Intent intent)
		{
			var name = intent.GetStringExtra (Intent.ExtraShortcutName);
			if (intent.Action == "com.android.launcher.action.INSTALL_SHORTCUT") {
				Post (() => {
					bool duplicate = intent.GetBooleanExtra ("duplicate", true);
					if (duplicate || !shortcuts.Any (s => s.Item1 == name))
						shortcuts.Add (Tuple.Create (name, intent.GetParcelableExtra (Intent.ExtraShortcutIntent) as Intent));
				});
				return true;
			}
			if (intent.Action == "com.android.launcher.action.UNINSTALL_SHORTCUT") {
				Post (() => shortcuts.RemoveAll (s => s.Item1 == name));
				return true;
			}
			return false;
		}

		internal static IList<string> ShortcutTitles ()
		{
			return shortcuts.Select (s => s.Item1).ToList ();
		}
	}
}
