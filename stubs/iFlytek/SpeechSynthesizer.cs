// Stand-in of the iFlytek speech SDK (com.iflytek.speech): the text-to-speech engine that reads an article
// aloud. It starts at once (reports init success), "speaks" by recording the text on the device, and
// tells the listener when speaking begins and when it has finished.
using System;
using System.Threading;
using Android.Content;

namespace Com.Iflytek.Speech
{
	public interface IInitListener
	{
		void OnInit (int code);
	}

	public interface ISynthesizerListener
	{
		void OnBufferProgress (int progress);
		void OnCompleted (int code);
		void OnSpeakBegin ();
		void OnSpeakPaused ();
		void OnSpeakProgress (int progress);
		void OnSpeakResumed ();
	}

	public class SpeechSynthesizer
	{
		/// <summary>The engine's success code.</summary>
		const int Success = 0;
		/// <summary>How long one character takes to speak (about four characters a second).</summary>
		const int MillisecondsPerChar = 250;

		readonly object gate = new object ();
		int utterance;
		bool speaking;

		public SpeechSynthesizer (Context context, IInitListener listener)
		{
			if (listener != null)
				listener.OnInit (Success);
		}

		public bool IsSpeaking (ISynthesizerListener listener)
		{
			lock (gate)
				return speaking;
		}

		/// <summary>Speaks the text: records it, then reports progress and completion over the time that
		/// reading it out takes, unless it is stopped first.</summary>
		public int StartSpeaking (string text, ISynthesizerListener listener)
		{
			text = text ?? string.Empty;
			int mine;
			lock (gate) {
				mine = ++utterance;
				speaking = true;
			}
			Android.StandIn.Device.Report ("Speech: " + text);
			if (listener != null) {
				listener.OnBufferProgress (100);
				listener.OnSpeakBegin ();
			}
			var worker = new Thread (() => {
				int total = Math.Max (1, text.Length);
				for (int spoken = 0; spoken < total; spoken++) {
					Thread.Sleep (MillisecondsPerChar);
					lock (gate)
						if (utterance != mine)
							return;
					if (listener != null)
						listener.OnSpeakProgress ((spoken + 1) * 100 / total);
				}
				lock (gate) {
					if (utterance != mine)
						return;
					speaking = false;
				}
				if (listener != null)
					listener.OnCompleted (Success);
			});
			worker.IsBackground = true;
			worker.Start ();
			return Success;
		}

		public void StopSpeaking (ISynthesizerListener listener)
		{
			lock (gate) {
				if (!speaking)
					return;
				utterance++;
				speaking = false;
			}
			Android.StandIn.Device.Report ("Speech stopped");
		}
	}
}
