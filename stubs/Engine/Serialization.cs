// Stand-in for Unity's serializer: fills a new component's serialized fields as Unity leaves them, and
// copies serialized state for Instantiate, re-pointing references into the copied hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Serialization
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

		static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly;

		// Serialized fields: public or [SerializeField], not static/readonly/[NonSerialized], of a type Unity stores.
		// A delegate field counts too: it stands in for a UnityEvent (e.g. a button's onClick), which Unity stores.
		// The engine's own components keep their state in private fields and are copied whole.
		static FieldInfo[] Fields(Type type)
		{
			if (cache.TryGetValue(type, out var fs)) return fs;
			var list = new List<FieldInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Declared))
					if (IsEngine(t) || !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Storable(f.FieldType))
						list.Add(f);
			return cache[type] = list.ToArray();
		}

		static bool Storable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && Storable(t.GetElementType());
			if (IsList(t)) return Storable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || typeof(Delegate).IsAssignableFrom(t) || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Custom(t) || IsEngine(t) && t.IsValueType;
		}
		static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		static bool Custom(Type t) => t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericType && !t.IsPrimitive && !t.IsEnum
			&& !typeof(Object).IsAssignableFrom(t) && (t.IsValueType || t.GetConstructor(Type.EmptyTypes) != null) && !(t.Namespace ?? "").StartsWith("System");

		/// <summary>Null strings, arrays, lists and [Serializable] objects become empty/constructed, as Unity leaves them.</summary>
		internal static void Fill(object o, int depth = 0)
		{
			if (depth > 7 || IsEngine(o.GetType())) return;
			foreach (var f in Fields(o.GetType()))
			{
				var v = f.GetValue(o);
				var t = f.FieldType;
				if (v == null)
				{
					if (t == typeof(string)) v = "";
					else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
					else if (IsList(t)) v = Activator.CreateInstance(t);
					else if (Custom(t) && !t.IsValueType) v = Activator.CreateInstance(t);
					else continue;
					f.SetValue(o, v);
				}
				if (Custom(t) && !t.IsValueType) Fill(v, depth + 1);
				else if (v is IList list && (t.IsArray ? Custom(t.GetElementType()) : IsList(t) && Custom(t.GetGenericArguments()[0])))
				{
					var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
					for (int i = 0; i < list.Count; i++)
					{
						if (list[i] == null && !et.IsValueType) list[i] = Activator.CreateInstance(et);
						if (!et.IsValueType) Fill(list[i], depth + 1);
					}
				}
			}
		}

		/// <summary>Copies the serialized state of one object into another, mapping engine objects through map.</summary>
		internal static void Copy(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (var f in Fields(from.GetType())) f.SetValue(to, Value(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
			if (!IsEngine(to.GetType())) Fill(to);
		}

		static object Value(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Array a:
					var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(Value(a.GetValue(i), map), i);
					return na;
				case IList l when IsList(l.GetType()):
					var nl = (IList)Activator.CreateInstance(l.GetType());
					foreach (var e in l) nl.Add(Value(e, map));
					return nl;
			}
			var t = v.GetType();
			if (!Custom(t)) return v;
			var copy = Activator.CreateInstance(t);
			foreach (var f in Fields(t)) f.SetValue(copy, Value(f.GetValue(v), map));
			return copy;
		}
	}
}
