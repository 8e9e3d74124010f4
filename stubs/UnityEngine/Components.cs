// Stand-in for the Unity engine: the built-in components and assets that the scripts use. No
// physics, no renderer and no sound output: they hold what the scripts set, for the host to read.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public float drag;
		public bool useGravity = true;
		public bool freezeRotation;

		/// <summary>Unit mass: a force adds straight to the velocity.</summary>
		public void AddForce(Vector3 force) => velocity += force;
		public void AddTorque(Vector3 torque) => angularVelocity += torque;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class WheelCollider : Collider
	{
		public float rpm;
		public float motorTorque;
		public float steerAngle;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Behaviour
	{
		AudioClip current;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>Giving the source another clip stops it.</summary>
		public AudioClip clip
		{
			get => current;
			set
			{
				if (value != current) isPlaying = false;
				current = value;
			}
		}

		public void Play() => isPlaying = true;
	}

	public class AudioClip : Object
	{
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
	}

	public class HideInInspector : System.Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
