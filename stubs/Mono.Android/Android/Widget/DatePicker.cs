// Stand-in of Android.Widget.DatePicker: a date, today until changed; Month counts from 0 as on Android.
using System;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
	[Register ("android/widget/DatePicker", DoNotGenerateAcw=true)]
	public class DatePicker : FrameLayout
	{
		DateTime date = DateTime.Today;

		public DatePicker (Context context) : base (context)
		{
		}

		public DatePicker (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public int Year {
			get { return date.Year; }
		}

		public int Month {
			get { return date.Month - 1; }
		}

		public int DayOfMonth {
			get { return date.Day; }
		}

		/// <summary>What turning the wheels does: month from 0.</summary>
		public void UpdateDate (int year, int month, int dayOfMonth)
		{
			date = new DateTime (year, month + 1, dayOfMonth);
		}

		internal override void DumpDetails (StringBuilder sb)
		{
			sb.Append (' ').Append (date.ToString ("yyyy-MM-dd"));
		}
	}
}
