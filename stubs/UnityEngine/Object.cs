// Stands in for UnityEngine (Unity's engine): the object model (Object, Instantiate, Destroy, attributes) and the serializer's cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o == null ? !Alive(this) : ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		// the scripts clone prefabs (GameObjects) only
		public static GameObject Instantiate(GameObject original) { return Clone.Of(original); }
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject o = Clone.Of(original);
			o.transform.position = position; o.transform.rotation = rotation;
			return o;
		}
		public static void Destroy(Object o) { if (Alive(o)) Engine.destroyQueue.Add(o); }
	}

	// Unity's serializer as Instantiate uses it: serialized fields only, references into the copied hierarchy remapped.
	static class Clone
	{
		public static GameObject Of(GameObject root)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject copy;
			using (Engine.Building())
			{
				copy = CopyObject(root, null, map, pairs);
				copy.name = root.name + "(Clone)";
				foreach (var (from, to) in pairs) CopyInto(from, to, from.GetType(), map, 0);
			}
			return copy;
		}

		static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, isStatic = src.isStatic };
			go.activeSelf_ = src.activeSelf;
			Transform s = src.transform, t = go.transform;
			t.parent_ = parent; parent?.children.Add(t);
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			map[src] = go; map[s] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n; pairs.Add((c, n));
			}
			foreach (Transform child in s.children) CopyObject(child.gameObject, t, map, pairs);
			return go;
		}

		static bool Serialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}

		static object CopyFields(object src, Type type, Dictionary<Object, Object> map, int depth)
		{
			object dst = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			if (src != null) CopyInto(src, dst, type, map, depth);
			return dst;
		}

		static void CopyInto(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f) && Supported(f.FieldType)) f.SetValue(dst, Copy(f.GetValue(src), f.FieldType, map, depth));
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static Type Element(Type t) { return t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : null; }

		// the kinds of field Unity serializes; the others keep what the new instance made
		static bool Supported(Type t, bool inner = false)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
			Type e = Element(t);
			if (e != null) return !inner && Supported(e, true);
			return t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object Copy(object v, Type type, Dictionary<Object, Object> map, int depth)
		{
			// Structs come back as they are, so lists and object references inside them are
			// neither copied nor remapped, unlike Unity's clone.
			if (type.IsValueType || type == typeof(string)) return v;
			if (typeof(Object).IsAssignableFrom(type)) return v != null && map != null && map.TryGetValue((Object)v, out Object m) ? m : v;
			Type elem = Element(type);
			if (elem != null)
			{
				IList src = (IList)v;
				int n = src?.Count ?? 0;
				IList dst = type.IsArray ? Array.CreateInstance(elem, n) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < n; i++)
				{
					object e = Copy(src[i], elem, map, depth + 1);
					if (type.IsArray) dst[i] = e; else dst.Add(e);
				}
				return dst;
			}
			return depth > 7 ? null : CopyFields(v, type, map, depth + 1); // Unity never leaves a serializable class field null
		}
	}
}
