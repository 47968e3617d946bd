using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LitJson;

namespace InterMsg.Client
{
	/// <summary>
	/// Values on the game server's wire (see InterClient). Decode turns a JSON value into the boxed
	/// value the UI handlers cast to; ToType fits a decoded value to a field of the client's state.
	/// </summary>
	public static class WireValue
	{
		/// <summary>
		/// Plain JSON: an integer gives a boxed int (a long when it does not fit), another number a
		/// float, then string, bool, null, List&lt;object&gt; and Dictionary&lt;string, object&gt;.
		/// An object {"$": type, "v": value} gives the value as that type (see DecodeAs).
		/// </summary>
		public static object Decode(JsonData d)
		{
			if (d == null)
			{
				return null;
			}
			switch (d.GetJsonType())
			{
				case JsonType.Int:
					return (int)d;
				case JsonType.Long:
					long l = (long)d;
					if (l >= int.MinValue && l <= int.MaxValue)
					{
						return (int)l;
					}
					return l;
				case JsonType.Double:
					return (float)(double)d;
				case JsonType.String:
					return (string)d;
				case JsonType.Boolean:
					return (bool)d;
				case JsonType.Array:
					List<object> list = new List<object>();
					for (int i = 0; i < d.Count; i++)
					{
						list.Add(Decode(d[i]));
					}
					return list;
				case JsonType.Object:
					if (IsTagged(d))
					{
						return DecodeAs(d["v"], (string)d["$"]);
					}
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (string key in d.Keys)
					{
						dict[key] = Decode(d[key]);
					}
					return dict;
				default:
					return null;
			}
		}

		/// <summary>
		/// Reads a value as one of: uint, long, float, double, int, string, bool, object (plain
		/// decoding), list&lt;T&gt; (a List of T) or dict&lt;K,V&gt; (a Dictionary whose string
		/// keys are read as K). A tagged value inside keeps its own tag.
		/// </summary>
		public static object DecodeAs(JsonData v, string type)
		{
			type = type.Trim();
			if (v == null)
			{
				return null;
			}
			if (IsTagged(v) || type == "object")
			{
				return Decode(v);
			}
			if (type.StartsWith("list<"))
			{
				string inner = type.Substring(5, type.Length - 6);
				Type elem = TypeOf(inner);
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
				for (int i = 0; i < v.Count; i++)
				{
					list.Add(Coerce(DecodeAs(v[i], inner), elem));
				}
				return list;
			}
			if (type.StartsWith("dict<"))
			{
				string inner = type.Substring(5, type.Length - 6);
				int comma = TopComma(inner);
				string keyType = inner.Substring(0, comma).Trim();
				string valueType = inner.Substring(comma + 1).Trim();
				Type k = TypeOf(keyType);
				Type t = TypeOf(valueType);
				IDictionary dict = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(k, t));
				foreach (string key in v.Keys)
				{
					object keyValue = k == typeof(object) ? key : Coerce(key, k);
					dict[keyValue] = Coerce(DecodeAs(v[key], valueType), t);
				}
				return dict;
			}
			switch (type)
			{
				case "int": return (int)Number(v);
				case "uint": return (uint)Number(v);
				case "long": return (long)Number(v);
				case "float": return (float)Real(v);
				case "double": return Real(v);
				case "string": return v.IsString ? (string)v : v.ToJson();
				case "bool": return (bool)v;
			}
			throw new FormatException("Unknown wire type " + type);
		}

		/// <summary>The .NET type a wire type names.</summary>
		public static Type TypeOf(string type)
		{
			type = type.Trim();
			if (type.StartsWith("list<"))
			{
				return typeof(List<>).MakeGenericType(TypeOf(type.Substring(5, type.Length - 6)));
			}
			if (type.StartsWith("dict<"))
			{
				string inner = type.Substring(5, type.Length - 6);
				int comma = TopComma(inner);
				return typeof(Dictionary<,>).MakeGenericType(TypeOf(inner.Substring(0, comma)), TypeOf(inner.Substring(comma + 1)));
			}
			switch (type)
			{
				case "int": return typeof(int);
				case "uint": return typeof(uint);
				case "long": return typeof(long);
				case "float": return typeof(float);
				case "double": return typeof(double);
				case "string": return typeof(string);
				case "bool": return typeof(bool);
				case "object": return typeof(object);
			}
			throw new FormatException("Unknown wire type " + type);
		}

