using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>The stand-in server on a free port, reached through the proxy setting, and a fresh device folder.</summary>
	public class ServerFixture : IDisposable
	{
		public readonly StandIn.Server.NewsServer Server;
		public readonly IWebProxy Proxy;
		readonly string folder;

		public ServerFixture()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// the data file beside the test assembly (xunit runs a shadow copy of the server assembly)
			Server = new StandIn.Server.NewsServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
			Server.Start();
			Proxy = new WebProxy("http://127.0.0.1:" + port);
			WebRequest.DefaultWebProxy = Proxy;
			folder = Path.Combine(Path.GetTempPath(), "lorvetia-data-" + Guid.NewGuid().ToString("N"));
			Android.StandIn.Device.StorageFolder = folder;
		}

		public void Dispose()
		{
			Server.Dispose();
			try { Directory.Delete(folder, true); } catch (IOException) { }
		}
	}

	[CollectionDefinition("server")]
	public class ServerCollection : ICollectionFixture<ServerFixture>
	{
	}
}
