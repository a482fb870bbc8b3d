// Stand-in of Android.App.Activity: its lifecycle is driven by the stand-in host (Android.StandIn.Device).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/Activity", DoNotGenerateAcw=true)]
	public partial class Activity : Context
	{
		internal enum LifeState { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

		string title;

		/// <summary>The app process this activity lived in; a reset ends it, and its threads' work with it.</summary>
		internal readonly int ProcessNumber = Device.ProcessNumber;

		public Activity ()
		{
		}

		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal LifeState State { get; private set; }
		internal Activity Caller { get; set; }
		internal int RequestCode { get; set; } = -1;
		internal Result ResultCode { get; private set; } = Result.Canceled;
		internal Intent ResultData { get; private set; }
		internal readonly List<Tuple<int, Result, Intent>> PendingResults = new List<Tuple<int, Result, Intent>> ();
		internal View ContentView { get; private set; }
		internal int Progress { get; private set; }

		ActivityAttribute Attribute {
			get {
				return GetType ().GetCustomAttributes (typeof (ActivityAttribute), true).Cast<ActivityAttribute> ().FirstOrDefault ();
			}
		}

		internal bool NoHistory {
			get {
				var a = Attribute;
				return (a != null && a.NoHistory) || (Intent != null && (Intent.Flags & ActivityFlags.NoHistory) != 0);
			}
		}

		public Intent Intent { get; set; }

		public string Title {
			get {
				if (title == null) {
					var a = Attribute;
					// Without a Label, this stub falls back to the class name; Android uses the
					// application's label instead.
					title = a != null && a.Label != null ? a.Label : GetType ().Name;
				}
				return title;
			}
			set { title = value; }
		}

		public bool IsFinishing { get; private set; }

		public Application Application {
			get { return Device.Application; }
		}

		public LayoutInflater LayoutInflater {
			get { return LayoutInflater.From (this); }
		}

		public IWindowManager WindowManager {
			get { return Display.WindowManager; }
		}

		// ---- lifecycle ----

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart ()
		{
		}

		protected virtual void OnRestart ()
		{
		}

		/// <summary>
		/// Empty, and nothing checks that overrides call it. Android throws SuperNotCalledException
		/// when an override of OnCreate, OnResume, OnPause or another lifecycle callback skips the
		/// base call.
		/// </summary>
		protected virtual void OnResume ()
		{
		}

		protected virtual void OnPause ()
		{
		}

		protected virtual void OnStop ()
		{
		}

		protected virtual void OnDestroy ()
		{
		}

		protected virtual void OnNewIntent (Intent intent)
		{
		}

		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
		}

		public virtual void OnWindowFocusChanged (bool hasFocus)
		{
		}

		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back) {
				OnBackPressed ();
				return true;
			}
			return false;
		}

		/// <summary>A touch that no view of the activity took.</summary>
		public virtual bool OnTouchEvent (MotionEvent e)
		{
			return false;
		}

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		/// <summary>Calls the most-derived OnCreate(Bundle), also one that a binding base declares anew as
		/// public virtual (SlidingActivity), which an override of the protected one cannot reach.</summary>
		internal void PerformCreate (Bundle state)
		{
			State = LifeState.Created;
			for (var t = GetType (); t != typeof (Activity); t = t.BaseType) {
				var m = t.GetMethod ("OnCreate", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
					null, new [] { typeof (Bundle) }, null);
				if (m == null)
					continue;
				try {
					m.Invoke (this, new object [] { state });
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				}
				return;
			}
			OnCreate (state);
		}

		internal void PerformStart ()
		{
			OnStart ();
			State = LifeState.Started;
		}

		internal void PerformRestart ()
		{
			OnRestart ();
		}

		internal void PerformResume ()
		{
			OnResume ();
			State = LifeState.Resumed;
			OnWindowFocusChanged (true);
		}

		internal void PerformPause ()
		{
			if (State != LifeState.Resumed)
				return;
			OnWindowFocusChanged (false);
			OnPause ();
			State = LifeState.Paused;
		}

		internal void PerformStop ()
		{
			if (State != LifeState.Started && State != LifeState.Paused)
				return;
			OnStop ();
			State = LifeState.Stopped;
		}

		internal void PerformDestroy ()
		{
			if (State == LifeState.Destroyed)
				return;
			OnDestroy ();
			State = LifeState.Destroyed;
		}

		internal void PerformNewIntent (Intent intent)
		{
			OnNewIntent (intent);
		}

		internal void DeliverResults ()
		{
			var results = PendingResults.ToArray ();
			PendingResults.Clear ();
			foreach (var r in results)
				OnActivityResult (r.Item1, r.Item2, r.Item3);
		}

		// ---- content ----

		public virtual void SetContentView (int layoutResID)
		{
			ContentView = LayoutInflater.Inflate (layoutResID, null);
		}

		public virtual void SetContentView (View view)
		{
			ContentView = view;
		}

		public virtual View FindViewById (int id)
		{
			return ContentView == null ? null : ContentView.FindViewById (id);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return (T) FindViewById (id);
		}

		public void SetProgress (int progress)
		{
			Progress = progress;
		}

		// ---- navigation ----

		public override void StartActivity (Intent intent)
		{
			Device.StartActivity (intent, this, -1);
		}

		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
			Device.StartActivity (intent, this, requestCode);
		}

		public void SetResult (Result resultCode)
		{
			SetResult (resultCode, null);
		}

		public void SetResult (Result resultCode, Intent data)
		{
			ResultCode = resultCode;
			ResultData = data;
		}

		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Device.Finish (this);
		}

		/// <summary>
		/// Off the UI thread, this stub posts the action only if the device's process number still
		/// equals the activity's, and otherwise drops it. Android always posts it to the UI thread.
		/// </summary>
		public void RunOnUiThread (Action action)
		{
			if (Device.IsUiThread)
				action ();
			else if (ProcessNumber == Device.ProcessNumber)
				Device.Post (action);
		}
	}
}
