// Stand-in of Android.Graphics.Color: an ARGB colour value.
using System;
using System.Globalization;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;

		public Color (int argb)
		{
			this.argb = argb;
		}

		public Color (int r, int g, int b) : this (255, r, g, b)
		{
		}

		public Color (int a, int r, int g, int b) : this ((a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff))
		{
		}

		public byte A { get { return (byte) (argb >> 24); } }
		public byte R { get { return (byte) (argb >> 16); } }
		public byte G { get { return (byte) (argb >> 8); } }
		public byte B { get { return (byte) argb; } }

		public int ToArgb ()
		{
			return argb;
		}

		public static Color White {
			get { return new Color (unchecked ((int) 0xffffffff)); }
		}

		/// <summary>Parses #RRGGBB or #AARRGGBB; anything else throws IllegalArgumentException as on Android.</summary>
		public static Color ParseColor (string colorString)
		{
			uint value;
			// Android also accepts colour names such as "red", but this stub throws for them.
			if (colorString != null && colorString.StartsWith ("#") && (colorString.Length == 7 || colorString.Length == 9)
			    && uint.TryParse (colorString.Substring (1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
				return new Color (unchecked ((int) (colorString.Length == 7 ? value | 0xff000000 : value)));
			throw new Java.Lang.IllegalArgumentException ("Unknown color");
		}

		public override string ToString ()
		{
			return A == 255 ? string.Format ("#{0:X2}{1:X2}{2:X2}", R, G, B) : string.Format ("#{0:X8}", argb);
		}
	}
}
