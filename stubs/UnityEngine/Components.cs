// Stand-in for the game engine's (UnityEngine's) built-in components and services: bodies and
// colliders, the immediate-mode GUI, GUI texts and textures, cameras and audio. Bodies are not
// moved and do not collide by themselves (the host hands out contacts), nothing is rendered or
// heard: what was drawn and played is kept for the host to read.
using System;

namespace UnityEngine {
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		/// <summary>The physics step that Force and Acceleration act over.</summary>
		const float step = 0.02f;
		public Vector3 velocity;
		public float mass = 1;
		public bool freezeRotation;
		public Vector3 worldCenterOfMass { get { return transform.position; } }

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			switch (mode) {
				case ForceMode.Force: velocity += force / mass * step; break;
				case ForceMode.Acceleration: velocity += force * step; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.TransformDirection(force), mode); }
	}

	public class PhysicMaterial : Object { }

	public class Collider : Component {
		public bool enabled = true;
		public PhysicMaterial material;
	}
	/// <summary>Its box is its transform's position and scale, in world space.</summary>
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public struct ContactPoint {
		public Vector3 point, normal;
	}
	public class Collision {
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;
	}
	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		/// <summary>The nearest enabled BoxCollider of a live object whose box the ray enters
		/// within distance; a box that holds the origin is passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (GameObject go in Engine.objects) {
				BoxCollider box = (BoxCollider)go.GetComponent(typeof(BoxCollider));
				if (!go.live || !box || !box.enabled)
					continue;
				Vector3 c = go.transform.position, s = go.transform.localScale;
				float near = float.MinValue, far = float.MaxValue;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
				float[] low = { c.x - Math.Abs(s.x) / 2, c.y - Math.Abs(s.y) / 2, c.z - Math.Abs(s.z) / 2 };
				float[] high = { c.x + Math.Abs(s.x) / 2, c.y + Math.Abs(s.y) / 2, c.z + Math.Abs(s.z) / 2 };
				for (int i = 0; i < 3; i++) {
					if (Math.Abs(dir[i]) < 1e-6f) {
						if (o[i] < low[i] || o[i] > high[i]) far = -1;
						continue;
					}
					float t1 = (low[i] - o[i]) / dir[i], t2 = (high[i] - o[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= distance && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
		public static void IgnoreCollision(Collider collider1, Collider collider2) {
			Engine.ignored.Add(new System.Collections.Generic.KeyValuePair<Collider, Collider>(collider1, collider2));
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class GUIStyleState { }
	public class GUIStyle {
		public string name;
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
	}
	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		public static void Label(Rect position, string text, GUIStyle style) { Engine.draw("label", text, position); }
		/// <summary>True when this frame's click lies inside the rect under GUI.matrix and no button
		/// drawn before it in this frame took it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) { return Engine.draw("button", style.name, position); }
		public static void DrawTexture(Rect position, Texture image) { Engine.draw("texture", image.name, position); }
	}

	public class GUIText : Behaviour {
		public string text = "";
	}
	public class GUITexture : Behaviour {
		public Texture texture;
		/// <summary>The rect centred on the transform's position, sized by its scale, both as
		/// fractions of the screen.</summary>
		public bool HitTest(Vector3 screenPosition) {
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height).Contains(screenPosition);
		}
	}
	public class TextMesh : Component {
		public string text = "";
		public Color color;
	}

	public class Camera : Behaviour {
		/// <summary>The enabled camera of a live object tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = (Camera)go.GetComponent(typeof(Camera));
					if (c && c.enabled)
						return c;
				}
				return null;
			}
		}
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public bool mute;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Engine.sounds.Add(clip.name); }
	}

	public class ParticleSystem : Component {
		public float startSize;
	}
}
