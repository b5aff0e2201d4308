// Stand-in for the Unity engine: objects, components and messages, with only what the game's
// scripts call and what the engine's part (the example, the tests) needs to build a scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null and for destroyed objects, as in the engine.
		public static implicit operator bool(Object o)
		{
			return o is not null && !o.destroyed;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		// Copies a GameObject, or the GameObject of a component and returns the copy's component.
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = go.Clone();
			return original is Component c ? copy.components[go.components.IndexOf(c)] : copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored here, unlike in Unity.
			Object copy = Instantiate(original);
			((GameObject)copy).transform.position = position;
			return copy;
		}

		public static void Destroy(GameObject go, float t = 0)
		{
			if (t > 0)
			{
				go.destroyIn = t;
				return;
			}
			// This removes the object at once, unlike Unity, which destroys it only after the
			// current frame's update.
			go.destroyed = true;
			Engine.objects.Remove(go);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal float destroyIn;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.activeSelf && go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => go.activeSelf && go.tag == tag).ToArray();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				received |= c is MonoBehaviour b && b.Receive(methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		// The copy's fields that pointed at this object or its components point at the copy's.
		internal GameObject Clone()
		{
			GameObject copy = (GameObject)Copy();
			copy.name = name + "(Clone)";
			copy.components = new List<Component>();
			Dictionary<object, object> map = new Dictionary<object, object> { [this] = copy };
			foreach (Component c in components)
			{
				Component cc = (Component)c.Copy();
				cc.gameObject = copy;
				if (cc is MonoBehaviour b)
				{
					b.started = false;
				}
				map[c] = cc;
				copy.components.Add(cc);
			}
			copy.transform = (Transform)map[transform];
			foreach (Component cc in copy.components)
			{
				for (Type t = cc.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(cc) is object v && map.TryGetValue(v, out object nv))
						{
							f.SetValue(cc, nv);
						}
					}
				}
			}
			Engine.objects.Add(copy);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool enabled = true;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 right = Vector3.right;

		// Without parents the local position is the position.
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}

		// Calls the named method, private too, with the value when it takes one.
		internal bool Receive(string methodName, object value)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
			{
				return false;
			}
			m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here, unlike Unity, which adds the required component when the
		/// script is added.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
}
