// Stand-in for the Unity engine's Java bridge: a Java class is the C# class of the same full name, in stubs/Java.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class AndroidJavaObject {
	}

	public class AndroidJavaClass : AndroidJavaObject {
		readonly Type type;

		public AndroidJavaClass (string className) {
			type = typeof (AndroidJavaClass).Assembly.GetType (className);
			if (type == null) throw new Exception ("java.lang.ClassNotFoundException: " + className);
		}
		public T GetStatic<T> (string fieldName) { return (T)type.GetField (fieldName).GetValue (null); }
		public void CallStatic (string methodName, params object[] args) {
			MethodInfo m = type.GetMethods ().FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length == args.Length);
			if (m == null) throw new Exception ("java.lang.NoSuchMethodError: " + methodName);
			m.Invoke (null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	/// <summary>
	/// A C# object that Java calls back through Invoke, by the name of one of its methods.
	/// </summary>
	public class AndroidJavaProxy {
		public AndroidJavaProxy (string javaInterface) {
		}
		public virtual AndroidJavaObject Invoke (string methodName, object[] args) {
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return null;
		}
	}
}
