// Stand-in for Unity's engine (UnityEngine): the base of everything attached to a GameObject.
using System;

namespace UnityEngine {

	/// <summary>
	/// Something attached to a GameObject. The engine tracks its life cycle here: Awake sent, OnEnable
	/// sent (live), Start sent.
	/// </summary>
	public class Component : Object {

		internal GameObject owner;
		internal bool awoken;
		/// <summary>
		/// OnEnable was sent and OnDisable not yet: enabled on an active object in the world.
		/// </summary>
		internal bool live;
		internal bool started;

		internal void Attach(GameObject go) {
			owner = go;
			awoken = false;
			live = false;
			started = false;
			dying = false;
			destroyed = false;
		}

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		internal override string GetName() {
			return owner.name;
		}

		internal override void SetName(string value) {
			owner.name = value;
		}

		public AudioSource audio {
			get { return owner.GetComponent<AudioSource>(); }
		}

		public Renderer renderer {
			get { return owner.GetComponent<Renderer>(); }
		}

		public Camera camera {
			get { return owner.GetComponent<Camera>(); }
		}

		public Animation animation {
			get { return owner.GetComponent<Animation>(); }
		}

		public Collider collider {
			get { return owner.GetComponent<Collider>(); }
		}

		public ParticleEmitter particleEmitter {
			get { return owner.GetComponent<ParticleEmitter>(); }
		}

		public T GetComponent<T>() where T : Component {
			return owner.GetComponent<T>();
		}

		/// <summary>
		/// type may be an interface.
		/// </summary>
		public Component GetComponent(Type type) {
			return owner.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component {
			return owner.Collect<T>(false, true, false);
		}

		/// <summary>
		/// Depth first, this object first; objects that are not active are skipped.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component {
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			return owner.Collect<T>(true, false, false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component {
			return owner.Collect<T>(true, includeInactive, false);
		}

		/// <summary>
		/// OnDisable (when live) and OnDestroy (when awoken), then off its GameObject.
		/// </summary>
		internal override void DestroyNow() {
			if (destroyed || dying)
				return;
			dying = true;
			Engine.Refresh(this);
			if (awoken)
				Engine.Send(this, "OnDestroy");
			destroyed = true;
			owner.components.Remove(this);
		}
	}
}
