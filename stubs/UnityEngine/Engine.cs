// Stand-in for the game engine's (UnityEngine's) player loop, with the calls that the start
// (play/) and the tests use to drive it: scenes, frames, the mouse, contacts, and what a frame
// showed. It renders nothing, simulates no physics and plays no audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	/// <summary>A GUI element that the last frame drew on the screen: a label (name is its text),
	/// a button (name is its style's name) or a texture (name is the texture's name).</summary>
	public class Drawn {
		public string kind, name;
		public Rect rect;
	}

	public static class Engine {
		/// <summary>One frame, in seconds of real time.</summary>
		const float frame = 0.04f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<string> scene_names = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string scene, pending_load;
		static bool building;
		/// <summary>Scaled seconds since the start: what WaitForSeconds and Invoke count.</summary>
		internal static double clock;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string invoke;
			public double due;
		}
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();

		internal static bool mouse_down, mouse_held;
		internal static Vector3 mouse;
		static bool click_pending, holding, gui_click;

		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static readonly List<string> sounds = new List<string>(), urls = new List<string>(), log = new List<string>();
		public static bool quit;

		public static string loaded_scene { get { return scene; } }
		/// <summary>The scene's live objects, in the order they were made.</summary>
		public static List<GameObject> Scene() { return objects.FindAll(go => go.live); }
		/// <summary>An object of the scene by name, live or not.</summary>
		public static GameObject Named(string name) { return objects.Find(go => go.name == name); }
		internal static int scene_index(string name) { return scene_names.IndexOf(name); }
		internal static string scene_name(int index) { return scene_names[index]; }

		public static void Register(string name, Action build) {
			scene_names.Add(name);
			builders[name] = build;
		}

		/// <summary>Every object of the old scene goes; the new one is built, then woken.</summary>
		public static void Load(string name) {
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					remove(go);
			routines.Clear();
			doomed.Clear();
			ignored.Clear();
			drawn.Clear();
			pending_load = null;
			scene = name;
			building = true;
			try {
				builders[name]();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.live)
					wake(go);
		}

		/// <summary>Keeps an object out of the scene, as a prefab for Instantiate.</summary>
		public static GameObject Prefab(GameObject go) {
			go.kept_out = true;
			foreach (GameObject part in subtree(go))
				objects.Remove(part);
			return go;
		}

		/// <summary>The mouse goes down and up at that point during the next frame.</summary>
		public static void Click(Vector3 screen_point) {
			mouse = screen_point;
			click_pending = true;
			holding = false;
		}
		/// <summary>The mouse goes down there during the next frame and stays down.</summary>
		public static void Hold(Vector3 screen_point) {
			Click(screen_point);
			holding = true;
		}
		public static void Release() { holding = mouse_held = false; }

		/// <summary>Where to click: the centre of the visible part of the button drawn with that
		/// style last frame, or of the live GUITexture of that name (screen pixels, y up).</summary>
		public static bool Locate(string name, out Vector3 point) {
			foreach (Drawn d in drawn) {
				if (d.kind != "button" || d.name != name)
					continue;
				float left = Math.Max(d.rect.x, 0), right = Math.Min(d.rect.x + d.rect.width, Screen.width);
				float top = Math.Max(d.rect.y, 0), bottom = Math.Min(d.rect.y + d.rect.height, Screen.height);
				point = new Vector3((left + right) / 2, Screen.height - (top + bottom) / 2, 0);
				return true;
			}
			GameObject go = GameObject.Find(name);
			if (go && go.GetComponent(typeof(GUITexture))) {
				Vector3 p = go.transform.position;
				point = new Vector3(p.x * Screen.width, p.y * Screen.height, 0);
				return true;
			}
			point = new Vector3(0, 0, 0);
			return false;
		}

		/// <summary>The collider of a enters the trigger of b: both get OnTriggerEnter.</summary>
		public static void Enter(GameObject a, GameObject b) { contact(a, b, "OnTriggerEnter"); }
		public static void Exit(GameObject a, GameObject b) { contact(a, b, "OnTriggerExit"); }
		static void contact(GameObject a, GameObject b, string message) {
			notify(b, message, a.collider);
			notify(a, message, b.collider);
		}

		/// <summary>a collides with b: both get OnCollisionEnter, then OnCollisionStay for the
		/// same contact, unless the two colliders ignore each other.</summary>
		public static void Hit(GameObject a, GameObject b) {
			foreach (KeyValuePair<Collider, Collider> pair in ignored)
				if (pair.Key == a.collider && pair.Value == b.collider || pair.Key == b.collider && pair.Value == a.collider)
					return;
			Vector3 point = (a.transform.position + b.transform.position) / 2;
			Vector3 normal = (a.transform.position - b.transform.position).normalized;
			Collision on_a = new Collision { gameObject = b, collider = b.collider, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
			Collision on_b = new Collision { gameObject = a, collider = a.collider, contacts = new[] { new ContactPoint { point = point, normal = -normal } } };
			foreach (string message in new[] { "OnCollisionEnter", "OnCollisionStay" }) {
				notify(a, message, on_a);
				notify(b, message, on_b);
			}
		}

		public static void Frame() {
			if (click_pending) {
				click_pending = false;
				mouse_down = mouse_held = true;
			}
			Time.deltaTime = frame * Time.timeScale;
			clock += Time.deltaTime;
			start_pending();
			broadcast("FixedUpdate");
			broadcast("Update");
			foreach (Routine r in routines.ToArray()) {
				if (!routines.Contains(r) || clock + 1e-6 < r.due)
					continue;
				if (r.owner.destroyed) {
					routines.Remove(r);
				} else if (r.invoke != null) {
					routines.Remove(r);
					call(r.owner, r.invoke);
				} else {
					step(r);
				}
			}
			broadcast("LateUpdate");
			drawn.Clear();
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
			gui_click = mouse_down;
			broadcast("OnGUI");
			foreach (GameObject go in objects) {
				GUITexture t = go.live ? (GUITexture)go.GetComponent(typeof(GUITexture)) : null;
				if (t && t.enabled && t.texture)
					draw("texture", t.texture.name, new Rect(0, 0, Screen.width, Screen.height));
			}
			mouse_down = false;
			mouse_held = holding;
			foreach (KeyValuePair<GameObject, double> d in doomed.ToArray())
				if (clock + 1e-6 >= d.Value) {
					doomed.Remove(d);
					remove(d.Key);
				}
			if (pending_load != null) {
				string name = pending_load;
				pending_load = null;
				Load(name);
			}
		}

		static IEnumerable<MonoBehaviour> behaviours() {
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && !b.destroyed)
						yield return b;
		}
		/// <summary>Start, before a script's first update or contact.</summary>
		static void start_pending() {
			foreach (MonoBehaviour b in behaviours())
				if (b.gameObject.live && b.enabled && b.awoken && !b.started) {
					b.started = true;
					call(b, "Start");
				}
		}
		static void broadcast(string message) {
			foreach (MonoBehaviour b in behaviours())
				if (b.started && b.enabled && b.gameObject.live)
					call(b, message);
		}

		internal static bool draw(string kind, string name, Rect rect) {
			Rect r = GUI.matrix.apply(rect);
			if (r.x >= Screen.width || r.y >= Screen.height || r.x + r.width <= 0 || r.y + r.height <= 0)
				return false;
			drawn.Add(new Drawn { kind = kind, name = name, rect = r });
			if (kind != "button" || !gui_click || !r.Contains(new Vector3(mouse.x, Screen.height - mouse.y, 0)))
				return false;
			gui_click = false;
			return true;
		}

		/// <summary>Calls a script's method by name, private ones too; a method that returns an
		/// IEnumerator runs as a coroutine.</summary>
		internal static bool call(Component c, string name, object arg = null) {
			(Type, string) key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == name);
				methods[key] = m;
			}
			if (m == null)
				return false;
			object result = null;
			try {
				result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			if (result is IEnumerator routine)
				start_routine((MonoBehaviour)c, routine);
			return true;
		}
		static void notify(GameObject go, string message, object arg) {
			start_pending();
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && go.live)
					call(c, message, arg);
		}
		internal static void send_message(GameObject go, string message) {
			bool received = false;
			if (go.live)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour)
						received |= call(c, message);
			if (!received)
				log.Add("SendMessage " + message + " has no receiver!");
		}

		internal static void start_routine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			step(r);
		}
		static void step(Routine r) {
			if (!r.body.MoveNext())
				routines.Remove(r);
			else
				r.due = clock + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
		}
		internal static void invoke(MonoBehaviour owner, string name, float time) {
			routines.Add(new Routine { owner = owner, invoke = name, due = clock + time });
		}

		static List<GameObject> subtree(GameObject go) {
			List<GameObject> all = new List<GameObject> { go };
			foreach (Transform child in go.transform.children)
				all.AddRange(subtree(child.gameObject));
			return all;
		}

		/// <summary>Awake the first time, then OnEnable, for each script of a newly live object.</summary>
		static void wake(GameObject go) {
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && go.live) {
					if (!b.awoken) {
						b.awoken = true;
						call(b, "Awake");
					}
					if (b.enabled)
						call(b, "OnEnable");
				}
		}
		/// <summary>OnDisable for each enabled script; the object's coroutines stop.</summary>
		static void sleep(GameObject go) {
			foreach (Component c in go.components)
				if (c is MonoBehaviour b && b.awoken && b.enabled)
					call(b, "OnDisable");
			routines.RemoveAll(r => r.invoke == null && r.owner.gameObject == go);
		}

		internal static void set_active(GameObject go, bool value) {
			List<GameObject> was_live = subtree(go).FindAll(part => part.live);
			go.self_active = value;
			if (building)
				return;
			foreach (GameObject part in subtree(go))
				if (was_live.Contains(part) && !part.live)
					sleep(part);
				else if (!was_live.Contains(part) && part.live)
					wake(part);
		}
		internal static void set_enabled(Behaviour b, bool value) {
			if (b.is_enabled == value)
				return;
			b.is_enabled = value;
			if (!building && b is MonoBehaviour m && m.awoken && b.gameObject.live)
				call(b, value ? "OnEnable" : "OnDisable");
		}
		internal static Component add_component(GameObject go, Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			go.attach(c);
			if (!building && go.live && c is MonoBehaviour b) {
				b.awoken = true;
				call(b, "Awake");
				call(b, "OnEnable");
			}
			return c;
		}

		internal static void destroy_later(GameObject go, float t) {
			doomed.Add(new KeyValuePair<GameObject, double>(go, clock + t));
		}
		static void remove(GameObject go) {
			if (go.destroyed)
				return;
			if (go.live)
				set_active(go, false);
			foreach (GameObject part in subtree(go)) {
				part.destroyed = true;
				foreach (Component c in part.components)
					c.destroyed = true;
				objects.Remove(part);
			}
			go.transform.parent = null;
		}

		/// <summary>Copies a prefab (or any object) with its children and components; references
		/// that point inside the original point at the copy.</summary>
		internal static GameObject instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = copy_tree(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = f.GetValue(c);
							if (value is Object v && map.TryGetValue(v, out Object inside))
								f.SetValue(c, inside);
							else if (value is Object[] array) {
								Object[] fixed_array = (Object[])array.Clone();
								for (int i = 0; i < array.Length; i++)
									if (array[i] != null && map.TryGetValue(array[i], out Object element))
										fixed_array[i] = element;
								f.SetValue(c, fixed_array);
							}
						}
			foreach (GameObject part in subtree(copy))
				if (part.live)
					wake(part);
			return copy;
		}
		static GameObject copy_tree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(source.name) { tag = source.tag, self_active = parent == null || source.self_active };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.local_position = source.transform.local_position;
			go.transform.local_rotation = source.transform.local_rotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) {
					Component clone = (Component)c.clone();
					if (clone is MonoBehaviour b)
						b.awoken = b.started = false;
					go.attach(clone);
					map[c] = clone;
				}
			foreach (Transform child in source.transform.children.ToArray())
				copy_tree(child.gameObject, go.transform, map);
			return go;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>This frame's scaled length, fixed when the frame starts.</summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		public const int width = 1280, height = 800;
		public static ScreenOrientation orientation;
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Input {
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouse_down; }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouse_held; }
		/// <summary>In screen pixels, from the bottom left.</summary>
		public static Vector3 mousePosition { get { return Engine.mouse; } }
	}

	public static class Application {
		public static int targetFrameRate;
		public static int loadedLevel { get { return Engine.scene_index(Engine.scene); } }
		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pending_load = name; }
		public static void LoadLevel(int index) { LoadLevel(Engine.scene_name(index)); }
		public static void OpenURL(string url) { Engine.urls.Add(url); }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Kept in memory for as long as the program runs.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>Counts scaled time, so it stands still at time scale 0.</summary>
	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
