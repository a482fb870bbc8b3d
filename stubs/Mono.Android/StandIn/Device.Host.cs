// Stand-in of the phone's system side (Android's ActivityManager and main looper): the UI thread with its
// queue, the activity back stack and its lifecycle calls, results, broadcasts, and the input the person gives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;

namespace Android.StandIn
{
	public static partial class Device
	{
		// ---- the UI thread ----

		static readonly object gate = new object ();
		static readonly Queue<Action> queue = new Queue<Action> ();
		static Thread uiThread;
		static bool running;
		static DateTime lastWork = DateTime.UtcNow;

		/// <summary>How long the queue must stay empty before the app counts as idle (worker threads
		/// usually post their results within it).</summary>
		public static int QuietMilliseconds { get; set; } = 300;

		/// <summary>The exception that crashed the app, if it crashed (the process would end on a phone).</summary>
		public static Exception Crash { get; private set; }

		internal static bool IsUiThread {
			get { return Thread.CurrentThread == uiThread; }
		}

		internal static void Post (Action action)
		{
			lock (gate) {
				if (uiThread == null) {
					uiThread = new Thread (Loop) { IsBackground = true, Name = "main" };
					uiThread.Start ();
				}
				queue.Enqueue (action);
				lastWork = DateTime.UtcNow;
				Monitor.PulseAll (gate);
			}
		}

