using System;
using System.IO;
using System.Net;
using Android.StandIn;
using Xunit;

// One device per process: tests that drive it must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace lorvetia.tests
{
	/// <summary>Base of the job tests: the app on a fresh device, online, against the stand-in server.</summary>
	[Collection("server")]
	public abstract class AppTest : IDisposable
	{
		protected readonly ServerFixture Fixture;
		readonly string folder;

		protected AppTest(ServerFixture fixture)
		{
			Fixture = fixture;
			Device.Reset();
			Device.AppAssembly = typeof(lorvetia.Resource).Assembly;
			Device.Online = true;
			Device.PhoneNumber = null;
			fixture.Server.PhoneNumber = null;
			folder = Path.Combine(Path.GetTempPath(), "lorvetia-device-" + Guid.NewGuid().ToString("N"));
			Device.StorageFolder = folder;
		}

		/// <summary>Polls a condition from the test's thread (it may read the screen) until it holds; app worker
		/// threads outlast the idle wait.</summary>
		protected static bool Eventually(Func<bool> condition)
		{
			var deadline = DateTime.UtcNow.AddSeconds(15);
			while (!condition())
			{
				if (DateTime.UtcNow > deadline)
					return false;
				System.Threading.Thread.Sleep(50);
			}
			return true;
		}

		/// <summary>Waits until the screen shows the text and returns the screen.</summary>
		protected static string WaitFor(string text)
		{
			string screen = "";
			Assert.True(Eventually(() => (screen = Device.Screen()).Contains(text)), "Not on screen: " + text + "\n" + screen);
			return screen;
		}

		/// <summary>No network: the phone says so and nothing answers.</summary>
		protected static void Offline(bool off)
		{
			Device.Online = !off;
			WebRequest.DefaultWebProxy = off ? new WebProxy("http://127.0.0.1:1") : null;
		}

		protected void Online()
		{
			Device.Online = true;
			WebRequest.DefaultWebProxy = Fixture.Proxy;
		}

		/// <summary>The server's sample photo of a paper, which its recognition service knows.</summary>
		protected static string Sample(string paperId)
		{
			return Path.Combine(Path.GetDirectoryName(typeof(StandIn.Server.NewsServer).Assembly.Location), "samples", paperId + ".jpg");
		}

		protected static void Type(string id, string text)
		{
			var box = (Android.Widget.TextView)Device.FindView(id);
			Device.Run(() => box.Text = text);
		}

		/// <summary>Logs `reader` in as the app does (the user is stored on the device); gives the user id.</summary>
		protected static string LogInReader()
		{
			string uid = new TorleVex.userAPI().Login("reader", "reader123").uid;
			Assert.False(string.IsNullOrEmpty(uid));
			Assert.NotNull(new TorleVex.userAPI().GetCurrentLoginUser()); // stored on the device
			return uid;
		}

		public virtual void Dispose()
		{
			WebRequest.DefaultWebProxy = Fixture.Proxy;
			Device.Reset();
			try { Directory.Delete(folder, true); } catch (IOException) { }
		}
	}
}
