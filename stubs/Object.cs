// Stand-in for the Unity engine (UnityEngine), not Unity's code: the objects, components and the
// scene they live in, kept in memory and written from what the game's scripts, play/ and tests/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	/// <summary>
	/// Base of everything the engine holds; once destroyed it compares equal to null and converts to false.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		public virtual string name { get; set; }
		public HideFlags hideFlags;

		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position, rotation);

		/// <summary>
		/// Carried out at the end of the frame, or once t seconds of game time have passed.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj)
				Engine.destroys.Add((obj, Time.now + t));
		}

		public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).Root.kept = true;
		public static Object FindObjectOfType(Type type) => Engine.Live.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live.SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, kept, active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal GameObject Root => transform.parent ? transform.parent.gameObject.Root : this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent ? transform.parent.gameObject.activeInHierarchy : !prefab);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.Print($"[scene] {name} {(value ? "on" : "off")}");
			Engine.Sync(this);
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			Engine.Fill(component);
			components.Add(component);
			Engine.Sync(this);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>() => Tree(false).SelectMany(g => g.components.OfType<T>()).ToArray();

		/// <summary>
		/// This object and its descendants; without all, inactive descendants and theirs are left out.
		/// </summary>
		internal IEnumerable<GameObject> Tree(bool all) =>
			new[] { this }.Concat(transform.children.Where(c => all || c.gameObject.active).SelectMany(c => c.gameObject.Tree(all)));

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				Engine.Message(component, methodName, new[] { value });
		}

		public static GameObject Find(string name) => Engine.Live.FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => Engine.Live.FirstOrDefault(g => g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		[field: NonSerialized] public GameObject gameObject { get; internal set; }
		[NonSerialized] internal bool awake, live, started;

		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				isEnabled = value;
				Engine.Sync(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Calls the method of that name, private ones too, after time seconds of game time.
		/// </summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.now + time));
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform up;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
				Engine.Sync(gameObject);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>A direct child of that name, an inactive one too.</summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
	}
}
