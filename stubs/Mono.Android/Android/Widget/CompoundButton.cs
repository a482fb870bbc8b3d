// Stand-in of Android.Widget.CompoundButton and CheckBox: a button with a checked state that a click toggles.
using System;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
	[Register ("android/widget/CompoundButton", DoNotGenerateAcw=true)]
	public abstract class CompoundButton : Button
	{
		protected CompoundButton (Context context) : base (context)
		{
		}

		protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			if (attrs != null)
				Checked = attrs.GetAttributeValue (AndroidNs, "checked") == "true";
		}

		public virtual bool Checked { get; set; }

		/// <summary>A click toggles the state, then calls the click listener.</summary>
		public override bool PerformClick ()
		{
			Checked = !Checked;
			base.PerformClick ();
			return true;
		}

		internal override void DumpDetails (StringBuilder sb)
		{
			sb.Append (Checked ? " [x]" : " [ ]");
			base.DumpDetails (sb);
		}
	}

	[Register ("android/widget/CheckBox", DoNotGenerateAcw=true)]
	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context) : base (context)
		{
		}

		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}
}
