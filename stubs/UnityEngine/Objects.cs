// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components,
// transforms and scripts. Messages (Awake, Start, Update, ...) are found by name, public or not,
// as the engine does; Instantiate clones a hierarchy as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		[SerializeField] string objectName = "";
		internal bool destroyed;
		internal bool destroyRequested;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float delay)
		{
			if (!obj) {
				return;
			}
			if (delay > 0f) {
				Engine.destroyLater(obj, Time.time + delay);
				return;
			}
			obj.destroyRequested = true;
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform t in go.transform.hierarchy()) {
					t.gameObject.destroyRequested = true;
				}
			}
			Engine.destroyAtFrameEnd(obj);
		}

		public static Object Instantiate(Object original) { return Cloner.instantiate(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.instantiate(original, position, rotation);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy && !g.destroyed).SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().Distinct().ToArray();
		}
	}

	public class GameObject : Object
	{
		[SerializeField] internal bool activeSelfValue = true;
		[SerializeField] internal string tagValue = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool everActive;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.register(this);
		}

		// Used by the cloner: the transform is copied from the original.
		internal GameObject(string name, bool bare)
		{
			this.name = name;
			Engine.register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public string tag { get { return tagValue; } set { tagValue = value; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value || Engine.isBuilding) {
				activeSelfValue = value;
				return;
			}
			List<GameObject> affected = transform.hierarchy().Select(t => t.gameObject).Where(g => g.activeInHierarchy).ToList();
			activeSelfValue = value;
			if (value) {
				affected = transform.hierarchy().Select(t => t.gameObject).Where(g => g.activeInHierarchy).ToList();
			}
			foreach (GameObject go in affected) {
				go.activationChanged(value);
			}
		}

		internal void activationChanged(bool active)
		{
			if (isAsset || destroyed) {
				return;
			}
			foreach (Component c in components.ToList()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) {
					continue;
				}
				if (active) {
					mb.awakeIfNeeded();
					if (mb.enabled) {
						mb.call("OnEnable");
					}
				} else {
					if (mb.enabled && mb.awoken) {
						mb.call("OnDisable");
					}
					mb.coroutines.Clear();
				}
			}
			everActive |= active;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!required.type.IsAbstract && GetComponent(required.type) == null) {
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null && activeInHierarchy && !Engine.isBuilding) {
				mb.awakeIfNeeded();
				mb.call("OnEnable");
			}
			return component;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c) && !c.destroyed) {
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>()
		{
			foreach (Transform t in transform.hierarchy()) {
				if (t.gameObject.activeInHierarchy) {
					Component c = t.gameObject.GetComponent(typeof(T));
					if (c != null) {
						return (T)(object)c;
					}
				}
			}
			return default(T);
		}

		/// <summary>
		/// Unlike Unity, whose SendMessage by default logs an error when no component has the
		/// method, this stub does nothing when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToList()) {
				if (c is MonoBehaviour && !c.destroyed) {
					((MonoBehaviour)c).call(methodName, value);
				}
			}
		}

		/// <summary>
		/// Compares the whole name only; Unity's GameObject.Find also treats a name containing '/'
		/// as a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && !g.destroyed);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy && !g.destroyed);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set {
				if (enabledValue == value) {
					return;
				}
				enabledValue = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && owner.activeInHierarchy) {
					mb.call(value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<IEnumerator> coroutines = new List<IEnumerator>();
		internal Dictionary<IEnumerator, float> coroutineWaits = new Dictionary<IEnumerator, float>();

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo findMethod(Type type, string name)
		{
			MethodInfo method;
			if (!methods.TryGetValue((type, name), out method)) {
				for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[(type, name)] = method;
			}
			return method;
		}

		internal bool has(string name) { return findMethod(GetType(), name) != null; }

		internal void call(string name, object value = null)
		{
			MethodInfo method = findMethod(GetType(), name);
			if (method == null) {
				return;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = new object[parameters.Length];
			if (parameters.Length == 1) {
				Type type = parameters[0].ParameterType;
				args[0] = value is IConvertible && !type.IsInstanceOfType(value) && typeof(IConvertible).IsAssignableFrom(type) ? Convert.ChangeType(value, type) : value;
			}
			try {
				object result = method.Invoke(this, args);
				if (result is IEnumerator) {
					StartCoroutine((IEnumerator)result);
				}
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal void awakeIfNeeded()
		{
			if (!awoken) {
				awoken = true;
				call("Awake");
			}
		}

		public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { Engine.cancelInvoke(this, null); }

		public void CancelInvoke(string methodName) { Engine.cancelInvoke(this, methodName); }

		/// <summary>
		/// Starts the coroutine even when the game object is inactive, where Unity refuses with an
		/// error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			coroutines.Add(routine);
			Engine.stepCoroutine(this, routine);
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		[SerializeField] internal Vector3 localPositionValue = Vector3.zero;
		[SerializeField] internal Quaternion localRotationValue = Quaternion.identity;
		[SerializeField] internal Vector3 localScaleValue = Vector3.one;
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentValue; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 oldPosition = position;
			Quaternion oldRotation = rotation;
			if (parentValue != null) {
				parentValue.children.Remove(this);
			}
			parentValue = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
			// Only position and rotation are kept here; Unity's SetParent with worldPositionStays
			// also changes the local scale so the world scale stays the same.
			if (worldPositionStays) {
				position = oldPosition;
				rotation = oldRotation;
			}
		}

		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal IEnumerable<Transform> hierarchy()
		{
			yield return this;
			foreach (Transform child in children.ToList()) {
				foreach (Transform t in child.hierarchy()) {
					yield return t;
				}
			}
		}

		// Finds a child by name; a path "a/b" walks down the children.
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/')) {
				current = current.children.FirstOrDefault(c => c.name == part && !c.destroyed);
				if (current == null) {
					return null;
				}
			}
			return current;
		}

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
			set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
			return parentValue == null ? p : parentValue.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentValue == null ? point : parentValue.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotationValue) * (p - localPositionValue);
			return new Vector3(p.x / localScaleValue.x, p.y / localScaleValue.y, p.z / localScaleValue.z);
		}
	}

	/// <summary>
	/// Clones a hierarchy as the engine's Instantiate does: public and [SerializeField] fields are
	/// copied, [Serializable] plain objects, lists and arrays are copied so that clones share none,
	/// and references to objects inside the original point at their copies.
	/// </summary>
	static class Cloner
	{
		internal static Object instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			foreach (Transform t in source.transform.hierarchy()) {
				GameObject copy = new GameObject(t.gameObject.name, true);
				map[t.gameObject] = copy;
				foreach (Component c in t.gameObject.components) {
					Component cc = (Component)Activator.CreateInstance(c.GetType());
					cc.gameObject = copy;
					copy.components.Add(cc);
					map[c] = cc;
				}
			}
			foreach (KeyValuePair<Object, Object> pair in map.ToList()) {
				copyFields(pair.Key, pair.Value, map);
			}
			foreach (Transform t in source.transform.hierarchy()) {
				Transform copy = (Transform)map[t];
				if (t != source.transform) {
					copy.parentValue = (Transform)map[t.parentValue];
				}
				copy.children = t.children.Select(c => (Transform)map[c]).ToList();
			}
			GameObject clone = (GameObject)map[source];
			if (!source.isAsset && source.transform.parentValue != null) {
				clone.transform.position = source.transform.position;
				clone.transform.rotation = source.transform.rotation;
			}
			if (position.HasValue) {
				clone.transform.position = position.Value;
				clone.transform.rotation = rotation.Value;
			}
			clone.name = source.name + "(Clone)";
			foreach (Transform t in clone.transform.hierarchy().ToList()) {
				if (t.gameObject.activeInHierarchy && !Engine.isBuilding) {
					t.gameObject.activationChanged(true);
				}
			}
			return original is GameObject ? clone : map[original];
		}

		static void copyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.IsNotSerialized || f.IsInitOnly) {
						continue;
					}
					object value;
					if (copyValue(f.GetValue(from), f.FieldType, map, out value)) {
						f.SetValue(to, value);
					}
				}
			}
		}

		static bool copyValue(object value, Type type, Dictionary<Object, Object> map, out object result)
		{
			result = value;
			if (value == null || type.IsPrimitive || type.IsEnum || value is string) {
				return true;
			}
			if (value is Object) {
				Object mapped;
				result = map.TryGetValue((Object)value, out mapped) ? mapped : value;
				return true;
			}
			if (value is Array) {
				Array array = (Array)value;
				Type element = type.GetElementType();
				Array copy = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; i++) {
					object item;
					copyValue(array.GetValue(i), element, map, out item);
					copy.SetValue(item, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(type);
				Type element = type.GetGenericArguments()[0];
				foreach (object item in (IList)value) {
					object copied;
					copyValue(item, element, map, out copied);
					list.Add(copied);
				}
				result = list;
				return true;
			}
			if (type.IsValueType) {
				return true;
			}
			if (type.IsSerializable && !type.IsGenericType) {
				object copy = Activator.CreateInstance(type, true);
				copyFields(value, copy, map);
				result = copy;
				return true;
			}
			return false;
		}
	}
}
