// Stand-in for UnityEngine's objects and components (Unity can't run here): GameObject, Transform and the
// components Angry Duck's scripts use, with the members they call, doing plainly what Unity does with them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => this == other as Object;

		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Log("made " + clone.name + " at " + position);
			return original is Component ? clone.GetComponent(original.GetType()) : clone;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			// Only a GameObject is taken: a component passed here fails the cast and throws,
			// unlike Unity, which removes just that component.
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the
			// object's scripts.
			active = value;
		}

		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		/// <summary>
		/// Only the whole name is matched here; Unity's Find also takes a path with slashes between
		/// parent and child names.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();

		// Calls the method on every script of this object and of its parents.
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored and only public methods are found, while Unity also
			// calls non-public ones and, with RequireReceiver, logs an error when nothing receives
			// the message.
			for (Transform t = transform; t != null; t = t.parent)
			{
				foreach (Component component in t.gameObject.components.ToArray())
				{
					MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName) : null;
					method?.Invoke(component, new[] { value });
				}
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name) { tag = tag, active = active };
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			if (parent != null)
				clone.transform.SetParent(parent, false);
			foreach (Component component in components)
			{
				if (component is Transform)
					continue;
				Component copy = component.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour script)
					script.started = false;
				clone.components.Add(copy);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get; private set; }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 oldPosition = position;
			Quaternion oldRotation = rotation;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = oldPosition;
				rotation = oldRotation;
			}
		}

		public Transform GetChild(int index) => children[index];

		public Vector3 position
		{
			// The parents' scale is left out here, unlike Unity, whose world position also scales
			// localPosition by the parents' scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

		public void Translate(Vector3 translation) => position = position + TransformDirection(translation);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		// Turns the forward axis to the point, keeping the world's up (no roll).
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude < 1e-10f)
				return;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, flat) * Mathf.Rad2Deg), (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg), 0);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public bool isKinematic;
	}

	// A box of the given size around its object's position, along the world's axes.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest box hit within the distance; a box the ray starts inside is left out.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction * (1 / direction.magnitude);
			float best = maxDistance;
			foreach (GameObject o in Engine.objects)
			{
				if (!(o.GetComponent(typeof(Collider)) is Collider box) || !o.activeInHierarchy)
					continue;
				Vector3 min = box.transform.position - box.size * 0.5f;
				Vector3 max = box.transform.position + box.size * 0.5f;
				float near = 0;
				float far = best;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					inside &= origin[axis] >= min[axis] && origin[axis] <= max[axis];
					float t1 = (min[axis] - origin[axis]) / d[axis];
					float t2 = (max[axis] - origin[axis]) / d[axis];
					if (float.IsNaN(t1) || float.IsNaN(t2))
						t1 = t2 = float.NegativeInfinity;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far)
				{
					best = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public Rect pixelRect;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 mainTextureScale;

		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }

		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;

		public Vector2 GetTextureOffset(string propertyName) => offsets.GetValueOrDefault(propertyName);
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => values[name] = value;

		public bool GetBool(string name) => values.GetValueOrDefault(name);
	}

	public class AudioSource : Behaviour
	{
		public void Play() => Engine.Log("sound: " + name);
	}

	// Blank: no picture is loaded.
	public class Texture2D : Object
	{
	}

	public class GUIStyle
	{
		public int fontSize;
	}
}
