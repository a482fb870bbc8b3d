// Marks a plain C# class as the Java side of a Java class of a bound jar (the JNI stand-in finds it by JNI name).
// Its public members carry the Java names: methods (constructors for "<init>"), fields or properties, static or not.
using System;

namespace Android.StandIn.JavaSide
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class JavaClassAttribute : Attribute
	{
		public JavaClassAttribute (string name)
		{
			Name = name;
		}

		/// <summary>The JNI class name, e.g. "com/baidu/android/pushservice/PushManager" ("Outer$Inner" for nested).</summary>
		public string Name { get; }
	}
}
