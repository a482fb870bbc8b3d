// Stand-in of Java.Lang.Integer's IConvertible, as Xamarin has it (Convert.ToInt32 on a view's Tag).
using System;

namespace Java.Lang
{
	public sealed partial class Integer : IConvertible
	{
		TypeCode IConvertible.GetTypeCode () { return TypeCode.Int32; }
		bool IConvertible.ToBoolean (IFormatProvider provider) { return Convert.ToBoolean (IntValue (), provider); }
		byte IConvertible.ToByte (IFormatProvider provider) { return Convert.ToByte (IntValue (), provider); }
		char IConvertible.ToChar (IFormatProvider provider) { return Convert.ToChar (IntValue (), provider); }
		DateTime IConvertible.ToDateTime (IFormatProvider provider) { return Convert.ToDateTime (IntValue (), provider); }
		decimal IConvertible.ToDecimal (IFormatProvider provider) { return Convert.ToDecimal (IntValue (), provider); }
		double IConvertible.ToDouble (IFormatProvider provider) { return Convert.ToDouble (IntValue (), provider); }
		short IConvertible.ToInt16 (IFormatProvider provider) { return Convert.ToInt16 (IntValue (), provider); }
		int IConvertible.ToInt32 (IFormatProvider provider) { return IntValue (); }
		long IConvertible.ToInt64 (IFormatProvider provider) { return IntValue (); }
		sbyte IConvertible.ToSByte (IFormatProvider provider) { return Convert.ToSByte (IntValue (), provider); }
		float IConvertible.ToSingle (IFormatProvider provider) { return IntValue (); }
		string IConvertible.ToString (IFormatProvider provider) { return IntValue ().ToString (provider); }
		object IConvertible.ToType (Type conversionType, IFormatProvider provider) { return Convert.ChangeType (IntValue (), conversionType, provider); }
		ushort IConvertible.ToUInt16 (IFormatProvider provider) { return Convert.ToUInt16 (IntValue (), provider); }
		uint IConvertible.ToUInt32 (IFormatProvider provider) { return Convert.ToUInt32 (IntValue (), provider); }
		ulong IConvertible.ToUInt64 (IFormatProvider provider) { return Convert.ToUInt64 (IntValue (), provider); }
	}
}
