// Stand-in of Xamarin's Android.Runtime.GeneratedEnumAttribute: marks a parameter whose Java int the binding
// generator turned into an enum (overrides such as Activity.OnKeyDown carry it).
using System;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}
}
