using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;
using Com.Baidu.Android.Pushservice;
using Com.Slidingmenu.Lib.App;
using Com.Umeng.Socialize.Bean;
using Com.Umeng.Socialize.Controller;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>The three bindings through the JNI stand-in to their Java side: push bind, notification tap and
	/// unbind; the sliding menu; a Umeng share.</summary>
	public class BindingTests
	{
		/// <summary>
		/// Static because the test never creates the receiver itself, so the receiver can reach the
		/// list only through this field; each test clears it in the constructor.
		/// </summary>
		static readonly List<Intent> clicks = new List<Intent> ();

		/// <summary>Registered for the push CLICK action (and takes the app manifest's receiver entry in these tests).</summary>
		[IntentFilter (new [] { PushConstants.ActionReceiverNotificationClick })]
		public class PushMessageReceiver : BroadcastReceiver
		{
			public override void OnReceive (Context context, Intent intent)
			{
				clicks.Add (intent);
			}
		}

		public class MenuActivity : SlidingActivity
		{
			/// <summary>
			/// Public so the test can check that it is the view OpenSideMenu reports once the menu
			/// is open.
			/// </summary>
			public View Behind;

			public override void OnCreate (Bundle bundle)
			{
				base.OnCreate (bundle);
				Behind = new View (this);
				SetBehindContentView (Behind);
				SlidingMenu.SetBehindWidth (320);
			}
		}

		public BindingTests ()
		{
			Device.AppAssembly = typeof (lorvetia.Resource).Assembly;
			Device.Reset ();
			clicks.Clear ();
		}

		[Fact]
		public void TappedPushNotificationReachesTheClickReceiverUntilStopWork ()
		{
			// During this test the device looks up receivers in the test assembly, where
			// PushMessageReceiver is declared. The finally block stops push work and restores the
			// app assembly even when an assertion fails.
			Device.AppAssembly = typeof (BindingTests).Assembly;
			try {
				PushManager.StartWork (Device.Application, PushConstants.LoginTypeApiKey, "key-1");
				Assert.Contains (Device.Reports, r => r.Contains ("bound") && r.Contains ("key-1"));

				Android.StandIn.JavaSide.PushManager.PostNotification ("Morning", "Front page", "{\"articleid\":\"42\"}");
				Assert.Contains ("Morning: Front page", Device.Notifications);
				Android.StandIn.JavaSide.PushManager.TapNotification ("Morning");
				// The device is run idle before the single recorded click is read, so the tap has
				// reached the receiver.
				Device.WaitIdle ();

				var click = Assert.Single (clicks);
				Assert.Equal (PushConstants.ActionReceiverNotificationClick, click.Action);
				Assert.Equal ("Morning", click.GetStringExtra (PushConstants.ExtraNotificationTitle));
				Assert.Equal ("Front page", click.GetStringExtra (PushConstants.ExtraNotificationContent));
				Assert.Equal ("{\"articleid\":\"42\"}", click.Extras.GetString (PushConstants.ExtraExtra));
				// After the tap, the notification is gone from the device's list.
				Assert.DoesNotContain ("Morning: Front page", Device.Notifications);

				PushManager.StopWork (Device.Application);
				// After StopWork, the Java side refuses a new notification with
				// InvalidOperationException.
				Assert.Throws<InvalidOperationException> (() => Android.StandIn.JavaSide.PushManager.PostNotification ("Evening", "x", "{}"));
			} finally {
				PushManager.StopWork (Device.Application);
				Device.AppAssembly = typeof (lorvetia.Resource).Assembly;
			}
		}

		[Fact]
		public void SlidingMenuOpensAndClosesWithToggle ()
		{
			var activity = (MenuActivity) Device.Start (new Intent (Device.Application, typeof (MenuActivity)).AddFlags (ActivityFlags.NewTask));
			// No side menu is open before the first toggle.
			Assert.Null (Device.OpenSideMenu (activity));

			Device.Run (() => activity.SlidingMenu.Toggle (true));
			Assert.Same (activity.Behind, Device.OpenSideMenu (activity));
			// Reading SlidingMenu twice yields the same instance.
			Assert.Same (activity.SlidingMenu, activity.SlidingMenu);

			Device.Run (() => activity.SlidingMenu.Toggle (false));
			Assert.Null (Device.OpenSideMenu (activity));
		}

		[Fact]
		public void ShareReachesTheUmengShareService ()
		{
			Device.Run (() => UMServiceFactory.ShareTo (Device.Application, SHARE_MEDIA.Tencent, "Read this", new byte [1234]));
			// The image is 1234 zero bytes, and the report carries the text and the byte count.
			Assert.Contains ("Umeng share to tencent: Read this (image 1234 bytes)", Device.Reports);
		}
	}
}
