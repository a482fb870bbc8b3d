// Stand-in of the phone in a person's hand: it starts the app as its launcher icon does, shows the screen as text
// after each input, and takes the person's input (taps, typing, keys, swipes, dialog buttons, the network switch,
// push notifications, the camera) as lines on stdin. The device folder is ANDROID_DEVICE_DIR (default ./.device).
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace StandIn.Phone
{
	static class Program
	{
		static System.Net.IWebProxy network;

		const string Help = @"commands (<id> is a Resource.Id name, or the class name of a view without id, such as
HorizontalPager: the first one shown; rows are numbered as the screen shows them):
  tap <id>                     tap a view
  long <id>                    long-press a view (its list row)
  type <id> <text>             put text into a text field
  row <listid> <n>             tap row n of a list or grid
  longrow <listid> <n>         long-press row n of a list or grid
  back                         the Back key
  key <name> [<id>]            a key (Back, Enter; KEYCODE_ENTER), to the view <id> when given
  swipe <id> left|right        drag a finger across a view (a pager)
  button <n|text>              press a dialog button: n counts as shown (1 first), or its text
  offline | online             switch the network
  notify <title> | <content> | <json>   the push server sends a notification
  opennotify <n>               tap notification n (0 first)
  js <webview-id> <interface> <method> [args...]   a tap in the page calls its JavaScript interface
  photo <file>                 the camera takes this image file
  start <Class> [key=value ...]   start an activity (int extras as key=int:5)
  launch                       tap the app's launcher icon
  screen | help | quit";

		static int Main (string[] args)
		{
			Device.AppAssembly = typeof (lorvetia.Resource).Assembly;
			Device.StorageFolder = System.IO.Path.GetFullPath (Environment.GetEnvironmentVariable ("ANDROID_DEVICE_DIR") ?? ".device");
			Console.WriteLine ("device folder: " + Device.StorageFolder);
			// On a phone an exception that one of the app's threads leaves unhandled ends the app's process. Here the
			// runtime would end the device program with it, so the thread is parked and the device ends the app.
			AppDomain.CurrentDomain.UnhandledException += (s, e) => {
				threadCrash = e.ExceptionObject as Exception ?? new Exception (e.ExceptionObject + "");
				parked = true;
				Thread.Sleep (Timeout.Infinite);
			};
			Do (() => Device.Launch ());
			Show ();
			string line;
			while (true) {
				Console.Write ("> ");
				if ((line = Console.ReadLine ()) == null)
					break;
				if (Console.IsInputRedirected)
					Console.WriteLine (line);
				line = line.Trim ();
				if (line.Length == 0)
					continue;
				if (line == "quit")
					break;
				if (line == "help") {
					Console.WriteLine (Help);
					continue;
				}
				Do (() => Command (line));
				Show ();
			}
			if (parked) {
				// the runtime cannot end with a parked thread: leave at once
				Console.Out.Flush ();
				_exit (0);
			}
			return 0;
		}

		[DllImport ("libc")]
		static extern void _exit (int status);

		static volatile bool parked;

		/// <summary>An exception that one of the app's own threads left unhandled.</summary>
		static volatile Exception threadCrash;

		/// <summary>Runs an input; what goes wrong is printed. When the app crashed (on the UI thread or one of its
		/// own), the phone ends its process (the person may launch it again).</summary>
		static void Do (Action input)
		{
			try {
				input ();
			} catch (Exception e) {
				if (Device.Crash == null)
					Console.WriteLine ("! " + e.GetType ().Name + ": " + e.Message);
			}
			var crash = Device.Crash ?? threadCrash;
			if (crash != null) {
				Console.WriteLine ("! the app crashed: " + crash);
				threadCrash = null;
				Device.Reset ();
			}
		}

		static void Show ()
		{
			try {
				Console.Write (Device.Screen ());
				if (!Device.Online)
					Console.WriteLine ("[no network]");
			} catch (Exception e) {
				Console.WriteLine ("! " + e.GetType ().Name + ": " + e.Message);
			}
		}

		static void Command (string line)
		{
			var words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string rest = words.Length > 1 ? line.Substring (line.IndexOf (words [1], words [0].Length, StringComparison.Ordinal)) : "";
			switch (words [0]) {
			case "screen":
				return;
			case "tap":
				Device.Tap (Need (Arg (words, 1)));
				return;
			case "long":
				LongPress (Need (Arg (words, 1)));
				return;
			case "type":
				var field = Need (Arg (words, 1)) as TextView;
				if (field == null)
					throw new InvalidOperationException (words [1] + " is no text field");
				string text = words.Length > 2 ? rest.Substring (rest.IndexOf (words [2], words [1].Length, StringComparison.Ordinal)) : "";
				Device.Run (() => { field.Text = text; });
				return;
			case "row":
			case "longrow":
				var holder = Need (Arg (words, 1));
				var list = (AdapterView) Device.Run (() => Shown (holder, v => v is AdapterView)); // the list, or the one it shows
				if (list == null)
					throw new InvalidOperationException (words [1] + " shows no list");
				int n = int.Parse (Arg (words, 2));
				var row = Device.Run (() => list.GetChildAt (n));
				if (row == null)
					throw new InvalidOperationException (words [1] + " has no row " + n);
				if (words [0] == "row")
					Device.Tap (row);
				else
					LongPress (row);
				return;
			case "back":
				Device.Back ();
				return;
			case "key":
				var key = (Keycode) Enum.Parse (typeof (Keycode), Arg (words, 1).Replace ("KEYCODE_", "").Replace ("_", ""), true);
				if (words.Length > 2)
					Device.Key (key, words [2]);
				else
					Device.Key (key);
				return;
			case "swipe":
				var view = Need (Arg (words, 1));
				if (Arg (words, 2) != "left" && words [2] != "right")
					throw new InvalidOperationException ("swipe takes left or right");
				Device.Swipe (view, words [2] == "left");
				return;
			case "button":
				int which;
				if (int.TryParse (rest, out which))
					Device.PressDialogButton (which > 0 ? -which : which);
				else
					Device.PressDialogButton (rest);
				return;
			case "offline":
			case "online":
				Device.Run (() => { Device.Online = words [0] == "online"; });
				// without a network no request gets through either
				if (network == null)
					network = System.Net.WebRequest.DefaultWebProxy;
				System.Net.WebRequest.DefaultWebProxy = Device.Online ? network : new System.Net.WebProxy ("http://127.0.0.1:1");
				return;
			case "notify":
				var parts = rest.Split ('|').Select (p => p.Trim ()).ToArray ();
				// the push server's side, not the app's: an app that is not bound gets nothing, and the device says so
				Android.StandIn.JavaSide.PushManager.PostNotification (parts [0],
					parts.Length > 1 ? parts [1] : "", parts.Length > 2 ? string.Join ("|", parts.Skip (2)) : "");
				return;
			case "opennotify":
				int k = int.Parse (Arg (words, 1));
				string shown;
				lock (Device.Notifications)
					shown = k < Device.Notifications.Count ? Device.Notifications [k] : null;
				if (shown == null)
					throw new InvalidOperationException ("No notification " + k);
				// a notification shows as "title: content"; the title is what the push service knows it by
				string title = shown.Substring (0, Math.Max (0, shown.IndexOf (": ", StringComparison.Ordinal)));
				Android.StandIn.JavaSide.PushManager.TapNotification (title);
				Device.WaitIdle ();
				return;
			case "js":
				var web = Need (Arg (words, 1)) as WebView;
				if (web == null)
					throw new InvalidOperationException (words [1] + " is no web view");
				// the page's script runs on the Java bridge thread, not the UI thread
				if (!web.CallJavascriptInterface (Arg (words, 2), Arg (words, 3), words.Skip (4).ToArray ()))
					throw new InvalidOperationException ("The page does not run scripts");
				Device.WaitIdle ();
				return;
			case "photo":
				Device.TakePhoto (System.IO.Path.GetFullPath (rest));
				return;
			case "start":
				Start (Arg (words, 1), words.Skip (2));
				return;
			case "launch":
				Device.Launch ();
				return;
			default:
				throw new InvalidOperationException ("Unknown command " + words [0] + " (help lists them)");
			}
		}

		static string Arg (string[] words, int i)
		{
			if (i >= words.Length)
				throw new InvalidOperationException ("Missing argument " + i + " of " + words [0] + " (help lists them)");
			return words [i];
		}

		/// <summary>The view on screen with this id name, or, for a view that has no id, the first shown view
		/// of this class name (such as HorizontalPager) in the side menu or the activity's content.</summary>
		static View Need (string name)
		{
			View view;
			try {
				view = Device.FindView (name);
			} catch (Android.Content.Res.Resources.NotFoundException) {
				view = Device.Run (() => {
					var top = Device.CurrentActivity;
					return top == null ? null : Shown (Device.OpenSideMenu (top), v => v.GetType ().Name == name) ?? Shown (top.ContentView, v => v.GetType ().Name == name);
				});
			}
			if (view == null)
				throw new InvalidOperationException ("No view " + name + " is on screen");
			return view;
		}

		/// <summary>The first view, from this one inwards, that shows on screen and matches.</summary>
		static View Shown (View view, Func<View, bool> match)
		{
			if (view == null || view.Visibility != ViewStates.Visible || !view.InParentWindow ())
				return null;
			if (match (view))
				return view;
			var group = view as ViewGroup;
			for (int i = 0; group != null && i < group.ChildCount; i++) {
				var found = Shown (group.GetChildAt (i), match);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>A long press on the view (the row of a list that holds it takes it).</summary>
		static void LongPress (View view)
		{
			if (!Device.Run (() => view.LongPress ()))
				throw new InvalidOperationException ("The long press on " + view.GetType ().Name + " reached nothing that takes it");
		}

		/// <summary>Starts an activity of the app by class name, as another app would, with string extras
		/// (key=value) and int extras (key=int:5).</summary>
		static void Start (string className, System.Collections.Generic.IEnumerable<string> extras)
		{
			var intent = Device.IntentFor (className);
			// a word without '=' goes on with the value before it (a value may hold spaces)
			var pairs = new System.Collections.Generic.List<string[]> ();
			foreach (var e in extras) {
				int eq = e.IndexOf ('=');
				if (eq > 0)
					pairs.Add (new[] { e.Substring (0, eq), e.Substring (eq + 1) });
				else if (pairs.Count > 0)
					pairs [pairs.Count - 1] [1] += " " + e;
				else
					throw new InvalidOperationException ("An extra is key=value: " + e);
			}
			foreach (var p in pairs) {
				if (p [1].StartsWith ("int:", StringComparison.Ordinal))
					intent.PutExtra (p [0], int.Parse (p [1].Substring (4)));
				else
					intent.PutExtra (p [0], p [1]);
			}
			Device.Start (intent);
		}
	}
}
