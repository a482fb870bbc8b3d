// Stand-in of Android.Widget.TextView, EditText and Button: a text with its colour; an editable text with a
// hint; a clickable text.
using System;
using System.Text;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw=true)]
	public class TextView : View
	{
		string text = "";
		bool colorSet;

		public TextView (Context context) : base (context)
		{
		}

		public TextView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			if (attrs == null)
				return;
			Text = TextAttribute (context, attrs, "text");
			Hint = TextAttribute (context, attrs, "hint");
			string color = attrs.GetAttributeValue (AndroidNs, "textColor");
			// Only #-literal colours are read here; a @color/ reference leaves the default,
			// whereas Android resolves it.
			if (color != null && color.StartsWith ("#"))
				SetTextColor (Color.ParseColor (color));
		}

		/// <summary>A text attribute: the literal, or the app's string for "@string/name".</summary>
		internal static string TextAttribute (Context context, IAttributeSet attrs, string name)
		{
			return ResourceTable.Text (attrs.GetAttributeValue (AndroidNs, name));
		}

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2,
		}

		/// <summary>Null sets the empty text, as on Android.</summary>
		public virtual string Text {
			get { return text; }
			set { text = value ?? ""; }
		}

		public void SetText (string text, BufferType type)
		{
			// The buffer type is ignored here; Android uses it to choose what kind of text it
			// stores.
			Text = text;
		}

		public string Hint { get; set; }

		/// <summary>
		/// Black by default here, whereas on Android the default colour comes from the theme.
		/// </summary>
		public ColorStateList TextColors { get; private set; } = ColorStateList.ValueOf (new Color (0, 0, 0));

		public void SetTextColor (Color color)
		{
			SetTextColor (ColorStateList.ValueOf (color));
		}

		public void SetTextColor (ColorStateList colors)
		{
			TextColors = colors;
			colorSet = true;
		}

		public IMovementMethod MovementMethod { get; set; }

		internal override void DumpDetails (StringBuilder sb)
		{
			if (Text.Length > 0 || this is EditText)
				sb.Append (' ').Append (Quote (Text));
			if (Text.Length == 0 && !string.IsNullOrEmpty (Hint))
				sb.Append (" hint=").Append (Quote (Hint));
			if (colorSet)
				sb.Append (" color=").Append (new Color (TextColors.DefaultColor));
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw=true)]
	public class EditText : TextView
	{
		public EditText (Context context) : base (context)
		{
			Focusable = true;
		}

		public EditText (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			if (attrs == null || attrs.GetAttributeValue (AndroidNs, "focusable") == null)
				Focusable = true;
		}
	}

	[Register ("android/widget/Button", DoNotGenerateAcw=true)]
	public class Button : TextView
	{
		public Button (Context context) : base (context)
		{
			Clickable = Focusable = true;
		}

		public Button (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Clickable = true;
			if (attrs == null || attrs.GetAttributeValue (AndroidNs, "focusable") == null)
				Focusable = true;
		}
	}
}
