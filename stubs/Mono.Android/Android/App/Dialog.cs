// Stand-in of Android.App.Dialog, AlertDialog (+Builder) and ProgressDialog: shown on the screen dump over
// their activity; the person (Device.PressDialogButton, Device.Back) presses buttons or cancels.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/Dialog", DoNotGenerateAcw=true)]
	public partial class Dialog : Java.Lang.Object, IDialogInterface, IShownWindow
	{
		public Dialog (Context context)
		{
			Context = context;
			Cancelable = true;
		}

		public Context Context { get; private set; }

		internal bool Cancelable { get; set; }

		internal string TitleText { get; set; }

		Activity IShownWindow.Owner {
			get { return Context as Activity; }
		}

		View IShownWindow.ContentView {
			get { return null; }
		}

		internal virtual void Describe (StringBuilder sb)
		{
			sb.AppendLine ("[dialog] " + TitleText);
		}

		void IShownWindow.Describe (StringBuilder sb)
		{
			Describe (sb);
		}

		public bool IsShowing {
			get { return Device.IsShowing (this); }
		}

		public void SetCancelable (bool flag)
		{
			Cancelable = flag;
		}

		public virtual void Show ()
		{
			Device.Show (this);
		}

		/// <summary>Hides the window; the dialog stays and can be shown again.</summary>
		public void Hide ()
		{
			Device.Hide (this);
		}

		public virtual void Dismiss ()
		{
			Device.Hide (this);
		}

		public void Cancel ()
		{
			// Cancel only dismisses in this stub; Android's cancel also notifies the dialog's
			// cancel listener before it dismisses.
			Dismiss ();
		}
	}

	[Register ("android/app/AlertDialog", DoNotGenerateAcw=true)]
	public partial class AlertDialog : Dialog
	{
		internal readonly List<Tuple<int, string, EventHandler<DialogClickEventArgs>>> Buttons =
			new List<Tuple<int, string, EventHandler<DialogClickEventArgs>>> ();

		protected AlertDialog (Context context) : base (context)
		{
		}

		internal string Message { get; set; }

		internal override void Describe (StringBuilder sb)
		{
			sb.Append ("[dialog]");
			if (TitleText != null)
				sb.Append (" " + TitleText + " |");
			sb.Append (" " + Message);
			foreach (var b in Buttons.OrderBy (b => -b.Item1))
				sb.Append (" [" + b.Item2 + "]");
			sb.AppendLine ();
		}

		/// <summary>A press on a button: its handler runs, then the dialog closes.</summary>
		internal void Press (int which)
		{
			var b = Buttons.FirstOrDefault (x => x.Item1 == which);
			if (b == null)
				throw new InvalidOperationException ("The dialog has no button " + which);
			if (b.Item3 != null)
				b.Item3 (this, new DialogClickEventArgs (which));
			Dismiss ();
		}

		[Register ("android/app/AlertDialog$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder (Context context)
			{
				dialog = new AlertDialog (context);
			}

			public Builder SetTitle (string title)
			{
				dialog.TitleText = title;
				return this;
			}

			public Builder SetMessage (string message)
			{
				dialog.Message = message;
				return this;
			}

			public Builder SetCancelable (bool cancelable)
			{
				dialog.Cancelable = cancelable;
				return this;
			}

			Builder Button (int which, string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.Buttons.RemoveAll (b => b.Item1 == which);
				dialog.Buttons.Add (Tuple.Create (which, text, handler));
				return this;
			}

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				return Button ((int) DialogButtonType.Positive, text, handler);
			}

			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				return Button ((int) DialogButtonType.Negative, text, handler);
			}

			public AlertDialog Create ()
			{
				// This stub gives back the same dialog on each call, so later builder calls change
				// a dialog already created; Android's create builds a new AlertDialog each time.
				return dialog;
			}
		}
	}

	[Register ("android/app/ProgressDialog", DoNotGenerateAcw=true)]
	public partial class ProgressDialog : AlertDialog
	{
		public ProgressDialog (Context context) : base (context)
		{
		}

		internal override void Describe (StringBuilder sb)
		{
			sb.AppendLine ("[progress] " + (TitleText != null ? TitleText + " | " : string.Empty) + Message);
		}

		/// <summary>Shows a progress dialog that Back cannot cancel, as the four-argument show does.</summary>
		public static ProgressDialog Show (Context context, string title, string message, bool indeterminate)
		{
			// The indeterminate argument is ignored in this stub; Android sets the dialog's
			// indeterminate mode from it.
			var d = new ProgressDialog (context) { TitleText = title, Message = message, Cancelable = false };
			d.Show ();
			return d;
		}
	}
}
