// Stand-in for the game engine's (UnityEngine's) object model: Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object counts as null, as in the engine.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		internal Object clone() { return (Object)MemberwiseClone(); }

		/// <summary>An active copy of a GameObject with its children and components.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, and any other Object fails the cast, unlike
			// Unity, which also clones components and assets.
			return Engine.instantiate((GameObject)original, position, rotation);
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) {
			// A component passed here fails the cast to GameObject, unlike Unity, which then
			// removes just that component.
			if (obj)
				Engine.destroy_later((GameObject)obj, t);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool self_active = true, kept_out;
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			attach(transform);
			Engine.objects.Add(this);
		}
		internal void attach(Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public bool active { get { return self_active; } set { Engine.set_active(this, value); } }
		/// <summary>Active itself and under active parents, in the scene.</summary>
		internal bool live { get { return self_active && !destroyed && !kept_out && (transform.parent == null || transform.parent.gameObject.live); } }

		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }

		/// <summary>The first component of that class or of a subclass.</summary>
		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type)
						return c;
			return null;
		}
		static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>();
		/// <summary>Finds the component class by name in the loaded assemblies.</summary>
		public Component AddComponent(string className) {
			if (!classes.ContainsKey(className))
				foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
					foreach (Type t in assembly.IsDynamic ? Type.EmptyTypes : assembly.GetExportedTypes())
						if (t.Name == className && typeof(Component).IsAssignableFrom(t))
							classes[className] = t;
			return classes.TryGetValue(className, out Type type) ? AddComponent(type) : null;
		}
		public Component AddComponent(Type type) { return Engine.add_component(this, type); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public void SendMessage(string methodName) { Engine.send_message(this, methodName); }

		/// <summary>
		/// The name is compared whole, so a slash is not read as a path, unlike Unity's Find.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(go => go.live && go.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(go => go.live && go.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(go => go.live && go.tag == tag).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		/// <summary>The old property that stands for gameObject.active.</summary>
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component {
		internal bool is_enabled = true;
		public bool enabled { get { return is_enabled; } set { Engine.set_enabled(this, value); } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.start_routine(this, routine); }
		public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time); }
		public static void print(object message) { Engine.log.Add("print " + message); }
	}

	public class Transform : Component {
		internal Vector3 local_position;
		internal Quaternion local_rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent_transform;

		/// <summary>Setting it keeps the local values, which are then relative to the new parent.</summary>
		public Transform parent {
			get { return parent_transform; }
			// Unity's parent setter keeps the world position instead and changes the local values
			// to match.
			set {
				if (parent_transform != null) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position {
			get { return parent == null ? local_position : parent.TransformPoint(local_position); }
			set { local_position = parent == null ? value : parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parent == null ? local_rotation : parent.rotation * local_rotation; }
			set { local_rotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}
		public Vector3 localEulerAngles { get { return local_rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(float xAngle, float yAngle, float zAngle) { local_rotation = local_rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-5f)
				rotation = Quaternion.LookRotation(direction);
		}

		public Vector3 TransformPoint(Vector3 point) {
			Vector3 p = local_position + local_rotation * Vector3.Scale(localScale, point);
			return parent == null ? p : parent.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint(Vector3 point) {
			if (parent != null)
				point = parent.InverseTransformPoint(point);
			Vector3 p = Quaternion.Inverse(local_rotation) * (point - local_position);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

		/// <summary>A descendant by a path of names such as "A/B"; inactive ones are found too.</summary>
		public Transform FindChild(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
	}
}
