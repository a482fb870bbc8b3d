// Stand-in of Android.Views.MotionEvent: one finger's action and position.
using System;
using Android.Runtime;

namespace Android.Views
{
	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
	}

	[Flags]
	public enum MetaState
	{
		None = 0,
	}

	[Register ("android/view/MotionEvent", DoNotGenerateAcw=true)]
	public sealed class MotionEvent : Java.Lang.Object
	{
		float x, y;

		MotionEvent ()
		{
		}

		/// <summary>The device builds its touches with this, as a test on a phone would.</summary>
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, MetaState metaState)
		{
			return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y };
		}

		public MotionEventActions Action { get; private set; }
		public long DownTime { get; private set; }
		public long EventTime { get; private set; }

		public float GetX ()
		{
			return x;
		}

		public float GetY ()
		{
			return y;
		}
	}
}
