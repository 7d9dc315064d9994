// Stand-in for Unity's engine (UnityEngine): the base of everything the engine owns, with Unity's "fake null".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Base of every engine object. A destroyed object compares equal to null and is false as a bool,
	/// although the C# reference is still there, as in Unity.
	/// </summary>
	public class Object {

		private static int lastInstanceId;

		private string objectName = "";
		/// <summary>
		/// Unique per object (clones get their own); orders collider pairs.
		/// </summary>
		internal int instanceId = ++lastInstanceId;
		/// <summary>
		/// Set once the object has really been destroyed (end of frame for Destroy).
		/// </summary>
		internal bool destroyed;
		/// <summary>
		/// Being destroyed: OnDisable/OnDestroy are under way; it still compares non-null meanwhile.
		/// </summary>
		internal bool dying;

		/// <summary>
		/// A component's name is its GameObject's name.
		/// </summary>
		public string name {
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() {
			return objectName;
		}

		internal virtual void SetName(string value) {
			objectName = value;
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other) {
			Object otherObject = other as Object;
			if ((object)otherObject == null && other != null)
				return false;
			return CompareBaseObjects(this, otherObject);
		}

		public override int GetHashCode() {
			return instanceId;
		}

		public static bool operator ==(Object x, Object y) {
			return CompareBaseObjects(x, y);
		}

		public static bool operator !=(Object x, Object y) {
			return !CompareBaseObjects(x, y);
		}

		public static implicit operator bool(Object exists) {
			return !IsNull(exists);
		}

		private static bool CompareBaseObjects(Object x, Object y) {
			bool xNull = IsNull(x);
			bool yNull = IsNull(y);
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		internal static bool IsNull(Object o) {
			return (object)o == null || o.destroyed;
		}

		/// <summary>
		/// The object goes at the end of the frame (Engine.Step); until then it still compares non-null.
		/// </summary>
		public static void Destroy(Object obj) {
			if (IsNull(obj))
				return;
			Engine.pendingDestroys.Add(obj);
		}

		public static void DestroyImmediate(Object obj) {
			if (IsNull(obj))
				return;
			obj.DestroyNow();
		}

		/// <summary>
		/// GameObject and Component carry out OnDisable/OnDestroy and leave the world; an asset just dies.
		/// </summary>
		internal virtual void DestroyNow() {
			destroyed = true;
		}

		/// <summary>
		/// The object (a GameObject, or a component's GameObject) survives non-additive level loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			Component component = target as Component;
			if (component != null)
				go = component.gameObject;
			if (go != null)
				go.keepOnLoad = true;
		}

		/// <summary>
		/// The first component of that type (class or interface) on an active object, or the first
		/// active GameObject when type is GameObject.
		/// </summary>
		public static Object FindObjectOfType(Type type) {
			Object[] found = Find(type, true);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type) {
			return Find(type, false);
		}

		private static Object[] Find(Type type, bool firstOnly) {
			List<Object> result = new List<Object>();
			foreach (GameObject go in Engine.world.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					result.Add(go);
				foreach (Component component in go.components) {
					if (!component.destroyed && type.IsInstanceOfType(component))
						result.Add(component);
				}
				if (firstOnly && result.Count > 0)
					break;
			}
			return result.ToArray();
		}

		/// <summary>
		/// A copy of the original at the original's world position and rotation, with no parent.
		/// </summary>
		public static Object Instantiate(Object original) {
			return Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, true, position, rotation);
		}

		/// <summary>
		/// A GameObject or component is copied with its whole object tree: every component keeps its
		/// field values (shallow), except that references to objects inside the copied tree point to
		/// their copies, arrays and Lists are new containers, [Serializable] class values are copied the
		/// same way, and delegates (events) start empty. The root is named "&lt;name&gt;(Clone)"; Awake and
		/// OnEnable run on the copies before this returns. For a component the copy of that component is
		/// returned. Other objects (assets) are copied field by field.
		/// </summary>
		private static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation) {
			if (IsNull(original))
				throw new ArgumentException("The thing you want to instantiate is null.");
			Component component = original as Component;
			GameObject go = component != null ? component.gameObject : original as GameObject;
			if (go == null) {
				Object copy = (Object)original.MemberwiseClone();
				copy.instanceId = ++lastInstanceId;
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> clones = new List<GameObject>();
			GameObject root = CloneTree(go, null, map, clones);
			root.name = go.name + "(Clone)";
			if (place) {
				root.transform.localPosition = position;
				root.transform.localRotation = rotation;
			} else {
				root.transform.localPosition = go.transform.position;
				root.transform.localRotation = go.transform.rotation;
			}

			Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			foreach (GameObject clone in clones) {
				foreach (Component c in clone.components) {
					if (!(c is Transform))
						RemapFields(c, ComponentFields(c.GetType()), map, copies);
				}
			}
			foreach (GameObject clone in clones)
				Engine.AddToWorld(clone);
			foreach (GameObject clone in clones)
				clone.RefreshComponents();
			return component != null ? map[component] : root;
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> clones) {
			GameObject clone = new GameObject(source.name, false);
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.activeSelfFlag = source.activeSelfFlag;
			map[source] = clone;
			clones.Add(clone);

			Transform sourceTransform = source.transform;
			Transform cloneTransform = clone.transform;
			map[sourceTransform] = cloneTransform;
			cloneTransform.CopyLocal(sourceTransform);
			if (parent != null)
				cloneTransform.SetParentRaw(parent);

			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed)
					continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.instanceId = ++lastInstanceId;
				copy.Attach(clone);
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in sourceTransform.children.ToArray()) {
				if (!child.gameObject.destroyed)
					CloneTree(child.gameObject, cloneTransform, map, clones);
			}
			return clone;
		}

		private static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };
		private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		private static readonly Dictionary<Type, bool> remapCache = new Dictionary<Type, bool>();
		private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// The fields a component's class and its bases declare, below the engine's own base classes.
		/// </summary>
		private static FieldInfo[] ComponentFields(Type type) {
			FieldInfo[] fields;
			if (!fieldCache.TryGetValue(type, out fields)) {
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != null && Array.IndexOf(engineBases, t) < 0; t = t.BaseType)
					list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				fields = list.ToArray();
				fieldCache[type] = fields;
			}
			return fields;
		}

		private static void RemapFields(object target, FieldInfo[] fields, Dictionary<Object, Object> map, Dictionary<object, object> copies) {
			foreach (FieldInfo field in fields) {
				if (NeedsRemap(field.FieldType))
					field.SetValue(target, Remap(field.GetValue(target), map, copies));
			}
		}

		/// <summary>
		/// False only for values that can hold no reference to remap (numbers, enums, strings, plain
		/// structs such as Vector3).
		/// </summary>
		private static bool NeedsRemap(Type type) {
			bool needs;
			if (remapCache.TryGetValue(type, out needs))
				return needs;
			if (type.IsPrimitive || type.IsEnum || type.IsPointer || type == typeof(string) || type == typeof(decimal)) {
				needs = false;
			} else if (type.IsValueType) {
				needs = false;
				remapCache[type] = false;
				foreach (FieldInfo field in ComponentFields(type)) {
					if (NeedsRemap(field.FieldType))
						needs = true;
				}
			} else {
				needs = true;
			}
			remapCache[type] = needs;
			return needs;
		}

		private static object Remap(object value, Dictionary<Object, Object> map, Dictionary<object, object> copies) {
			if (value == null)
				return null;
			Object engineObject = value as Object;
			if ((object)engineObject != null) {
				Object mapped;
				return map.TryGetValue(engineObject, out mapped) ? mapped : engineObject;
			}
			if (value is Delegate)
				return null;
			Type type = value.GetType();
			if (!NeedsRemap(type))
				return value;
			if (type.IsValueType) {
				// value is a fresh box: its fields are changed in place.
				RemapFields(value, ComponentFields(type), map, copies);
				return value;
			}
			object done;
			if (copies.TryGetValue(value, out done))
				return done;

			Array array = value as Array;
			if (array != null) {
				Array newArray = (Array)array.Clone();
				copies[value] = newArray;
				if (array.Rank == 1 && NeedsRemap(type.GetElementType())) {
					for (int i = 0; i < newArray.Length; i++)
						newArray.SetValue(Remap(newArray.GetValue(i), map, copies), i);
				}
				return newArray;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)value;
				IList newList = (IList)Activator.CreateInstance(type, list.Count);
				copies[value] = newList;
				bool remapItems = NeedsRemap(type.GetGenericArguments()[0]);
				foreach (object item in list)
					newList.Add(remapItems ? Remap(item, map, copies) : item);
				return newList;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System"))) {
				object copy = memberwiseClone.Invoke(value, null);
				copies[value] = copy;
				RemapFields(copy, ComponentFields(type), map, copies);
				return copy;
			}
			return value;
		}
	}
}
