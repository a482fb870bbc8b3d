using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>Rules of the view stand-ins that the jobs rest on: lists show and rebuild their adapter's rows,
	/// row taps, the web view's scripts and JavaScript interface, photo bytes.</summary>
	public class WidgetTests
	{
		class Rows : BaseAdapter<string>
		{
			public readonly List<string> Items = new List<string> { "a", "b", "c" };
			public int Made;
			readonly Context context;

			public Rows (Context context) { this.context = context; }
			public override int Count { get { return Items.Count; } }
			public override string this [int position] { get { return Items [position]; } }
			public override long GetItemId (int position) { return position + 100; }
			public override bool IsEnabled (int position) { return Items [position] != "-"; }

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				var row = convertView as TextView;
				if (row == null) {
					row = new TextView (context);
					Made++;
				}
				row.Text = Items [position];
				return row;
			}
		}

		[Fact]
		public void ListShowsAdapterRowsThenFooterAndRebuildsOnChangeReusingRows ()
		{
			var context = new Context ();
			var list = new ListView (context);
			var footer = new TextView (context) { Text = "more" };
			list.AddFooterView (footer);
			var rows = new Rows (context);
			list.Adapter = rows;
			Assert.Equal (4, list.ChildCount);
			Assert.Equal ("b", ((TextView) list.GetChildAt (1)).Text);

			rows.Items.Add ("d");
			rows.NotifyDataSetChanged ();
			Assert.Equal (5, list.ChildCount);
			Assert.Equal ("d", ((TextView) list.GetChildAt (3)).Text);
			Assert.Same (footer, list.GetChildAt (4));
			Assert.Equal (4, rows.Made);
			Assert.Throws<Java.Lang.UnsupportedOperationException> (() => list.RemoveAllViews ());
		}

		[Fact]
		public void TapOnRowRaisesItemClickWithPositionButNotOnDisabledRow ()
		{
			var context = new Context ();
			var list = new ListView (context);
			var rows = new Rows (context);
			rows.Items [1] = "-";
			list.AddFooterView (new TextView (context));
			list.Adapter = rows;
			var clicks = new List<string> ();
			list.ItemClick += (s, e) => clicks.Add (e.Position + ":" + e.Id);

			Assert.True (list.GetChildAt (2).Tap ());
			Assert.False (list.GetChildAt (1).Tap ());
			Assert.True (list.GetChildAt (3).Tap ());
			Assert.Equal (new [] { "2:102", "3:-1" }, clicks);
		}

		public class Bridge : Java.Lang.Object
		{
			public readonly List<string> Calls = new List<string> ();
			public int Thread;

			[Java.Interop.Export ("Article")]
			public void Article (string id, string free)
			{
				Calls.Add (id + "/" + free);
				Thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
			}
		}

		[Fact]
		public void WebViewKeepsScriptCallsOfItsPageAndCallsTheExportedInterfaceOnAnotherThread ()
		{
			var web = new WebView (new Context ());
			var bridge = new Bridge ();
			web.AddJavascriptInterface (bridge, "Dranorio");
			web.LoadDataWithBaseURL (null, "<p>x</p>", "text/html", "UTF-8", null);
			web.LoadUrl ("javascript:hide()");
			Assert.Empty (web.JavascriptCalls);
			Assert.False (web.CallJavascriptInterface ("Dranorio", "Article", "7", "1"));

			web.Settings.JavaScriptEnabled = true;
			web.LoadUrl ("javascript:ShowFonSize('2')");
			Assert.Equal (new [] { "ShowFonSize('2')" }, web.JavascriptCalls);
			Assert.True (web.CallJavascriptInterface ("Dranorio", "Article", "7", "1"));
			Assert.Equal (new [] { "7/1" }, bridge.Calls);
			Assert.NotEqual (Thread.CurrentThread.ManagedThreadId, bridge.Thread);

			web.LoadUrl ("http://news.example/a");
			Assert.Empty (web.JavascriptCalls);
			Assert.True (web.CanGoBack ());
		}

		[Fact]
		public void PhotoDecodedWholeCompressesToItsOwnBytesAndSampledToSmallerJpeg ()
		{
			var photo = new MemoryStream ();
			Bitmap.CreateBitmap (1600, 1200, Bitmap.Config.Argb8888).Compress (Bitmap.CompressFormat.Jpeg, 90, photo);
			byte[] bytes = photo.ToArray ();

			var bounds = new BitmapFactory.Options { InJustDecodeBounds = true };
			Assert.Null (BitmapFactory.DecodeStream (new MemoryStream (bytes), null, bounds));
			Assert.Equal (1600, bounds.OutWidth);

			var whole = new MemoryStream ();
			BitmapFactory.DecodeByteArray (bytes, 0, bytes.Length).Compress (Bitmap.CompressFormat.Jpeg, 30, whole);
			Assert.Equal (bytes, whole.ToArray ());

			var sampled = BitmapFactory.DecodeStream (new MemoryStream (bytes), null, new BitmapFactory.Options { InSampleSize = 2 });
			var small = new MemoryStream ();
			sampled.Compress (Bitmap.CompressFormat.Jpeg, 30, small);
			var again = BitmapFactory.DecodeByteArray (small.ToArray (), 0, (int) small.Length);
			Assert.Equal (new [] { 800, 600 }, new [] { again.Width, again.Height });
			Assert.Null (BitmapFactory.DecodeByteArray (new byte [] { 1, 2, 3 }, 0, 3));
		}
	}
}
