// Stand-in for Unity's engine (UnityEngine): an object in the scene, holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// An object in the world with its components (the Transform first). Unity 4 active state:
	/// `active` reads as active in the hierarchy and sets the object's own flag.
	/// </summary>
	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		/// <summary>
		/// In the scene (updated, found); false for registered prefabs and bundle assets, and once destroyed.
		/// </summary>
		internal bool inWorld;
		internal bool keepOnLoad;
		private readonly Transform ownTransform;
		private string objectTag = "Untagged";
		private int objectLayer;

		/// <summary>
		/// A new active object at the origin, in the scene at once.
		/// </summary>
		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool addToWorld) {
			this.name = name;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			components.Add(ownTransform);
			if (addToWorld)
				Engine.AddToWorld(this);
		}

		public Transform transform {
			get { return ownTransform; }
		}

		/// <summary>
		/// The object itself, as in Unity.
		/// </summary>
		public GameObject gameObject {
			get { return this; }
		}

		public string tag {
			get { return objectTag; }
			set { objectTag = value; }
		}

		public int layer {
			get { return objectLayer; }
			set { objectLayer = value; }
		}

		/// <summary>
		/// Reads whether the object and all its parents are active; sets the object's own flag
		/// (OnEnable/OnDisable follow on its tree).
		/// </summary>
		public bool active {
			get { return activeInHierarchy; }
			set {
				activeSelfFlag = value;
				RefreshTree();
			}
		}

		internal bool activeInHierarchy {
			get {
				for (Transform t = ownTransform; t != null; t = t.parent) {
					if (!t.gameObject.activeSelfFlag)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Sets the own flag of this object and of every object below it.
		/// </summary>
		public void SetActiveRecursively(bool state) {
			SetFlagTree(ownTransform, state);
			RefreshTree();
		}

		private static void SetFlagTree(Transform t, bool state) {
			t.gameObject.activeSelfFlag = state;
			foreach (Transform child in t.children)
				SetFlagTree(child, state);
		}

		/// <summary>
		/// Brings the life cycle of every component below (and on) this object up to date: Awake,
		/// OnEnable, OnDisable as active states changed.
		/// </summary>
		internal void RefreshTree() {
			RefreshComponents();
			foreach (Transform child in ownTransform.children.ToArray())
				child.gameObject.RefreshTree();
		}

		internal void RefreshComponents() {
			foreach (Component component in components.ToArray())
				Engine.Refresh(component);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the components its [RequireComponent] attributes ask for first (unless present), then
		/// the component; Awake (and OnEnable) run at once when the object is active.
		/// </summary>
		public Component AddComponent(Type componentType) {
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
				Type required = require.m_Type0;
				if (required != null && !required.IsAbstract && !required.IsInterface && GetComponent(required) == null)
					AddComponent(required);
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.Attach(this);
			components.Add(component);
			Engine.Refresh(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				T found = component as T;
				if (found != null && !component.destroyed)
					return found;
			}
			return null;
		}

		/// <summary>
		/// type may be an interface.
		/// </summary>
		public Component GetComponent(Type type) {
			foreach (Component component in components) {
				if (!component.destroyed && type.IsInstanceOfType(component))
					return component;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component {
			T[] found = Collect<T>(true, false, true);
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			return Collect<T>(true, false, false);
		}

		/// <summary>
		/// The T components of this object (and of its tree when children), depth first; objects not
		/// active in the hierarchy are skipped unless includeInactive.
		/// </summary>
		internal T[] Collect<T>(bool children, bool includeInactive, bool firstOnly) where T : Component {
			List<T> found = new List<T>();
			Collect(ownTransform, children, includeInactive, firstOnly, found);
			return found.ToArray();
		}

		private static void Collect<T>(Transform t, bool children, bool includeInactive, bool firstOnly, List<T> found) where T : Component {
			GameObject go = t.gameObject;
			if (includeInactive || go.activeInHierarchy) {
				foreach (Component component in go.components) {
					T match = component as T;
					if (match != null && !component.destroyed) {
						found.Add(match);
						if (firstOnly)
							return;
					}
				}
			}
			if (!children)
				return;
			foreach (Transform child in t.children) {
				Collect(child, true, includeInactive, firstOnly, found);
				if (firstOnly && found.Count > 0)
					return;
			}
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public ParticleEmitter particleEmitter {
			get { return GetComponent<ParticleEmitter>(); }
		}

		/// <summary>
		/// The first active object in the scene with that name, or null.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.world.ToArray()) {
				if (!go.destroyed && go.name == name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindWithTag(tag);
		}

		/// <summary>
		/// Every active object in the scene with that tag, in creation order.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.world.ToArray()) {
				if (!go.destroyed && go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			}
			return found.ToArray();
		}

		/// <summary>
		/// The whole tree goes: OnDisable and OnDestroy on its components, then out of the world and off
		/// its parent.
		/// </summary>
		internal override void DestroyNow() {
			if (destroyed || dying)
				return;
			List<GameObject> tree = new List<GameObject>();
			AddTree(ownTransform, tree);
			foreach (GameObject go in tree) {
				go.dying = true;
				go.inWorld = false;
				Engine.world.Remove(go);
			}
			foreach (GameObject go in tree) {
				foreach (Component component in go.components.ToArray())
					Engine.Refresh(component);
			}
			foreach (GameObject go in tree) {
				foreach (Component component in go.components.ToArray()) {
					if (component.awoken)
						Engine.Send(component, "OnDestroy");
				}
			}
			foreach (GameObject go in tree) {
				go.destroyed = true;
				foreach (Component component in go.components)
					component.destroyed = true;
			}
			ownTransform.SetParentRaw(null);
		}

		private static void AddTree(Transform t, List<GameObject> tree) {
			tree.Add(t.gameObject);
			foreach (Transform child in t.children)
				AddTree(child, tree);
		}
	}
}
