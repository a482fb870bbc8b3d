// Stand-in of Xamarin's Android.Runtime.JNIEnv: JNI calls answered by the Java side, plain C# classes marked
// [JavaClass("jni/name")] (stubs/Mono.Android/JavaSide/). Classes, method and field ids are handles; a call runs the
// Java-side member by reflection with its arguments converted per the JNI signature. An unknown class, method or
// field throws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.StandIn.JavaSide;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		sealed class ClassRef
		{
			public string Name;
			public Type Type;
		}

		sealed class MemberRef
		{
			public ClassRef Class;
			public string Name;
			public string Signature;
			public string [] Params;
			public string Return;
			public bool IsStatic;
			public MemberInfo [] Candidates;
		}

		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, IntPtr> members = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, Type> javaSides = new Dictionary<string, Type> ();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly> ();

		const BindingFlags Any = BindingFlags.Public | BindingFlags.FlattenHierarchy;

		// ---- the Java side registry ----

		internal static Type JavaSideType (string name)
		{
			lock (gate) {
				Type t;
				if (!javaSides.TryGetValue (name, out t)) {
					Scan ();
					javaSides.TryGetValue (name, out t);
				}
				return t;
			}
		}

		static void Scan ()
		{
			var self = typeof (JNIEnv).Assembly;
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (!scanned.Add (a) || a.IsDynamic)
					continue;
				if (a != self && !a.GetReferencedAssemblies ().Any (n => n.Name == self.GetName ().Name))
					continue;
				Type [] types;
				try {
					types = a.GetTypes ();
				} catch (ReflectionTypeLoadException ex) {
					types = ex.Types.Where (t => t != null).ToArray ();
				}
				foreach (var t in types)
					foreach (JavaClassAttribute c in t.GetCustomAttributes (typeof (JavaClassAttribute), false))
						javaSides [c.Name] = t;
			}
		}

		static string JavaNameOf (Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				foreach (JavaClassAttribute c in t.GetCustomAttributes (typeof (JavaClassAttribute), false))
					return c.Name;
			if (type == typeof (string)) return "java/lang/String";
			if (type == typeof (int)) return "java/lang/Integer";
			if (type == typeof (long)) return "java/lang/Long";
			if (type == typeof (bool)) return "java/lang/Boolean";
			if (type == typeof (byte[])) return "[B";
			if (type.IsArray) return "[Ljava/lang/Object;";
			if (typeof (System.Collections.IList).IsAssignableFrom (type)) return "java/util/ArrayList";
			if (typeof (System.Collections.IDictionary).IsAssignableFrom (type)) return "java/util/HashMap";
			return "java/lang/Object";
		}

		// ---- classes ----

		static IntPtr ClassHandle (string name, bool needJavaSide)
		{
			lock (gate) {
				IntPtr h;
				if (classes.TryGetValue (name, out h))
					return h;
				var type = JavaSideType (name);
				if (type == null && needJavaSide)
					throw new TypeLoadException ("java.lang.NoClassDefFoundError: " + name + " (no Java side in the stand-in)");
				h = Add (new Entry { ClassName = "java/lang/Class", JavaSide = new ClassRef { Name = name, Type = type } });
				classes [name] = h;
				return h;
			}
		}

		static ClassRef ClassOf (IntPtr jclass)
		{
			var c = Existing (jclass).JavaSide as ClassRef;
			if (c == null)
				throw new ArgumentException ("Handle 0x" + jclass.ToString ("x") + " is not a class");
			return c;
		}

		public static IntPtr FindClass (string classname)
		{
			return ClassHandle (classname, true);
		}

		public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (className);
			return cachedJniClassHandle;
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			return ClassHandle (Existing (jobject).ClassName, false);
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return Existing (jobject).ClassName;
		}

		/// <summary>
		/// Unlike JNI, a superclass or interface only matches through the Java side's C# type or a
		/// Register name on the peer's base chain. For example, an object of class
		/// java/util/ArrayList with no Java side is not an instance of java/util/List here.
		/// </summary>
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			var e = Existing (obj);
			var c = ClassOf (clazz);
			if (e.ClassName == c.Name)
				return true;
			if (c.Type != null && e.JavaSide != null && c.Type.IsInstanceOfType (e.JavaSide))
				return true;
			if (e.Peer != null)
				for (var t = e.Peer.GetType (); t != null; t = t.BaseType)
					foreach (RegisterAttribute r in t.GetCustomAttributes (typeof (RegisterAttribute), false))
						if (r.Name == c.Name)
							return true;
			return false;
		}

		// ---- method and field ids ----

		static string [] ParseParams (string signature, out string ret)
		{
			var list = new List<string> ();
			int i = 1;
			while (signature [i] != ')')
				list.Add (NextType (signature, ref i));
			i++;
			ret = NextType (signature, ref i);
			return list.ToArray ();
		}

		static string NextType (string s, ref int i)
		{
			int start = i;
			while (s [i] == '[')
				i++;
			if (s [i] == 'L')
				i = s.IndexOf (';', i);
			i++;
			return s.Substring (start, i - start);
		}

		static Type Primitive (string d)
		{
			switch (d) {
			case "Z": return typeof (bool);
			case "B": return typeof (sbyte);
			case "C": return typeof (char);
			case "S": return typeof (short);
			case "I": return typeof (int);
			case "J": return typeof (long);
			case "F": return typeof (float);
			case "D": return typeof (double);
			case "V": return typeof (void);
			}
			return null;
		}

		static bool Fits (string d, Type p)
		{
			var prim = Primitive (d);
			return prim != null ? prim == p : !p.IsValueType;
		}

		static IntPtr Member (IntPtr jclass, string name, string sig, bool isStatic, bool field)
		{
			var key = jclass.ToString () + " " + name + " " + sig + (isStatic ? " static" : "") + (field ? " field" : "");
			lock (gate) {
				IntPtr h;
				if (members.TryGetValue (key, out h))
					return h;
				var c = ClassOf (jclass);
				var m = new MemberRef { Class = c, Name = name, Signature = sig, IsStatic = isStatic };
				var flags = Any | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
				if (c.Type == null) {
					m.Candidates = new MemberInfo [0];
				} else if (field) {
					m.Return = sig;
					m.Candidates = c.Type.GetMember (name, MemberTypes.Field | MemberTypes.Property, flags);
				} else {
					m.Params = ParseParams (sig, out m.Return);
					IEnumerable<MethodBase> all = name == "<init>"
						? (IEnumerable<MethodBase>) (isStatic ? new ConstructorInfo [0] : c.Type.GetConstructors ())
						: c.Type.GetMethods (flags).Where (x => x.Name == name);
					m.Candidates = all.Where (x => {
						var ps = x.GetParameters ();
						return ps.Length == m.Params.Length && ps.Select ((p, k) => Fits (m.Params [k], p.ParameterType)).All (b => b);
					}).ToArray ();
				}
				if (m.Candidates.Length == 0) {
					var what = (isStatic ? "static " : "") + c.Name + "." + name + " " + sig;
					if (field)
						throw new MissingFieldException ("java.lang.NoSuchFieldError: " + what + " (not on its Java side)");
					throw new MissingMethodException ("java.lang.NoSuchMethodError: " + what + " (not on its Java side)");
				}
				h = Add (new Entry { ClassName = c.Name, JavaSide = m });
				members [key] = h;
				return h;
			}
		}

		static MemberRef MemberOf (IntPtr id)
		{
			var m = Existing (id).JavaSide as MemberRef;
			if (m == null)
				throw new ArgumentException ("Handle 0x" + id.ToString ("x") + " is not a method or field id");
			return m;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			return Member (kls, name, signature, false, false);
		}

		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string signature)
		{
			return Member (jclass, name, signature, true, false);
		}

		public static IntPtr GetFieldID (IntPtr jclass, string name, string signature)
		{
			return Member (jclass, name, signature, false, true);
		}

		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string signature)
		{
			return Member (jclass, name, signature, true, true);
		}

		// ---- values ----

		static bool TryArg (string d, JValue v, Type p, out object value)
		{
			value = null;
			switch (d) {
			case "Z": value = v.z; break;
			case "B": value = v.b; break;
			case "C": value = v.c; break;
			case "S": value = v.s; break;
			case "I": value = v.i; break;
			case "J": value = v.j; break;
			case "F": value = v.f; break;
			case "D": value = v.d; break;
			default:
				if (v.l == IntPtr.Zero)
					return !p.IsValueType;
				var e = Existing (v.l);
				if (e.JavaSide != null && p.IsInstanceOfType (e.JavaSide)) {
					value = e.JavaSide;
					return true;
				}
				if (e.Peer != null && p.IsInstanceOfType (e.Peer)) {
					value = e.Peer;
					return true;
				}
				var side = JavaSideOf (e, v.l);
				value = side;
				return side != null && p.IsInstanceOfType (side);
			}
			return p == value.GetType ();
		}

		static object Target (IntPtr jobject, MemberRef m)
		{
			var e = Existing (jobject);
			var target = JavaSideOf (e, jobject);
			if (target == null || !m.Class.Type.IsInstanceOfType (target))
				throw new InvalidOperationException ("The Java object 0x" + jobject.ToString ("x") + " (" + e.ClassName +
					") has no Java side of " + m.Class.Name + " for " + m.Name);
			return target;
		}

		static object Run (MethodBase method, object target, object [] args)
		{
			try {
				var ctor = method as ConstructorInfo;
				return ctor != null ? ctor.Invoke (args) : method.Invoke (target, args);
			} catch (TargetInvocationException ex) {
				ExceptionDispatchInfo.Capture (ex.InnerException).Throw ();
				throw;
			}
		}

		static object Invoke (IntPtr jobject, IntPtr jmethod, bool isStatic, JValue [] parms)
		{
			var m = MemberOf (jmethod);
			if (m.Params == null || m.IsStatic != isStatic)
				throw new ArgumentException (m.Class.Name + "." + m.Name + " " + m.Signature + " is not a" + (isStatic ? " static" : "n instance") + " method id");
			parms = parms ?? new JValue [0];
			if (parms.Length != m.Params.Length)
				throw new ArgumentException (m.Class.Name + "." + m.Name + " " + m.Signature + " takes " + m.Params.Length + " arguments, not " + parms.Length);
			object target = isStatic || m.Name == "<init>" ? null : Target (jobject, m);
			// A JNI method id names one method, but here it can stand for several overloads. Fits
			// lets any reference descriptor match any reference parameter, and each call runs the
			// first candidate whose parameters accept the actual argument values.
			foreach (MethodBase method in m.Candidates) {
				var ps = method.GetParameters ();
				var args = new object [ps.Length];
				bool ok = true;
				for (int k = 0; ok && k < ps.Length; k++)
					ok = TryArg (m.Params [k], parms [k], ps [k].ParameterType, out args [k]);
				if (ok)
					return Run (method, target, args);
			}
			throw new MissingMethodException ("java.lang.NoSuchMethodError: no Java side of " + m.Class.Name + "." + m.Name + " " + m.Signature + " takes these arguments");
		}

		static IntPtr ObjectResult (object value)
		{
			return HandleOf (value);
		}

		/// <summary>A Java value converted for a managed member of the given type (a peer for a bound type).</summary>
		internal static object ToManaged (object javaValue, Type type)
		{
			if (javaValue == null)
				return null;
			if (type.IsInstanceOfType (javaValue) && (javaValue is IJavaObject || javaValue is string || javaValue.GetType ().IsValueType))
				return javaValue;
			if (typeof (IJavaObject).IsAssignableFrom (type) || type == typeof (object))
				return GetObject (HandleOf (javaValue), type == typeof (object) ? typeof (Java.Lang.Object) : type);
			return Convert.ChangeType (javaValue, type);
		}

		/// <summary>A managed value as Java holds it: the Java side of a peer (or the peer itself), strings and primitives as they are.</summary>
		internal static object ToJava (object managed)
		{
			var jo = managed as IJavaObject;
			if (jo == null)
				return managed;
			var e = Existing (jo.Handle);
			return e.JavaSide ?? e.Peer;
		}

		// ---- objects and references ----

		public static IntPtr NewObject (IntPtr jclass, IntPtr jmethod, params JValue [] parms)
		{
			// Only the constructor id's class is used. The jclass argument, which JNI would
			// instantiate, is ignored.
			var m = MemberOf (jmethod);
			if (m.Name != "<init>")
				throw new ArgumentException (m.Name + " is not a constructor id");
			return HandleOf (Invoke (jclass, jmethod, false, parms));
		}

		/// <summary>The Java object for a managed subclass: of the nearest [Register]ed base class that has a Java side.</summary>
		public static IntPtr CreateInstance (Type type, string signature, params JValue [] constructorParameters)
		{
			for (var t = type; t != null; t = t.BaseType)
				foreach (RegisterAttribute r in t.GetCustomAttributes (typeof (RegisterAttribute), false))
					if (JavaSideType (r.Name) != null)
						return CreateInstance (r.Name, signature, constructorParameters);
			throw new TypeLoadException ("No registered base of " + type.FullName + " has a Java side");
		}

		public static IntPtr CreateInstance (string jniClassName, string signature, params JValue [] constructorParameters)
		{
			var cls = FindClass (jniClassName);
			return NewObject (cls, GetMethodID (cls, "<init>", signature), constructorParameters);
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			// This returns the peer's own handle rather than a new local reference, so
			// DeleteLocalRef on it removes nothing for a peer.
			return value == null ? IntPtr.Zero : value.Handle;
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			// JNI makes a new global reference, but this stub returns the same handle.
			// DeleteGlobalRef does nothing, so the handle stays valid after it.
			return jobject;
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		/// <summary>Drops a temporary (a string or array handed across); objects keep their one handle.</summary>
		public static void DeleteLocalRef (IntPtr jobject)
		{
			lock (gate) {
				// Unlike JNI, where any deleted local reference becomes invalid, this stub removes
				// only string and array temporaries that have no peer. Other handles keep working.
				var e = Find (jobject);
				if (e != null && e.Peer == null && (e.JavaSide is string || e.JavaSide is Array))
					entries.Remove (jobject);
			}
		}

		// ---- strings and arrays ----

		public static IntPtr NewString (string text)
		{
			return text == null ? IntPtr.Zero : HandleOf (text);
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return null;
			var e = Existing (value);
			var s = e.JavaSide as string;
			if (s == null)
				throw new InvalidCastException (e.ClassName + " is not java/lang/String");
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (value);
			return s;
		}

		public static IntPtr NewArray (byte [] array)
		{
			return array == null ? IntPtr.Zero : HandleOf ((byte []) array.Clone ());
		}

		public static void CopyArray (IntPtr src, byte [] dest)
		{
			if (dest == null)
				throw new ArgumentNullException ("dest");
			var a = Existing (src).JavaSide as byte [];
			if (a == null)
				throw new InvalidCastException ("Handle 0x" + src.ToString ("x") + " is not a byte[]");
			Array.Copy (a, dest, Math.Min (a.Length, dest.Length));
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			var a = Existing (array_ptr).JavaSide as Array;
			if (a == null)
				throw new InvalidCastException ("Handle 0x" + array_ptr.ToString ("x") + " is not an array");
			var r = Array.CreateInstance (element_type, a.Length);
			for (int k = 0; k < a.Length; k++)
				r.SetValue (ToManaged (a.GetValue (k), element_type), k);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (array_ptr);
			return r;
		}

		// ---- calls ----

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms)
		{
			Invoke (jobject, jmethod, false, parms);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms)
		{
			return ObjectResult (Invoke (jobject, jmethod, false, parms));
		}

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms)
		{
			return (int) Invoke (jobject, jmethod, false, parms);
		}

		// The Java side's members are plain C# members, so a nonvirtual call runs the one of the id's class.
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms)
		{
			Invoke (jobject, jmethod, false, parms);
		}

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms)
		{
			return ObjectResult (Invoke (jobject, jmethod, false, parms));
		}

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms)
		{
			return (int) Invoke (jobject, jmethod, false, parms);
		}

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms)
		{
			Invoke (jclass, jmethod, true, parms);
		}

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms)
		{
			return ObjectResult (Invoke (jclass, jmethod, true, parms));
		}

		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms)
		{
			return (bool) Invoke (jclass, jmethod, true, parms);
		}

		// ---- fields ----

		static MemberRef FieldOf (IntPtr jfieldID, bool isStatic)
		{
			var m = MemberOf (jfieldID);
			if (m.Params != null || m.IsStatic != isStatic)
				throw new ArgumentException (m.Class.Name + "." + m.Name + " is not a" + (isStatic ? " static" : "n instance") + " field id");
			return m;
		}

		static object ReadField (object target, MemberRef m)
		{
			var f = m.Candidates [0] as FieldInfo;
			return f != null ? f.GetValue (target) : ((PropertyInfo) m.Candidates [0]).GetValue (target, null);
		}

		static void WriteField (object target, MemberRef m, JValue value)
		{
			var f = m.Candidates [0] as FieldInfo;
			var type = f != null ? f.FieldType : ((PropertyInfo) m.Candidates [0]).PropertyType;
			object v;
			if (!TryArg (m.Return, value, type, out v))
				throw new InvalidCastException ("Cannot store that value in " + m.Class.Name + "." + m.Name + " " + m.Return);
			if (f != null)
				f.SetValue (target, v);
			else
				((PropertyInfo) m.Candidates [0]).SetValue (target, v, null);
		}

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID)
		{
			var m = FieldOf (jfieldID, false);
			return HandleOf (ReadField (Target (jobject, m), m));
		}

		public static long GetLongField (IntPtr jobject, IntPtr jfieldID)
		{
			var m = FieldOf (jfieldID, false);
			return (long) ReadField (Target (jobject, m), m);
		}

		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID)
		{
			return HandleOf (ReadField (null, FieldOf (jfieldID, true)));
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val)
		{
			var m = FieldOf (jfieldID, false);
			WriteField (Target (jobject, m), m, new JValue (val));
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, long val)
		{
			var m = FieldOf (jfieldID, false);
			WriteField (Target (jobject, m), m, new JValue (val));
		}

		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, IntPtr val)
		{
			WriteField (null, FieldOf (jfieldID, true), new JValue (val));
		}
	}
}
