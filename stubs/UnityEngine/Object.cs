// Stand-in for the Unity engine: it renders nothing and simulates no physics (written from Unity's docs).
// Object.cs: UnityEngine.Object, Instantiate (cloned as Unity serializes), Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public class Object {
		string m_Name;
		internal bool destroyed;

		public virtual string name { get => m_Name; set => m_Name = value; }
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

		static bool Alive(Object o) => !(o is null) && !o.destroyed;
		public static implicit operator bool(Object exists) => Alive(exists);
		public static bool operator ==(Object a, Object b) => a is null ? !Alive(b) : b is null ? !Alive(a) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null, default);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, null, default);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, position, rotation);

		// Immediate here (Unity defers it to the end of the frame).
		public static void Destroy(Object obj) => EngineStandIn.Destroy(obj);

		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}

		// ---- cloning ----
		static Object Clone(Object original, Transform parent, Vector3? position, Quaternion rotation) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject can be cloned in this stub, so a component original fails the
			// cast, whereas Unity clones that component's whole object and returns the copy's
			// matching component.
			GameObject src = (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src, map);
			root.name = src.name + "(Clone)";
			foreach (var kv in map)
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map, 0);
			Transform t = root.transform;
			if (parent != null) t.Link(parent); // keeps the original's local pose
			else { t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
			if (position.HasValue) { t.position = position.Value; t.rotation = rotation; }
			if (root.activeInHierarchy) EngineStandIn.Activate(root);
			return root;
		}

		static GameObject CopyTree(GameObject s, Dictionary<object, object> map) {
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer };
			g.self = s.activeSelf;
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.localPosition = s.transform.localPosition;
			g.transform.localRotation = s.transform.localRotation;
			g.transform.localScale = s.transform.localScale;
			foreach (var c in s.comps) {
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				map[c] = n;
			}
			foreach (var ch in s.transform.children) CopyTree(ch.gameObject, map).transform.Link(g.transform);
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new();

		// Serialized fields as Unity picks them: instance, public or [SerializeField], not [NonSerialized],
		// not readonly, of a type Unity serializes.
		static FieldInfo[] Fields(Type type) {
			if (fieldCache.TryGetValue(type, out var cached)) return cached;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
						list.Add(f);
			return fieldCache[type] = list.ToArray();
		}

		static bool Serializable(Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsValueType && t.Namespace == "UnityEngine") return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth) {
			foreach (var f in Fields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
		}

		static object CopyValue(object v, Type declared, Dictionary<object, object> map, int depth) {
			if (v is Object o) return map.TryGetValue(o, out var clone) ? clone : o;
			if (v == null) // Unity's serializer keeps no null string, array, list or serializable class
			{
				if (declared == typeof(string)) return "";
				if (typeof(Object).IsAssignableFrom(declared) || depth > 10) return null;
				if (declared.IsArray) return Array.CreateInstance(declared.GetElementType(), 0);
				object fresh = New(declared);
				if (!(fresh is IList)) CopyFields(fresh, fresh, map, depth + 1);
				return fresh;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return v;
			if (v is Array a) {
				Type e = t.GetElementType();
				Array n = Array.CreateInstance(e, a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), e, map, depth + 1), i);
				return n;
			}
			if (v is IList l) {
				Type e = t.GetGenericArguments()[0];
				var n = (IList)Activator.CreateInstance(t);
				foreach (var x in l) n.Add(CopyValue(x, e, map, depth + 1));
				return n;
			}
			if (t.IsValueType && t.Namespace == "UnityEngine") return v;
			if (depth > 10) return null;
			object r = t.IsValueType ? v : New(t); // a boxed struct is already a copy
			CopyFields(v, r, map, depth + 1);
			return r;
		}

		static object New(Type t) =>
			t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The header text is dropped in this stub, while Unity keeps it in the attribute's header
	/// field for the inspector.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
