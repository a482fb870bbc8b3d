// Stand-in of Android.Widget.ImageView: shows a drawable (an app picture, a bitmap of a size).
using System;
using System.Text;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/ImageView", DoNotGenerateAcw=true)]
	public class ImageView : View
	{
		public ImageView (Context context) : base (context)
		{
		}

		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			string src = attrs == null ? null : attrs.GetAttributeValue (AndroidNs, "src");
			if (src != null)
				SetImageResource (ResourceTable.Reference (src));
		}

		public Drawable Drawable { get; private set; }

		public void SetImageResource (int resId)
		{
			Drawable = resId == 0 ? null : Context.Resources.GetDrawable (resId);
		}

		public virtual void SetImageDrawable (Drawable drawable)
		{
			Drawable = drawable;
		}

		public virtual void SetImageBitmap (Bitmap bm)
		{
			Drawable = bm == null ? null : new BitmapDrawable (bm);
		}

		ScaleType scaleType = ScaleType.FitCenter;

		public void SetScaleType (ScaleType scaleType)
		{
			this.scaleType = scaleType;
		}

		internal override void DumpDetails (StringBuilder sb)
		{
			if (Drawable != null)
				sb.Append (" image=").Append (Drawable.Describe ());
		}

		[Register ("android/widget/ImageView$ScaleType", DoNotGenerateAcw=true)]
		public sealed class ScaleType : Java.Lang.Object
		{
			ScaleType ()
			{
			}

			/// <summary>
			/// Only two of Android's scale types exist here, and the chosen one changes nothing
			/// this stub shows or measures.
			/// </summary>
			public static readonly ScaleType FitCenter = new ScaleType ();
			public static readonly ScaleType FitXy = new ScaleType ();
		}
	}
}
