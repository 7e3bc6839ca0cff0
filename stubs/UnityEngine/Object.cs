// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour and the script attributes): plain C# objects that get Unity's messages as Unity sends them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		internal bool kept;

		public virtual string name { get; set; }

		// The object (a component's whole object) is not destroyed when the next scene loads.
		public static void DontDestroyOnLoad (Object target)
		{
			Component component = target as Component;
			(component ? component.gameObject : target).kept = true;
		}

		/// <summary>
		/// Destruction is immediate here and sends no OnDestroy, unlike Unity, which sends
		/// OnDestroy and finishes destroying after the current frame's Update. A destroyed
		/// component also stays in its object's list here, whereas Unity removes it.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				gameObject.SetActive (false);
				foreach (Component component in gameObject.components) {
					component.destroyed = true;
				}
				Engine.objects.Remove (gameObject);
			}
			obj.destroyed = true;
		}

		// As in Unity, a destroyed object is false and equals null.
		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return (!a || !b) ? !a && !b : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; }

		public GameObject gameObject { get { return this; } }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			if (value == activeSelf || destroyed) {
				return;
			}
			activeSelf = value;
			Debug.Log (name + (value ? ": shown" : ": hidden"));
			foreach (Component component in components.ToArray ()) {
				if (value) {
					Enable (component);
				} else {
					Engine.Message (component, "OnDisable");
				}
			}
		}

		// An inactive object defers Awake and OnEnable until it is activated.
		void Enable (Component component)
		{
			if (!component.awoken) {
				component.awoken = true;
				Engine.Message (component, "Awake");
			}
			Engine.Message (component, "OnEnable");
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true)) {
				if (!components.Exists (required.requiredComponent.IsInstanceOfType)) {
					AddComponent (required.requiredComponent);
				}
			}
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (activeSelf) {
				Enable (component);
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default (T);
		}

		// Calls the method of that name, private ones too, on each component, with the value where one is given.
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				foreach (MethodInfo method in component.GetType ().GetMethods (Engine.Methods)) {
					ParameterInfo[] parameters = method.GetParameters ();
					if (method.Name != methodName || parameters.Length != (value == null ? 0 : 1)) {
						continue;
					}
					object[] arguments = value == null ? null : new[] { Argument (value, parameters [0].ParameterType) };
					if (arguments == null || arguments [0] != null) {
						received = true;
						Engine.Invoke (component, method, arguments);
						break;
					}
				}
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}

		static object Argument (object value, Type type)
		{
			if (type.IsInstanceOfType (value)) {
				return value;
			}
			try {
				return Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
			} catch (Exception) {
				return null;
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		/// <summary>
		/// These are plain fields here: setting parent moves nothing, and SetActive on a parent
		/// does not reach its children. In Unity, a child is inactive in the hierarchy while its
		/// parent is.
		/// </summary>
		public Transform parent;
		public Quaternion rotation;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type requiredComponent;

		public RequireComponent (Type requiredComponent)
		{
			this.requiredComponent = requiredComponent;
		}
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class SerializeField : Attribute
	{
	}
}
