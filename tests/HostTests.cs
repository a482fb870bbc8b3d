using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.StandIn;
using Xunit;

// One device per process: tests that drive it must not run at the same time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace lorvetia.tests
{
	/// <summary>Host rules the jobs rest on: the back stack, NoHistory, results, the SlidingActivity OnCreate,
	/// and a missing layout.</summary>
	public class HostTests
	{
		static readonly List<string> log = new List<string> ();

		public class Lower : Activity
		{
			protected override void OnCreate (Bundle b) { log.Add ("lower create"); }
			protected override void OnRestart () { log.Add ("lower restart"); }
			protected override void OnStart () { log.Add ("lower start"); }
			protected override void OnResume () { log.Add ("lower resume"); }
			protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
			{
				log.Add ("lower result " + requestCode + " " + resultCode + " " + data.GetStringExtra ("k"));
			}
		}

		public class Upper : Activity
		{
			protected override void OnCreate (Bundle b)
			{
				SetResult (Result.Ok, new Intent ().PutExtra ("k", "v"));
			}
		}

		[Activity (NoHistory = true)]
		public class Splash : Activity
		{
		}

		/// <summary>Shaped like SlidingActivity: its public OnCreate hides Activity's protected one.</summary>
		public class HidingBase : Activity
		{
			public virtual new void OnCreate (Bundle b) { base.OnCreate (b); }
		}

		public class Hiding : HidingBase
		{
			public override void OnCreate (Bundle b) { log.Add ("hiding create"); }
		}

		public class MissingLayout : Activity
		{
			protected override void OnCreate (Bundle b) { SetContentView (0x7f03ffff); }
		}

		static Activity Start<T> () where T : Activity
		{
			return Device.Start (new Intent (Device.Application, typeof (T)).AddFlags (ActivityFlags.NewTask));
		}

		public HostTests ()
		{
			Device.AppAssembly = typeof (lorvetia.Resource).Assembly;
			Device.Reset ();
			log.Clear ();
		}

		[Fact]
		public void BackReturnsToTheActivityBeneathWithItsResult ()
		{
			var lower = Start<Lower> ();
			Device.Run (() => lower.StartActivityForResult (new Intent (lower, typeof (Upper)), 7));
			log.Clear ();
			Device.Back ();
			Assert.Same (lower, Device.CurrentActivity);
			Assert.Equal (new [] { "lower restart", "lower start", "lower result 7 Ok v", "lower resume" }, log);
		}

		[Fact]
		public void NoHistoryActivityLeavesTheStackWhenAnotherStarts ()
		{
			var splash = Start<Splash> ();
			Device.Run (() => splash.StartActivity (new Intent (splash, typeof (Lower))));
			Device.Back ();
			Assert.Null (Device.CurrentActivity);
		}

		[Fact]
		public void MostDerivedOnCreateRunsWhenABaseHidesIt ()
		{
			Start<Hiding> ();
			Assert.Contains ("hiding create", log);
		}

		[Fact]
		public void MissingLayoutCrashesTheApp ()
		{
			var e = Assert.Throws<System.InvalidOperationException> (() => Start<MissingLayout> ());
			Assert.IsType<Resources.NotFoundException> (e.InnerException);
		}
	}
}
