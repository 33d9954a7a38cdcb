// Stand-in for the Unity engine's objects, components and renderers: only the members the game's
// scripts call. Devices print one line when used, so a run shows what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>A copy of a prefab: a blank object of its name, since prefabs here carry no parts.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name);
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string _name)
		{
			name = _name;
			transform = new Transform(this);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool _value) { active = _value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject FindGameObjectWithTag(string _tag) { return FindGameObjectsWithTag(_tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string _tag)
		{
			return Engine.objects.Where(o => o.tag == _tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		/// <summary>This object's and all its descendants' components of that type, depth first.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			return transform.Walk().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}
	}

	public class Transform : Component
	{
		private Transform parent_transform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>Position relative to the parent: children move with it.</summary>
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		internal Transform(GameObject _game_object) { gameObject = _game_object; }

		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				Vector3 world = position;
				if (parent_transform != null) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return parent_transform == null ? localPosition : parent_transform.position + localPosition; }
			set { localPosition = parent_transform == null ? value : value - parent_transform.position; }
		}

		public Transform FindChild(string _name) { return children.FirstOrDefault(c => c.name == _name); }

		internal IEnumerable<Transform> Walk()
		{
			yield return this;
			foreach (Transform child in children)
				foreach (Transform t in child.Walk()) yield return t;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield; the frames resume it.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, body = routine }); }

		/// <summary>Starts the named method of this behaviour as a routine that StopCoroutine can end by that name.</summary>
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Step(new Engine.Routine { owner = this, name = methodName, body = (IEnumerator)method.Invoke(this, null) });
		}

		/// <summary>Ends only routines started by that name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Engine.Routine routine in Engine.routines.Where(r => r.owner == this && r.name == methodName)) routine.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Engine.Routine routine in Engine.routines.Where(r => r.owner == this)) routine.done = true;
		}
	}

	public class Collider : Component { }

	/// <summary>Overlaps another when the centres are no farther apart than the two radii.</summary>
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color;
		public void Lerp(Material start, Material end, float t) { color = Color.Lerp(start.color, end.color, t); }
		/// <summary>Shader properties only reach the renderer, which is not rebuilt.</summary>
		public void SetColor(string name, Color value) { }
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1f, 1f, 1f);
		public Sprite sprite;
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class GUIStyle { }

	public class AudioSource : Component
	{
		public bool mute;
		public void Play() { Engine.Print("sound " + name + " play" + (mute ? " (muted)" : "")); }
		public void Pause() { Engine.Print("sound " + name + " pause"); }
	}

	public class ParticleSystem : Component
	{
		public void Play() { Engine.Print("particles " + Label + " play"); }
		public void Stop() { Engine.Print("particles " + Label + " stop"); }
		private string Label { get { return (transform.parent == null ? "" : transform.parent.name + "/") + name; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("vibrate"); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}
}
