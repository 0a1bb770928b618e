// Stand-in for Unity's UnityEngine object model (Object, GameObject, Component, Transform,
// RectTransform, MonoBehaviour, RequireComponent): only the members src/ calls, run by UnityHost.
// Objects form a flat scene: a parent is kept for lookups and positions, not for activity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object exists)
		{
			return exists != null;
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here. Unity also accepts a component and clones its
			// GameObject, but a component passed here throws InvalidCastException.
			GameObject source = (GameObject)original;
			return Object.Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.active = false;
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Unity copies the whole hierarchy and redirects references into the copy. Here child
			// objects are not cloned and fields are copied one level deep, so references to the
			// source or its parts still point there.
			foreach (Component component in source.components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component clone = (Component)Activator.CreateInstance(component.GetType());
				for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						field.SetValue(clone, field.GetValue(component));
					}
				}
				copy.Attach(clone);
			}
			copy.SetActive(source.active);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Object.Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			UnityHost.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in UnityHost.objects)
			{
				foreach (Component component in gameObject.components)
				{
					if (gameObject.active && type.IsInstanceOfType(component))
					{
						return component;
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool active = true;

		internal bool kept;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get
			{
				return this.active;
			}
		}

		public GameObject(string name)
		{
			this.name = name;
			this.transform = new Transform();
			this.Attach(this.transform);
			UnityHost.objects.Add(this);
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			this.components.Add(component);
		}

		public void SetActive(bool value)
		{
			if (value == this.active)
			{
				return;
			}
			this.active = value;
			foreach (MonoBehaviour behaviour in this.Behaviours())
			{
				if (value)
				{
					behaviour.Wake();
				}
				else
				{
					behaviour.Send("OnDisable");
				}
			}
		}

		internal List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (Component component in this.components)
			{
				if (component is MonoBehaviour)
				{
					behaviours.Add((MonoBehaviour)component);
				}
			}
			return behaviours;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in this.components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			// Unity's GetComponentInChildren skips inactive objects unless asked; this search also
			// returns components on inactive ones.
			T found = this.GetComponent<T>();
			for (int i = 0; found == null && i < this.transform.children.Count; i++)
			{
				found = this.transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)this.AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!this.components.Exists(require.type.IsInstanceOfType))
				{
					this.AddComponent(require.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			this.Attach(component);
			if (this.active && component is MonoBehaviour)
			{
				((MonoBehaviour)component).Wake();
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get
			{
				return this.gameObject.transform;
			}
		}

		public override string name
		{
			get
			{
				return this.gameObject.name;
			}
			set
			{
				this.gameObject.name = value;
			}
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get
			{
				// Only parent positions add up: parent rotation and scale are ignored, whereas
				// Unity rotates and scales the local position.
				return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.localPosition;
			}
			set
			{
				this.localPosition = this.parentTransform == null ? value : value - this.parentTransform.position;
			}
		}

		public Transform parent
		{
			get
			{
				return this.parentTransform;
			}
			set
			{
				// Unity's parent setter keeps the world position; here localPosition stays, so the
				// world position moves with the new parent.
				if (this.parentTransform != null)
				{
					this.parentTransform.children.Remove(this);
				}
				this.parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public void LookAt(Transform target)
		{
			this.rotation = Quaternion.LookRotation(target.position - this.position);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;

		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			UnityHost.StartCoroutine(this, routine);
		}

		internal void Wake()
		{
			if (!this.awoken)
			{
				this.awoken = true;
				this.Send("Awake");
			}
			this.Send("OnEnable");
		}

		internal bool Alive()
		{
			return !this.destroyed && this.gameObject.active;
		}

		internal void Send(string message, params object[] args)
		{
			MethodInfo method = this.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			this.type = requiredComponent;
		}
	}
}
