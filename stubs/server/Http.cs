// Stand-in of the web servers the app talks to: the HTTP/1.1 plumbing. A small server on 127.0.0.1 that takes
// requests in proxy form (absolute URI in the request line, as sent through http_proxy) or in origin form with a
// Host header; GET and POST with a form or raw body; answers with Content-Length and Connection: close.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Json;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIn.Server
{
	sealed class Request
	{
		public string Method, Host, Path;
		public byte[] Body = new byte[0];
		// Query string and form fields together (the form wins on a clash).
		public Dictionary<string, string> Params = new Dictionary<string, string>();
	}

	sealed class Response
	{
		public int Status = 200;
		public string Type = "text/plain; charset=utf-8";
		public byte[] Body = new byte[0];

		public static Response Text(string text, string type = "text/plain; charset=utf-8")
		{
			return new Response { Type = type, Body = Encoding.UTF8.GetBytes(text) };
		}
		public static Response Json(JsonValue v) { return Text(Server.Json.Write(v), "application/json; charset=utf-8"); }
		public static readonly Response NotFound = new Response { Status = 404, Body = Encoding.ASCII.GetBytes("not found") };
	}

	sealed class HttpHost : IDisposable
	{
		readonly TcpListener listener;
		readonly Func<Request, Response> handler;
		volatile bool stopped;

		public HttpHost(int port, Func<Request, Response> handler)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			this.handler = handler;
		}

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		public void Start()
		{
			listener.Start();
			new Thread(Accept) { IsBackground = true, Name = "stand-in server" }.Start();
		}

		public void Dispose()
		{
			stopped = true;
			listener.Stop();
		}

		void Accept()
		{
			while (!stopped)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (Exception) { if (stopped) return; continue; }
				ThreadPool.QueueUserWorkItem(_ => Serve(client));
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			{
				Response res;
				try
				{
					var req = Read(stream);
					if (req == null) return;
					try { res = handler(req); }
					catch (Exception ex) { res = Response.Text(ex.ToString()); res.Status = 500; }
				}
				catch (Exception) { res = Response.Text("bad request"); res.Status = 400; }
				try
				{
					// Every status other than 200 goes out with the reason phrase "Error" (a real
					// server names it, such as "Not Found"), and every reply closes the
					// connection, so each connection carries one request and no keep-alive.
					var head = "HTTP/1.1 " + res.Status + (res.Status == 200 ? " OK" : " Error") + "\r\nContent-Type: " + res.Type
						+ "\r\nContent-Length: " + res.Body.Length + "\r\nConnection: close\r\n\r\n";
					var bytes = Encoding.ASCII.GetBytes(head);
					stream.Write(bytes, 0, bytes.Length);
					stream.Write(res.Body, 0, res.Body.Length);
				}
				catch (IOException) { }
			}
		}

		static Request Read(NetworkStream stream)
		{
			// Header lines, up to the blank line.
			var head = new MemoryStream();
			int b;
			uint last = 0;
			while ((b = stream.ReadByte()) >= 0)
			{
				head.WriteByte((byte)b);
				last = (last << 8) | (uint)b;
				if (last == 0x0D0A0D0A) break;
			}
			if (head.Length == 0) return null;
			var lines = Encoding.UTF8.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.None);
			var first = lines[0].Split(' ');
			var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (int i = 1; i < lines.Length; i++)
			{
				int c = lines[i].IndexOf(':');
				// A header sent twice keeps only its last value here, where a real server would
				// join the values.
				if (c > 0) headers[lines[i].Substring(0, c).Trim()] = lines[i].Substring(c + 1).Trim();
			}
			var req = new Request { Method = first[0].ToUpperInvariant() };
			string target = first[1], query = "";
			if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
			{
				var uri = new Uri(target);
				req.Host = uri.Host;
				target = target.Substring(target.IndexOf('/', 7) < 0 ? target.Length : target.IndexOf('/', 7));
			}
			else
			{
				string h;
				req.Host = headers.TryGetValue("Host", out h) ? h.Split(':')[0] : "";
			}
			int q = target.IndexOf('?');
			if (q >= 0) { query = target.Substring(q + 1); target = target.Substring(0, q); }
			req.Path = target == "" ? "/" : target;
			req.Host = req.Host.ToLowerInvariant();
			ParseForm(query, req.Params);

			// Body: Content-Length or chunked.
			string v;
			if (headers.TryGetValue("Expect", out v) && v.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
			{
				var cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
				stream.Write(cont, 0, cont.Length);
			}
			if (headers.TryGetValue("Content-Length", out v))
				req.Body = ReadExactly(stream, int.Parse(v));
			else if (headers.TryGetValue("Transfer-Encoding", out v) && v.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				var body = new MemoryStream();
				int size;
				// Chunk extensions after ';' are dropped, and the loop stops at the zero-size
				// chunk without reading any trailer lines or the last blank line that follow it.
				// This does not matter here only because the connection closes after the reply.
				while ((size = Convert.ToInt32(ReadLine(stream).Split(';')[0].Trim(), 16)) > 0)
				{
					var chunk = ReadExactly(stream, size);
					body.Write(chunk, 0, chunk.Length);
					ReadLine(stream);
				}
				req.Body = body.ToArray();
			}
			if (headers.TryGetValue("Content-Type", out v) && v.IndexOf("x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase) >= 0)
				ParseForm(Encoding.UTF8.GetString(req.Body), req.Params);
			return req;
		}

		static byte[] ReadExactly(Stream s, int n)
		{
			var buf = new byte[n];
			for (int got = 0, r; got < n; got += r)
				if ((r = s.Read(buf, got, n - got)) <= 0) throw new IOException("body cut short");
			return buf;
		}

		static string ReadLine(Stream s)
		{
			var sb = new StringBuilder();
			int b;
			while ((b = s.ReadByte()) >= 0 && b != '\n') if (b != '\r') sb.Append((char)b);
			return sb.ToString();
		}

		public static void ParseForm(string text, Dictionary<string, string> into)
		{
			foreach (var pair in text.Split('&'))
			{
				if (pair.Length == 0) continue;
				int e = pair.IndexOf('=');
				into[Decode(e < 0 ? pair : pair.Substring(0, e))] = e < 0 ? "" : Decode(pair.Substring(e + 1));
			}
		}

		public static string Decode(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
	}

	static class Json
	{
		// Compact JSON text ("key":value, no blanks): the client scans one reply as text (paper.calendar).
		public static string Write(JsonValue v)
		{
			var sb = new StringBuilder();
			Write(sb, v);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, JsonValue v)
		{
			if (v == null) { sb.Append("null"); return; }
			switch (v.JsonType)
			{
				case JsonType.Object:
					sb.Append('{');
					foreach (var kv in (JsonObject)v)
					{
						if (sb[sb.Length - 1] != '{') sb.Append(',');
						Str(sb, kv.Key);
						sb.Append(':');
						Write(sb, kv.Value);
					}
					sb.Append('}');
					break;
				case JsonType.Array:
					sb.Append('[');
					foreach (var item in (JsonArray)v)
					{
						if (sb[sb.Length - 1] != '[') sb.Append(',');
						Write(sb, item);
					}
					sb.Append(']');
					break;
				case JsonType.String: Str(sb, (string)v); break;
				default: sb.Append(v.ToString()); break;
			}
		}

		static void Str(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
				else sb.Append(c);
			}
			sb.Append('"');
		}
	}

	static class Png
	{
		// A valid blank (light grey) PNG of the given size.
		public static byte[] Blank(int width, int height)
		{
			var raw = new MemoryStream();
			for (int y = 0; y < height; y++)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width * 3; x++) raw.WriteByte(0xEE);
			}
			var pixels = raw.ToArray();
			var z = new MemoryStream();
			z.WriteByte(0x78); z.WriteByte(0x9C);
			using (var d = new DeflateStream(z, CompressionMode.Compress, true)) d.Write(pixels, 0, pixels.Length);
			uint a = 1, b2 = 0;
			foreach (var p in pixels) { a = (a + p) % 65521; b2 = (b2 + a) % 65521; }
			Be(z, (b2 << 16) | a);

			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new MemoryStream();
			Be(ihdr, (uint)width); Be(ihdr, (uint)height);
			ihdr.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", ihdr.ToArray());
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			Be(s, (uint)data.Length);
			var td = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, td, 0);
			Buffer.BlockCopy(data, 0, td, 4, data.Length);
			s.Write(td, 0, td.Length);
			uint crc = 0xFFFFFFFF;
			foreach (var t in td)
			{
				crc ^= t;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			Be(s, crc ^ 0xFFFFFFFF);
		}

		static void Be(Stream s, uint v)
		{
			s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v);
		}
	}
}
