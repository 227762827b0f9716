// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the object tree, components,
// messages, Instantiate and Destroy, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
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
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(original, go.transform.position, Quaternion.identity);
		}

		/// <summary>
		/// Copies the object, its children and its components' field values into the scene; references
		/// inside the copied tree point at the copies. The copies wake once the whole tree is made.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			// Only the position is applied: the rotation argument is ignored here, whereas Unity
			// gives the clone that rotation.
			clone.transform.position = position;
			foreach (KeyValuePair<object, object> pair in map.ToList())
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			foreach (object copy in map.Values.ToList())
			{
				if (copy is Component && !(copy is Transform))
					Engine.Wake((Component)copy);
			}
			return component != null ? (Object)map[component] : clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			copy.transform.localPosition = source.transform.localPosition;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children.ToList())
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour)
				((Behaviour)to).enabled = ((Behaviour)from).enabled;
			foreach (FieldInfo field in Engine.CopiedFields(from.GetType()))
				field.SetValue(to, Remap(field.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && !(value is string) && map.TryGetValue(value, out mapped))
				return mapped;
			Array array = value as Array;
			if (array == null)
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		/// <summary>
		/// Destroyed at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is taken as a tag here, while Unity reports an error when a tag not defined
		/// in the project is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool prefab;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform ownTransform;

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.gameObject = this;
			components.Add(ownTransform);
			Engine.scene.Add(this);
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes: no OnEnable or OnDisable reaches the components, as it would
			// in Unity.
			active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the component whose class has this name, from any loaded assembly.
		/// </summary>
		public Component AddComponent(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className);
				if (type != null && typeof(Component).IsAssignableFrom(type))
					return AddComponent(type);
			}
			Engine.Print("error: AddComponent: no script class named " + className);
			return null;
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(c => required.m_Type0.IsInstanceOfType(c)))
					AddComponent(required.m_Type0);
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			// Unity's serializer leaves a script's unset public strings and arrays empty, not null.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (field.GetValue(component) != null)
					continue;
				if (field.FieldType == typeof(string))
					field.SetValue(component, string.Empty);
				else if (field.FieldType.IsArray)
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			}
			components.Add(component);
			Engine.Wake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>
		/// This object's components of the type, then those of its active children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>(components.OfType<T>());
			foreach (Transform child in transform.children)
			{
				if (child.gameObject.active)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			// Names are compared whole, so a path such as Parent/Child is not walked through the
			// hierarchy here as Unity walks it.
			return Engine.Live().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Live().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Deliver(this, methodName) && options == SendMessageOptions.RequireReceiver)
				Engine.Print("error: SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Transform t in GetComponentsInChildren<Transform>())
				received |= Engine.Deliver(t.gameObject, methodName);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Print("error: BroadcastMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.BroadcastMessage(methodName, options);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: switching it sends no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		/// <summary>
		/// Runs the routine at once up to its first yield; the frame loop carries it on.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return local; }
			set { local = value; }
		}

		/// <summary>
		/// A child's position is its parent's plus its local one.
		/// </summary>
		public Vector3 position
		{
			// Parents here have no rotation or scale, so the local offset is simply added; in
			// Unity the parent's rotation and scale also apply to it.
			get { return ReferenceEquals(parentTransform, null) ? local : parentTransform.position + local; }
			set { local = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		internal void SetParent(Transform value, bool keepWorldPosition)
		{
			Vector3 world = position;
			if (!ReferenceEquals(parentTransform, null))
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (!ReferenceEquals(value, null))
			{
				value.children.Add(this);
				if (value.gameObject.prefab)
					Engine.MakePrefab(gameObject);
			}
			if (keepWorldPosition)
				position = world;
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		float wakeAt;
		int steppedFrame = -1;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>
		/// Moves the routine on once a frame: `yield return null` waits a frame, WaitForSeconds game time.
		/// </summary>
		internal void Step()
		{
			if (done || steppedFrame == Engine.frameCount || Engine.time < wakeAt)
				return;
			steppedFrame = Engine.frameCount;
			if (!Engine.Call(owner, () => routine.MoveNext()))
			{
				done = true;
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds waits one frame here, a yielded
			// Coroutine included, whereas Unity waits for that coroutine to finish.
			wakeAt = wait != null ? Engine.time + wait.seconds : Engine.time;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
