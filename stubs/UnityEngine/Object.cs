// Stands in for UnityEngine.Object: names, "destroyed equals null", Destroy, Instantiate (cloning with
// Unity's serialisation rules), FindObjectOfType and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool destroyed, dying;

		public virtual string name { get => m_Name; set => m_Name = value; }

		static bool IsNull(Object o) => (object)o == null || o.destroyed;

		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other == null ? destroyed : other is Object o && this == o;
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Engine.Destroy(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			if (go.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else go.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (var go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) return go;
				var c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, (position, rotation));
		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);

		static Object Clone(Object original, (Vector3 pos, Quaternion rot)? place)
		{
			var root = original as GameObject ?? (original as Component)?.gameObject;
			if (root == null)
			{
				// An object that is neither a GameObject nor a component gets a shallow
				// member-wise copy that shares every reference. Unity copies such objects through
				// serialisation, as it does for scripts.
				var copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var clone = CloneTree(root, map);
			foreach (var pair in map) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), typeof(Object), map, 0);
			clone.name = root.name + "(Clone)";
			var (pos, rot) = place ?? (root.transform.position, root.transform.rotation);
			clone.transform.position = pos;
			clone.transform.rotation = rot;
			Engine.HierarchyChanged(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name);
			go.SetActiveQuietly(src.activeSelf);
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (var c in src.components)
				if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (var child in src.transform.children)
			{
				var g = CloneTree(child.gameObject, map);
				g.transform.parentField = go.transform;
				go.transform.children.Add(g.transform);
			}
			return go;
		}

		// Unity's rules: public or [SerializeField], not static/readonly/[NonSerialized], of a serialisable type.
		static void CopyFields(object src, object dst, Type type, Type stop, Dictionary<Object, Object> map, int depth)
		{
			for (var t = type; t != null && t != stop; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType))
						f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		static bool Serializable(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsClass && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			switch (value)
			{
				// A null field stays null in the clone. Unity's serialiser instead fills a null
				// field of a serializable class type with a new instance.
				case null: return null;
				case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
				case string _: return value;
				case Array a:
					var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map, depth), i);
					return array;
				case IList list:
					var copy = (IList)Activator.CreateInstance(list.GetType());
					foreach (var item in list) copy.Add(CopyValue(item, map, depth));
					return copy;
			}
			var type = value.GetType();
			if (type.IsValueType) return value;
			if (depth >= 7) return null;
			var instance = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
			CopyFields(value, instance, type, typeof(object), map, depth + 1);
			return instance;
		}
	}
}