		/// <summary>
		/// Fits a decoded value to a type: numbers and strings are converted, dictionaries and lists
		/// are copied into the target's collection type, and a dictionary becomes an object of the
		/// target class whose fields of the same names it fills (see Fill).
		/// </summary>
		public static object ToType(object value, Type t)
		{
			if (value == null)
			{
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			}
			if (t.IsInstanceOfType(value))
			{
				return value;
			}
			if (t.IsEnum)
			{
				return Enum.ToObject(t, Convert.ToInt64(value, CultureInfo.InvariantCulture));
			}
			if (t.IsPrimitive || t == typeof(string))
			{
				return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
			}
			IDictionary source = value as IDictionary;
			if (source != null && typeof(IDictionary).IsAssignableFrom(t))
			{
				IDictionary dict = (IDictionary)Activator.CreateInstance(t);
				Type[] args = t.IsGenericType ? t.GetGenericArguments() : new Type[] { typeof(object), typeof(object) };
				foreach (DictionaryEntry e in source)
				{
					dict[ToType(e.Key, args[0])] = ToType(e.Value, args[1]);
				}
				return dict;
			}
			IList items = value as IList;
			if (items != null && typeof(IList).IsAssignableFrom(t) && t.IsGenericType)
			{
				Type elem = t.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object o in items)
				{
					list.Add(ToType(o, elem));
				}
				return list;
			}
			if (source != null && t.IsClass)
			{
				object target = Activator.CreateInstance(t);
				Fill(target, source);
				return target;
			}
			return value;
		}

		/// <summary>
		/// Sets each public field of target named by a key of values. A ghost's worn items
		/// (mInfoItems) are read as InterItems keyed by their position.
		/// </summary>
		public static void Fill(object target, IDictionary values)
		{
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!values.Contains(f.Name))
				{
					continue;
				}
				object v = values[f.Name];
				if (target is InterGhost && f.Name == "mInfoItems")
				{
					Hashtable worn = new Hashtable();
					foreach (object o in Entries(v))
					{
						InterItem item = (InterItem)ToType(o, typeof(InterItem));
						worn[item.mPosition] = item;
					}
					f.SetValue(target, worn);
					continue;
				}
				f.SetValue(target, ToType(v, f.FieldType));
			}
		}

		/// <summary>The entries of a list, or the values of a dictionary.</summary>
		public static IEnumerable Entries(object v)
		{
			IDictionary dict = v as IDictionary;
			if (dict != null)
			{
				return dict.Values;
			}
			IEnumerable list = v as IEnumerable;
			return list ?? new object[0];
		}

		static object Coerce(object value, Type t)
		{
			if (value == null || t == typeof(object) || t.IsInstanceOfType(value))
			{
				return value;
			}
			if (t.IsPrimitive || t == typeof(string))
			{
				return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
			}
			return value;
		}

		static bool IsTagged(JsonData d)
		{
			return d != null && d.IsObject && d.Count == 2 && d.ContainsKey("$") && d.ContainsKey("v");
		}

		static long Number(JsonData v)
		{
			switch (v.GetJsonType())
			{
				case JsonType.Int: return (int)v;
				case JsonType.Long: return (long)v;
				case JsonType.Double: return (long)(double)v;
				case JsonType.String: return long.Parse((string)v, CultureInfo.InvariantCulture);
			}
			throw new FormatException("Not a number: " + v.ToJson());
		}

		static double Real(JsonData v)
		{
			switch (v.GetJsonType())
			{
				case JsonType.Int: return (int)v;
				case JsonType.Long: return (long)v;
				case JsonType.Double: return (double)v;
				case JsonType.String: return double.Parse((string)v, CultureInfo.InvariantCulture);
			}
			throw new FormatException("Not a number: " + v.ToJson());
		}

		static int TopComma(string s)
		{
			int depth = 0;
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '<') depth++;
				else if (s[i] == '>') depth--;
				else if (s[i] == ',' && depth == 0) return i;
			}
			throw new FormatException("No key and value types in dict<" + s + ">");
		}
	}
}
