// Stand-in of the app's HTTP servers: the console program. server [--port N] [--phone NUMBER]
using System;
using System.Threading;

namespace StandIn.Server
{
	static class Program
	{
		static void Main(string[] args)
		{
			int port = 8780;
			string phone = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--phone") phone = args[i + 1];
				else throw new ArgumentException("usage: server [--port N] [--phone NUMBER]");
			}
			var server = new NewsServer(port) { PhoneNumber = phone };
			server.Start();
			Console.WriteLine("listening on 127.0.0.1:" + server.Port);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