		static void Loop ()
		{
			while (true) {
				Action action;
				lock (gate) {
					while (queue.Count == 0)
						Monitor.Wait (gate);
					action = queue.Dequeue ();
					running = true;
				}
				try {
					action ();
				} catch (Exception e) {
					OnCrash (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				} finally {
					lock (gate) {
						running = false;
						lastWork = DateTime.UtcNow;
						Monitor.PulseAll (gate);
					}
				}
			}
		}

		static void OnCrash (Exception e)
		{
			// The process dies: every activity, window and toast goes with it.
			Crash = e;
			Report ("CRASH: " + e.GetType ().FullName + ": " + e.Message);
			lock (gate)
				queue.Clear ();
			stack.Clear ();
			lock (windows)
				windows.Clear ();
		}

		static int BusyPoolThreads ()
		{
			int maxWorkers, maxIo, workers, io;
			ThreadPool.GetMaxThreads (out maxWorkers, out maxIo);
			ThreadPool.GetAvailableThreads (out workers, out io);
			return maxWorkers - workers;
		}

		/// <summary>Waits until the UI queue is empty and has stayed empty for QuietMilliseconds, with no more
		/// thread-pool work than the caller already had. Throws when the app crashed or stays busy.</summary>
		public static void WaitIdle (int timeoutMilliseconds = 30000)
		{
			WaitIdle (timeoutMilliseconds, IsUiThread ? 0 : BusyPoolThreads ());
		}

		static void WaitIdle (int timeoutMilliseconds, int poolBaseline)
		{
			if (IsUiThread)
				throw new InvalidOperationException ("WaitIdle must not be called on the UI thread");
			var deadline = DateTime.UtcNow.AddMilliseconds (timeoutMilliseconds);
			while (true) {
				lock (gate) {
					bool quiet = queue.Count == 0 && !running &&
						(DateTime.UtcNow - lastWork).TotalMilliseconds >= QuietMilliseconds;
					if (quiet && BusyPoolThreads () <= poolBaseline)
						break;
					if (DateTime.UtcNow > deadline)
						throw new TimeoutException ("The app did not become idle");
					Monitor.Wait (gate, 20);
				}
			}
			if (Crash != null)
				throw new InvalidOperationException ("The app crashed: " + Crash.Message, Crash);
		}

		/// <summary>Runs an action on the UI thread (as a tap or key would be delivered), then waits until the
		/// app is idle.</summary>
		public static void Run (Action action, int timeoutMilliseconds = 30000)
		{
			int baseline = BusyPoolThreads ();
			Post (action);
			WaitIdle (timeoutMilliseconds, baseline);
		}

		/// <summary>Runs a function on the UI thread and returns its value once the app is idle.</summary>
		public static T Run<T> (Func<T> func, int timeoutMilliseconds = 30000)
		{
			T result = default (T);
			Run (() => { result = func (); }, timeoutMilliseconds);
			return result;
		}

		/// <summary>Waits until a condition, checked on the UI thread, holds (for work of app threads that
		/// outlast the quiet time). Returns whether it held before the timeout.</summary>
		public static bool WaitUntil (Func<bool> condition, int timeoutMilliseconds = 15000)
		{
			var deadline = DateTime.UtcNow.AddMilliseconds (timeoutMilliseconds);
			do {
				if (Run (condition, timeoutMilliseconds))
					return true;
				Thread.Sleep (50);
			} while (DateTime.UtcNow < deadline);
			return false;
		}

		// ---- the app ----

		static Assembly appAssembly;
		static Application application;

		/// <summary>The app's assembly (lorvetia): its Resource class, activities, receivers and the Resources
		/// folder and manifest beside it. Found by its Xamarin-generated Resource class unless set.</summary>
		public static Assembly AppAssembly {
			get {
				if (appAssembly == null)
					appAssembly = AppDomain.CurrentDomain.GetAssemblies ().FirstOrDefault (a => ResourceClassOf (a) != null);
				if (appAssembly == null)
					throw new InvalidOperationException ("No app assembly is loaded");
				return appAssembly;
			}
			set { appAssembly = value; }
		}

		/// <summary>The folder the app's assembly was built into (not a test runner's shadow copy), where its
		/// Resources, Assets and Properties/AndroidManifest.xml are copied.</summary>
		internal static string AppFolder {
			get { return System.IO.Path.GetDirectoryName (new Uri (AppAssembly.CodeBase).LocalPath); }
		}

		internal static Type ResourceClassOf (Assembly assembly)
		{
			if (assembly.IsDynamic || assembly == typeof (Device).Assembly)
				return null;
			try {
				return assembly.GetTypes ().FirstOrDefault (t => t.Name == "Resource" && t.IsClass &&
					t.GetCustomAttributes (typeof (System.CodeDom.Compiler.GeneratedCodeAttribute), false)
					.Cast<System.CodeDom.Compiler.GeneratedCodeAttribute> ().Any (g => g.Tool == "Xamarin.Android.Build.Tasks"));
			} catch (ReflectionTypeLoadException) {
				return null;
			}
		}

		/// <summary>The app's Application object (the context that receivers get).</summary>
		public static Application Application {
			get {
				lock (gate) {
					if (application == null)
						application = new Application ();
					return application;
				}
			}
		}

		// ---- the activity stack ----

		static readonly List<Activity> stack = new List<Activity> ();

		/// <summary>Every intent that started an activity, in order (class or action, with extras).</summary>
		public static readonly List<Intent> StartedIntents = new List<Intent> ();

		/// <summary>The activity on top, the one the person sees; null when the app has ended.</summary>
		public static Activity CurrentActivity {
			get { return stack.Count > 0 ? stack [stack.Count - 1] : null; }
		}

		/// <summary>The back stack, bottom first.</summary>
		public static IList<Activity> Activities {
			get { return stack.ToArray (); }
		}

		/// <summary>Starts the app as its launcher icon does: the activity marked MainLauncher.</summary>
		public static Activity Launch ()
		{
			var main = AppAssembly.GetTypes ().FirstOrDefault (t => typeof (Activity).IsAssignableFrom (t) &&
				t.GetCustomAttributes (typeof (ActivityAttribute), false).Cast<ActivityAttribute> ().Any (a => a.MainLauncher));
			if (main == null)
				throw new ActivityNotFoundException ("No activity is marked MainLauncher");
			var intent = new Intent (Intent.ActionMain);
			intent.AddCategory (Intent.CategoryLauncher);
			intent.SetClass (Application, main);
			intent.AddFlags (ActivityFlags.NewTask);
			return Start (intent);
		}

		/// <summary>Starts an activity from outside the app (as another app or the launcher does), by class or
		/// action, and returns the activity on top once the app is idle.</summary>
		public static Activity Start (Intent intent)
		{
			var type = ResolveActivity (intent);
			Run (() => DoLaunch (type, intent, null, -1));
			return CurrentActivity;
		}

		/// <summary>Starts an activity of the app by its class name, with string extras given as name, value pairs.</summary>
		public static Activity Start (string className, params string[] extras)
		{
			var intent = IntentFor (className);
			for (int i = 0; i + 1 < extras.Length; i += 2)
				intent.PutExtra (extras [i], extras [i + 1]);
			return Start (intent);
		}

		/// <summary>An intent for an activity of the app named by its full or short class name, as another app
		/// would send it.</summary>
		public static Intent IntentFor (string className)
		{
			var type = AppAssembly.GetType (className) ??
				AppAssembly.GetTypes ().FirstOrDefault (t => t.Name == className && typeof (Activity).IsAssignableFrom (t));
			if (type == null)
				throw new ActivityNotFoundException ("No activity " + className);
			var intent = new Intent (Application, type);
			intent.AddFlags (ActivityFlags.NewTask);
			return intent;
		}

		/// <summary>The activities of the device itself, by the action they handle (the camera, the app that
		/// views a link).</summary>
		static readonly Dictionary<string, Type> systemActivities = new Dictionary<string, Type> {
			{ "android.media.action.IMAGE_CAPTURE", typeof (CameraActivity) },
			{ Intent.ActionView, typeof (ViewerActivity) },
		};

		internal static Type ResolveActivity (Intent intent)
		{
			if (intent.Component != null) {
				if (!typeof (Activity).IsAssignableFrom (intent.Component))
					throw new ActivityNotFoundException ("Unable to find explicit activity class " + intent.Component.FullName);
				return intent.Component;
			}
			Type type;
			if (intent.Action != null && systemActivities.TryGetValue (intent.Action, out type))
				return type;
			throw new ActivityNotFoundException ("No Activity found to handle " + intent);
		}

		internal static bool CanResolveActivity (Intent intent)
		{
			return intent.Component != null || (intent.Action != null && systemActivities.ContainsKey (intent.Action));
		}

		/// <summary>Counts the app's processes: each Reset starts a new one.</summary>
		internal static int ProcessNumber { get; private set; }

		internal static void StartActivity (Intent intent, Activity from, int requestCode)
		{
			if (from != null && from.ProcessNumber != ProcessNumber)
				return;
			var type = ResolveActivity (intent);
			Post (() => DoLaunch (type, intent, from, requestCode));
		}

		static void DoLaunch (Type type, Intent intent, Activity from, int requestCode)
		{
			StartedIntents.Add (intent);
			var top = CurrentActivity;
			bool singleTop = (intent.Flags & ActivityFlags.SingleTop) != 0;
			if ((intent.Flags & ActivityFlags.ClearTop) != 0) {
				int at = stack.FindLastIndex (a => a.GetType () == type);
				if (at >= 0) {
					while (stack.Count - 1 > at)
						Remove (CurrentActivity, false);
					if (!singleTop)
						Remove (CurrentActivity, false);
					top = CurrentActivity;
				}
			}
			if (top != null && singleTop && top.GetType () == type) {
				top.PerformPause ();
				top.PerformNewIntent (intent);
				top.PerformResume ();
				return;
			}
			var activity = (Activity) Activator.CreateInstance (type, true);
			activity.Intent = intent;
			activity.Caller = requestCode >= 0 ? from : null;
			activity.RequestCode = requestCode;
			if (top != null)
				top.PerformPause ();
			stack.Add (activity);
			activity.PerformCreate (null);
			if (activity.IsFinishing)
				return; // finished in OnCreate: it is destroyed at once and the one beneath resumes
			activity.PerformStart ();
			activity.PerformResume ();
			if (top != null && stack.Contains (top)) {
				top.PerformStop ();
				if (top.NoHistory)
					Remove (top, false);
			}
		}

		internal static void Finish (Activity activity)
		{
			Post (() => {
				if (stack.Contains (activity))
					Remove (activity, true);
			});
		}

		static void Remove (Activity activity, bool resumeBeneath)
		{
			bool wasTop = activity == CurrentActivity;
			stack.Remove (activity);
			activity.PerformPause ();
			if (activity.Caller != null)
				activity.Caller.PendingResults.Add (Tuple.Create (activity.RequestCode, activity.ResultCode, activity.ResultData));
			if (wasTop && resumeBeneath)
				ResumeTop ();
			activity.PerformStop ();
			activity.PerformDestroy ();
			lock (windows)
				windows.RemoveAll (w => w.Owner == activity);
		}

		static void ResumeTop ()
		{
			var top = CurrentActivity;
			if (top == null || top.State == Activity.LifeState.Resumed)
				return;
			if (top.State == Activity.LifeState.Stopped) {
				top.PerformRestart ();
				top.PerformStart ();
			}
			top.DeliverResults ();
			top.PerformResume ();
		}

		// ---- input ----

		/// <summary>The Back key: a cancelable dialog closes; otherwise the activity on top gets OnKeyDown(Back),
		/// which by default finishes it so the activity beneath returns.</summary>
		public static void Back ()
		{
			Run (() => {
				var dialog = TopWindow<Dialog> ();
				if (dialog != null) {
					if (dialog.Cancelable)
						dialog.Cancel ();
					return;
				}
				var top = CurrentActivity;
				if (top != null)
					top.OnKeyDown (Keycode.Back, new KeyEvent (KeyEventActions.Down, Keycode.Back));
			});
		}

		/// <summary>A hardware key delivered to the activity on top.</summary>
		public static bool Key (Keycode key)
		{
			return Run (() => {
				var top = CurrentActivity;
				return top != null && top.OnKeyDown (key, new KeyEvent (KeyEventActions.Down, key));
			});
		}

		/// <summary>A key pressed while a view (an EditText) has the focus: the view gets it first (KeyPress),
		/// and the activity's OnKeyDown when the view leaves it unhandled; then the key goes up on the view.</summary>
		public static bool Key (Keycode key, string idName)
		{
			var view = FindView (idName);
			if (view == null)
				throw new InvalidOperationException ("No view " + idName + " is on screen");
			return Run (() => {
				bool handled = view.DispatchKeyEvent (new KeyEvent (KeyEventActions.Down, key));
				var top = CurrentActivity;
				if (!handled && top != null)
					handled = top.OnKeyDown (key, new KeyEvent (KeyEventActions.Down, key));
				view.DispatchKeyEvent (new KeyEvent (KeyEventActions.Up, key));
				return handled;
			});
		}

		/// <summary>A tap on the view of the screen with this id name (the clickable view that holds it, or its
		/// list row, takes it). Throws when no such view shows or nothing takes the tap.</summary>
		public static void Tap (string idName)
		{
			var view = FindView (idName);
			if (view == null)
				throw new InvalidOperationException ("No view " + idName + " is on screen");
			Tap (view);
		}

		/// <summary>A tap on a view of the screen.</summary>
		public static void Tap (View view)
		{
			Input (() => view.Tap () ? null : "The tap on " + view.GetType ().Name + " reached nothing that takes it");
		}

		/// <summary>A finger put down on the view and dragged across most of its width, then lifted: to the left
		/// (the next page of a pager) or to the right.</summary>
		public static void Swipe (View view, bool left)
		{
			Run (() => {
				int width = view.Width > 0 ? view.Width : ScreenWidth;
				float from = left ? width * 0.9f : width * 0.1f, to = width - from, y = Math.Max (1, view.Height / 2);
				long down = Environment.TickCount;
				view.DispatchTouchEvent (MotionEvent.Obtain (down, down, MotionEventActions.Down, from, y, MetaState.None));
				for (int i = 1; i <= 8; i++)
					view.DispatchTouchEvent (MotionEvent.Obtain (down, down + i * 20, MotionEventActions.Move, from + (to - from) * i / 8, y, MetaState.None));
				view.DispatchTouchEvent (MotionEvent.Obtain (down, down + 200, MotionEventActions.Up, to, y, MetaState.None));
			});
		}

		/// <summary>Input that the person gives: checked on the UI thread (an error string says why it cannot be
		/// given, and throws here, not in the app), then delivered there.</summary>
		static void Input (Func<string> deliver)
		{
			var error = Run (deliver);
			if (error != null)
				throw new InvalidOperationException (error);
		}

		/// <summary>Presses a button of the dialog on top: -1 positive, -2 negative, -3 neutral
		/// (DialogButtonType).</summary>
		public static void PressDialogButton (int which)
		{
			Input (() => {
				var dialog = TopWindow<AlertDialog> ();
				if (dialog == null || !dialog.Buttons.Any (b => b.Item1 == which))
					return "No dialog with button " + which + " is showing";
				dialog.Press (which);
				return null;
			});
		}

		/// <summary>Presses the button of the dialog on top that shows this text.</summary>
		public static void PressDialogButton (string text)
		{
			Input (() => {
				var dialog = TopWindow<AlertDialog> ();
				var button = dialog == null ? null : dialog.Buttons.FirstOrDefault (b => b.Item2 == text);
				if (button == null)
					return "No dialog with button " + text + " is showing";
				dialog.Press (button.Item1);
				return null;
			});
		}

		/// <summary>The view of the screen with this id name (Resource.Id), looked up in the open dialogs and
		/// popups, the open side menu and the activity's content; null when none shows it.</summary>
		public static View FindView (string idName)
		{
			int id = ResourceTable.Find ("Id", idName);
			return Run (() => {
				var top = CurrentActivity;
				if (top == null)
					return null;
				foreach (var root in ScreenRoots (top).Reverse ()) {
					var v = root.Item2 == null ? null : (root.Item2.Id == id ? root.Item2 : root.Item2.FindViewById (id));
					if (v != null)
						return v;
				}
				return null;
			});
		}

		/// <summary>Sends a broadcast as the system or another app would (push services use this).</summary>
		public static void SendBroadcast (Intent intent)
		{
			Deliver (intent);
		}

		internal static void Deliver (Intent intent)
		{
			LauncherReceives (intent);
			foreach (var receiverType in Manifest.ReceiversFor (intent)) {
				var type = receiverType;
				Post (() => {
					var receiver = (BroadcastReceiver) Activator.CreateInstance (type, true);
					receiver.OnReceive (Application, intent);
				});
			}
		}

		/// <summary>Forgets the app's state in this process (activities, windows, queue, crash) so a test starts
		/// as on a freshly started phone; the storage folder is left as it is.</summary>
		public static void Reset ()
		{
			ProcessNumber++;
			Crash = null;
			Run (() => {
				foreach (var a in stack.ToArray ().Reverse ())
					Remove (a, false);
			});
			lock (windows)
				windows.Clear ();
			lock (toasts)
				toasts.Clear ();
			StartedIntents.Clear ();
			shortcuts.Clear ();
			lock (Reports) {
				Reports.Clear ();
				reportsShown = 0;
			}
			lock (Notifications)
				Notifications.Clear ();
			SharedPreferencesStore.Forget ();
		}
	}
}
