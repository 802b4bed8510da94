// Stand-in for the Unity engine's objects, components and transforms (transforms pass only position down the hierarchy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal bool destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Engine.destroyQueue.Add(obj);
			}
		}

		public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

		/// <summary>
		/// Clones the original's GameObject with its children and components; references inside
		/// the clone point at the cloned parts. Awake runs on the clones.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneShell(map);
			clone.name = source.name + "(Clone)";
			foreach (Component component in map.Values.OfType<Component>())
			{
				component.RemapFields(map);
			}
			clone.transform.Attach(parent);
			clone.WakeUp();
			return (T)map[original];
		}

		public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();

		internal Object Copy() => (Object)this.MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			this.transform = new Transform { gameObject = this };
			this.components.Add(this.transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject => this;

		public int layer;

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => this.activeSelf && !this.destroyed && (!this.transform.parent || this.transform.parent.gameObject.activeInHierarchy);

		internal readonly List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			this.components.Add(component);
			if (this.activeInHierarchy)
			{
				component.WakeUp();
			}
			return component;
		}

		public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>(bool includeInactive = false) => this.GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !this.activeInHierarchy)
			{
				return new T[0];
			}
			IEnumerable<T> found = this.components.OfType<T>();
			for (int i = 0; i < this.transform.childCount; i++)
			{
				found = found.Concat(this.transform.GetChild(i).gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return found.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			T component = this.GetComponent<T>();
			if (component == null && this.transform.parent)
			{
				return this.transform.parent.gameObject.GetComponentInParent<T>();
			}
			return component;
		}

		/// <summary>
		/// Turning on sends Awake (the first time) and OnEnable to what is now active.
		/// </summary>
		public void SetActive(bool value)
		{
			this.activeSelf = value;
			if (value)
			{
				this.WakeUp();
				return;
			}
			// Only clears the enable flag, so a later activation sends OnEnable again. No
			// OnDisable is sent, whereas Unity calls OnDisable on each script that was active.
			foreach (MonoBehaviour behaviour in this.GetComponentsInChildren<MonoBehaviour>(true))
			{
				behaviour.enableSent = false;
			}
		}

		/// <summary>
		/// Calls the method of that name on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in this.components.OfType<MonoBehaviour>().ToArray())
			{
				behaviour.Send(methodName, value);
			}
		}

		internal void WakeUp()
		{
			if (!this.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in this.components.ToArray())
			{
				component.WakeUp();
			}
			for (int i = 0; i < this.transform.childCount; i++)
			{
				this.transform.GetChild(i).gameObject.WakeUp();
			}
		}

		internal GameObject CloneShell(Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(this.name) { layer = this.layer, tag = this.tag, activeSelf = this.activeSelf };
			clone.transform.localPosition = this.transform.localPosition;
			clone.transform.localEulerAngles = this.transform.localEulerAngles;
			clone.transform.localScale = this.transform.localScale;
			map[this] = clone;
			map[this.transform] = clone.transform;
			foreach (Component component in this.components.Skip(1))
			{
				// MemberwiseClone copies every field, private and unserialized ones included, and
				// shares any list or other reference the original holds. Unity's Instantiate
				// copies serialized data only.
				Component copy = (Component)component.Copy();
				copy.gameObject = clone;
				copy.awoken = copy.started = copy.enableSent = false;
				clone.components.Add(copy);
				map[component] = copy;
			}
			for (int i = 0; i < this.transform.childCount; i++)
			{
				this.transform.GetChild(i).gameObject.CloneShell(map).transform.Attach(clone.transform);
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => this.gameObject.transform;

		public override string name
		{
			get => this.gameObject.name;
			set => this.gameObject.name = value;
		}

		public string tag => this.gameObject.tag;

		internal bool awoken;

		internal bool started;

		internal bool enableSent;

		public T GetComponent<T>() => this.gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>(bool includeInactive = false) => this.gameObject.GetComponentInChildren<T>(includeInactive);

		public T[] GetComponentsInChildren<T>() => this.gameObject.GetComponentsInChildren<T>();

		public T GetComponentInParent<T>() => this.gameObject.GetComponentInParent<T>();

		internal virtual void WakeUp()
		{
			this.awoken = true;
		}

		/// <summary>
		/// Points fields that name a part of the cloned original, alone or in an array, at its clone.
		/// </summary>
		internal void RemapFields(Dictionary<Object, Object> map)
		{
			for (Type type = this.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(this);
					// Only fields holding an Object or an Object array are remapped, the array
					// into a new copy. References inside lists keep pointing at the original,
					// whereas Unity also remaps serialized lists.
					if (value is Object obj && map.ContainsKey(obj))
					{
						field.SetValue(this, map[obj]);
					}
					else if (value is Object[] array)
					{
						Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++)
						{
							copy.SetValue(array[i] != null && map.ContainsKey(array[i]) ? map[array[i]] : array[i], i);
						}
						field.SetValue(this, copy);
					}
				}
			}
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: setting it sends neither OnEnable nor OnDisable, whereas Unity's
		/// enabled property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield now, and the rest as the frames go on.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		internal override void WakeUp()
		{
			if (!this.awoken)
			{
				this.awoken = true;
				this.Send("Awake");
			}
			if (this.enabled && !this.enableSent && this.gameObject.activeInHierarchy)
			{
				this.enableSent = true;
				this.Send("OnEnable");
			}
		}

		internal void Send(string methodName, params object[] args)
		{
			Engine.Send(this, methodName, args);
		}
	}

	public class Transform : Component
	{
		private Transform m_Parent;

		private readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition;

		public Vector3 localEulerAngles;

		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => this.m_Parent ? this.m_Parent.position + this.localPosition : this.localPosition;
			set => this.localPosition = this.m_Parent ? value - this.m_Parent.position : value;
		}

		public Transform parent
		{
			get => this.m_Parent;
			set => this.SetParent(value);
		}

		public Transform root => this.m_Parent ? this.m_Parent.root : this;

		public int childCount => this.m_Children.Count;

		public Transform GetChild(int index) => this.m_Children[index];

		public int GetSiblingIndex() => this.m_Parent ? this.m_Parent.m_Children.IndexOf(this) : 0;

		/// <summary>
		/// Keeps the world position.
		/// </summary>
		public void SetParent(Transform parent)
		{
			Vector3 world = this.position;
			this.Attach(parent);
			this.position = world;
			this.gameObject.WakeUp();
		}

		internal void Attach(Transform parent)
		{
			if (this.m_Parent)
			{
				this.m_Parent.m_Children.Remove(this);
			}
			this.m_Parent = parent;
			if (parent)
			{
				parent.m_Children.Add(this);
			}
		}

		/// <summary>
		/// Finds a child by name, with '/' stepping down a level.
		/// </summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found.m_Children.FirstOrDefault(child => child.name == part);
				if (!found)
				{
					return null;
				}
			}
			return found;
		}

		public Vector3 forward
		{
			get => this.TransformDirection(Vector3.forward);
			set => this.localEulerAngles = new Vector3(-Mathf.Asin(value.normalized.y) * Mathf.Rad2Deg, Mathf.Atan2(value.x, value.z) * Mathf.Rad2Deg, 0f);
		}

		public Vector3 up => this.TransformDirection(Vector3.up);

		public Vector3 right => this.TransformDirection(Vector3.right);

		/// <summary>
		/// Turns the direction by this transform's own angles: z first, then x, then y.
		/// </summary>
		public Vector3 TransformDirection(Vector3 v)
		{
			Vector3 a = this.localEulerAngles * Mathf.Deg2Rad;
			v = new Vector3(v.x * Mathf.Cos(a.z) - v.y * Mathf.Sin(a.z), v.x * Mathf.Sin(a.z) + v.y * Mathf.Cos(a.z), v.z);
			v = new Vector3(v.x, v.y * Mathf.Cos(a.x) - v.z * Mathf.Sin(a.x), v.y * Mathf.Sin(a.x) + v.z * Mathf.Cos(a.x));
			return new Vector3(v.x * Mathf.Cos(a.y) + v.z * Mathf.Sin(a.y), v.y, v.z * Mathf.Cos(a.y) - v.x * Mathf.Sin(a.y));
		}
	}

	public class Camera : Behaviour
	{
	}

	public class TrailRenderer : Component
	{
		public float startWidth;

		public float widthMultiplier = 1f;

		public Color startColor;

		public Color endColor;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Writable and only grows through Emit here, whereas in Unity particleCount is read-only
		/// and falls as particles die.
		/// </summary>
		public int particleCount;

		public void Emit(int count)
		{
			this.particleCount += count;
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}

		internal readonly float seconds;
	}

	public class WaitForEndOfFrame
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}
}
