// Stand-in for the Unity engine: Object, GameObject and the component base classes, with only
// the members that the game's scripts and the plugin stand-ins call. Not Unity itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object obj) => (object)obj != null && obj.alive;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(GameObject obj, float seconds = 0) => Engine.destroys.Add((obj, Engine.clock + seconds));

		public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

		/// <summary>A live, active copy of the whole object with copies of its components.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			// The copy is always active and has no children, unlike Unity, where a clone keeps the
			// original's active state and copies its whole hierarchy.
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			// components[0] is the transform, which the copy has already.
			foreach (Component part in source.components.Skip(1))
			{
				copy.Add(part.Copy());
			}
			copy.Wake();
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool activeSelf = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform { get; }
		/// <summary>Setting it true wakes the scripts that were added while it was inactive.</summary>
		public bool active
		{
			get => activeSelf && alive;
			set
			{
				activeSelf = value;
				// Only Awake runs: OnEnable and OnDisable never do, unlike Unity.
				if (value) Wake();
			}
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		IEnumerable<GameObject> children => Engine.scene.Where(obj => obj.transform.parent == transform);

		internal T Add<T>(T part) where T : Component
		{
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		/// <summary>Calls Awake once on each script, as the engine does when an object becomes active.</summary>
		internal void Wake()
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(script => !script.awake).ToList())
			{
				script.awake = true;
				script.Call("Awake");
			}
		}

		public static GameObject Find(string name) => Engine.scene.Find(obj => obj.name == name && obj.active);

		public T AddComponent<T>() where T : Component, new()
		{
			T part = Add(new T());
			if (active) Wake();
			return part;
		}

		public T GetComponent<T>() where T : Component => components.Find(part => part is T) as T;

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>() ?? children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(part => part != null);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T>().Concat(children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
		}

		public void SetActive(bool value) => active = value;

		public void SetActiveRecursively(bool value)
		{
			active = value;
			foreach (GameObject child in children.ToList())
			{
				child.SetActiveRecursively(value);
			}
		}

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>Calls the named method on each script of the object, as the engine calls its callbacks.</summary>
		public void SendMessage(string methodName, object value)
		{
			// Scripts without the method are skipped silently, unlike Unity, which by default logs
			// an error when no script has it.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				script.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool alive => gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;

		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
		/// <summary>
		/// Fields are copied as they are, so a reference to the original's own object still points
		/// there, unlike Unity, which remaps such references to the clone.
		/// </summary>
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awake = copy.started = false;
			return copy;
		}

		/// <summary>Runs the named method, private or not, if the script has one.</summary>
		internal object Call(string method, object value = null)
		{
			MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object[] args = found?.GetParameters().Length > 0 ? new[] { value } : null;
			return found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public void StartCoroutine(string methodName) => Engine.Step(new Engine.Routine { owner = this, steps = (IEnumerator)Call(methodName) });
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: moving a parent leaves its children in place, unlike Unity, where
		/// children move with it.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		double turn => eulerAngles.y * System.Math.PI / 180;
		Vector3 right => new Vector3((float)System.Math.Cos(turn), 0, -(float)System.Math.Sin(turn));
		public Vector3 forward => new Vector3((float)System.Math.Sin(turn), 0, (float)System.Math.Cos(turn));

		/// <summary>Moves along the object's own axes, turned by eulerAngles.y.</summary>
		public void Translate(Vector3 translation)
		{
			position += right * translation.x + new Vector3(0, translation.y, 0) + forward * translation.z;
		}
	}
}
