// Stand-in for Unity's Android bridge: AndroidJavaClass and AndroidJavaObject hand each call to the
// C# class of the same full name (the device stand-in in stubs/Android), through reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected Type mType;
		protected object mInstance;

		protected AndroidJavaObject() { }
		internal AndroidJavaObject(object instance) { mInstance = instance; mType = instance.GetType(); }

		protected static Type Resolve(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className);
				if (t != null) return t;
			}
			throw new InvalidOperationException("java.lang.ClassNotFoundException: " + className);
		}

		protected static object Run(Type type, object target, string method, object[] args)
		{
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length)
				?? throw new InvalidOperationException("java.lang.NoSuchMethodError: " + method);
			ParameterInfo[] ps = m.GetParameters();
			object[] conv = args.Select((a, i) => a == null || ps[i].ParameterType.IsInstanceOfType(a) ? a : Convert.ChangeType(a, ps[i].ParameterType)).ToArray();
			return m.Invoke(target, conv);
		}

		static T Wrap<T>(object r)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(r == null ? null : new AndroidJavaObject(r));
			return r == null ? default(T) : (T)Convert.ChangeType(r, typeof(T));
		}

		public void Call(string method, params object[] args) { Run(mType, mInstance, method, args); }
		public T Call<T>(string method, params object[] args) { return Wrap<T>(Run(mType, mInstance, method, args)); }
		public void CallStatic(string method, params object[] args) { Run(mType, null, method, args); }
		public T CallStatic<T>(string method, params object[] args) { return Wrap<T>(Run(mType, null, method, args)); }
		public T GetStatic<T>(string field)
		{
			MemberInfo m = mType.GetMember(field, BindingFlags.Public | BindingFlags.Static).FirstOrDefault()
				?? throw new InvalidOperationException("java.lang.NoSuchFieldError: " + field);
			object v = m is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)m).GetValue(null);
			return Wrap<T>(v);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { mType = Resolve(className); }
	}
}
