using System;
using System.Linq;
using System.Threading;
using Android.StandIn;
using Android.Views;
using Xunit;
using Xunit.Abstractions;

namespace lorvetia.tests
{
	public class StartTests : AppTest
	{
		readonly ITestOutputHelper output;
		public StartTests(ServerFixture f, ITestOutputHelper o) : base(f) { output = o; }

		/// <summary>A finger dragged leftwards across most of the view (the next page of a pager).</summary>
		static void SwipeLeft(View view, bool left = true)
		{
			Device.Run(() => {
				int width = view.Width > 0 ? view.Width : Device.ScreenWidth;
				float from = left ? width * 0.9f : width * 0.1f, to = width - from, y = Math.Max(1, view.Height / 2);
				view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, from, y, MetaState.None));
				view.DispatchTouchEvent(MotionEvent.Obtain(0, 50, MotionEventActions.Move, (from + to) / 2, y, MetaState.None));
				view.DispatchTouchEvent(MotionEvent.Obtain(0, 100, MotionEventActions.Up, to, y, MetaState.None));
			});
		}

		void Dump(string what) { output.WriteLine("==== " + what); output.WriteLine(Device.Screen()); }

		[Fact]
		public void Explore()
		{
			Device.Launch();
			var pager = (ViewGroup)Device.CurrentActivity.ContentView;
			for (int i = 0; i < 3; i++) SwipeLeft(pager);
			Device.Tap(pager.GetChildAt(3));
			Device.WaitUntil(() => Device.CurrentActivity is Main1Activity);
			Device.WaitIdle();
			Device.PressDialogButton("推迟3天");
			Device.Tap("tv_bj"); Device.WaitIdle(); Thread.Sleep(1000); Dump("bj");
			Device.Tap("tv_paper"); Device.WaitIdle(); Thread.Sleep(1000); Dump("paper");
			SwipeLeft(Device.FindView("horizontalPager1"), false); Thread.Sleep(1000); Dump("swiped right");
			Device.Back(); Dump("back");
			Device.Tap("my_icon"); Dump("popup");
			Device.Tap("tr_main_left_login"); Dump("login");
			Device.Back(); Dump("back");
			Device.Tap("search_icon"); Dump("search");
			Device.Back(); Dump("back");
			Device.Back(); Dump("back");
			Device.Back(); Dump("back");
			Device.Back(); Dump("back");
		}
	}
}
