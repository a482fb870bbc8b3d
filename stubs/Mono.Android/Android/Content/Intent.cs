// Stand-in of Android.Content.Intent: what to start (a class or an action with data), with extras and flags.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Intent", DoNotGenerateAcw=true)]
	public partial class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraShortcutIntent = "android.intent.extra.shortcut.INTENT";
		public const string ExtraShortcutName = "android.intent.extra.shortcut.NAME";
		public const string ExtraShortcutIconResource = "android.intent.extra.shortcut.ICON_RESOURCE";

		Bundle extras;
		readonly List<string> categories = new List<string> ();

		public Intent ()
		{
		}

		public Intent (string action)
		{
			Action = action;
		}

		public Intent (string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent (Context packageContext, Type type)
		{
			SetClass (packageContext, type);
		}

		public string Action { get; set; }

		public Android.Net.Uri Data { get; set; }

		public ActivityFlags Flags { get; set; }

		/// <summary>The class this intent names (the component), or null for an implicit intent.</summary>
		internal Type Component { get; private set; }

		internal IList<string> Categories {
			get { return categories; }
		}

		/// <summary>A copy of the extras, or null when there are none.</summary>
		public Bundle Extras {
			get { return extras == null ? null : new Bundle (extras); }
		}

		public Intent SetClass (Context packageContext, Type type)
		{
			// The context is ignored in this stub; Android takes the component's package from it.
			Component = type;
			return this;
		}

		public Intent SetAction (string action)
		{
			Action = action;
			return this;
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent AddCategory (string category)
		{
			if (!categories.Contains (category))
				categories.Add (category);
			return this;
		}

		Intent Put (string name, object value)
		{
			if (extras == null)
				extras = new Bundle ();
			extras.Put (name, value);
			return this;
		}

		public Intent PutExtra (string name, string value)
		{
			return Put (name, value);
		}

		public Intent PutExtra (string name, int value)
		{
			return Put (name, value);
		}

		public Intent PutExtra (string name, bool value)
		{
			return Put (name, value);
		}

		public Intent PutExtra (string name, IParcelable value)
		{
			return Put (name, value);
		}

		public string GetStringExtra (string name)
		{
			return extras == null ? null : extras.GetString (name);
		}

		public int GetIntExtra (string name, int defaultValue)
		{
			var v = extras == null ? null : extras.Get (name);
			return v is int ? (int) v : defaultValue;
		}

		public bool GetBooleanExtra (string name, bool defaultValue)
		{
			var v = extras == null ? null : extras.Get (name);
			return v is bool ? (bool) v : defaultValue;
		}

		public Java.Lang.Object GetParcelableExtra (string name)
		{
			return (extras == null ? null : extras.Get (name)) as Java.Lang.Object;
		}

		public override string ToString ()
		{
			var s = "Intent {";
			if (Action != null)
				s += " act=" + Action;
			if (categories.Count > 0)
				s += " cat=[" + string.Join (",", categories) + "]";
			if (Data != null)
				s += " dat=" + Data;
			if (Component != null)
				s += " cmp=" + Component.FullName;
			if (extras != null)
				s += " (has extras)";
			return s + " }";
		}

		[Register ("android/content/Intent$ShortcutIconResource", DoNotGenerateAcw=true)]
		public partial class ShortcutIconResource : Java.Lang.Object, IParcelable
		{
			public string PackageName { get; set; }
			public string ResourceName { get; set; }

			public static ShortcutIconResource FromContext (Context context, int resourceId)
			{
				// The resource type is always drawable in this stub; Android's resource name uses
				// the id's own type.
				return new ShortcutIconResource {
					PackageName = context.PackageName,
					ResourceName = context.PackageName + ":drawable/" + Android.Content.Res.ResourceTable.NameOf ("Drawable", resourceId),
				};
			}
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		LaunchedFromHistory = 0x100000,
		ResetTaskIfNeeded = 0x200000,
		ClearTop = 0x4000000,
		NewTask = 0x10000000,
		SingleTop = 0x20000000,
		NoHistory = 0x40000000,
	}

	public class ActivityNotFoundException : Android.Util.AndroidRuntimeException
	{
		public ActivityNotFoundException (string message) : base (message)
		{
		}
	}
}
