// Stand-in for the Unity engine's Java bridge: AndroidJavaClass and AndroidJavaObject reach the .NET
// class of the same full name by reflection (static and instance methods, static fields or properties).
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly Type type;
		internal readonly object instance;

		internal AndroidJavaObject(object instance) { this.instance = instance; type = instance.GetType(); }
		protected AndroidJavaObject(Type type) { this.type = type; }

		public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(instance, methodName, args)); }

		protected object Invoke(object target, string methodName, object[] args)
		{
			object[] values = args.Select(Unwrap).ToArray();
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			// Picks the first method with this name and argument count, whereas Unity matches the
			// Java method by a signature built from the argument types.
			MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == values.Length)
				?? throw new MissingMethodException(type.FullName, methodName);
			try { return m.Invoke(target, values); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		protected static T Wrap<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(value == null ? null : new AndroidJavaObject(value));
			return (T)value;
		}

		private static object Unwrap(object arg) { return arg is AndroidJavaObject o ? o.instance : arg; }

		protected static Type FindType(string className)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
				?? throw new TypeLoadException("java class not found: " + className);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(FindType(className)) { }

		public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(null, methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(null, methodName, args); }

		public T GetStatic<T>(string fieldName)
		{
			FieldInfo f = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			// Falls back to a static property, whereas Unity's GetStatic reads only a Java static
			// field.
			object value = f != null ? f.GetValue(null) : type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null);
			return Wrap<T>(value);
		}
	}
}
