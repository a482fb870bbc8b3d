using System;
using System.IO;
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

		public virtual void Dispose()
		{
			Device.Reset();
			try { Directory.Delete(folder, true); } catch (IOException) { }
		}
	}
}
