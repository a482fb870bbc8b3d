// Stand-in of the app's HTTP servers (see NewsServer.cs): the feedback the server has received, as the
// operators read it (what reached the server from the app's feedback screen).
using System.Linq;

namespace StandIn.Server
{
	public sealed partial class NewsServer
	{
		/// <summary>Each feedback received: the uname sent, the content, the time.</summary>
		public string[][] FeedbackReceived
		{
			get { lock (gate) return feedback.ToArray(); }
		}
	}
}
