// Stand-in for the Unity engine's UI, events, navigation and scene modules (UnityEngine.UI, .Events,
// .AI, .SceneManagement): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void RemoveAllListeners() => listeners.Clear();
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToList())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text { get; set; }
	}

	public class Image : Behaviour
	{
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
		public UnityEvent onClick { get; } = new UnityEvent();
	}

	public class Toggle : Behaviour
	{
		public bool isOn { get; set; }
	}
}

namespace UnityEngine.AI
{
	// The agent is placed at its destination at once: there is no navigation mesh to walk.
	public class NavMeshAgent : Behaviour
	{
		public float stoppingDistance { get; set; }
		public Vector3 destination { get; private set; }
		public float remainingDistance => Vector3.Distance(transform.position, destination);

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			transform.position = target;
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	// Loading a scene ends the current scene's objects and builds the requested one with the builder
	// that the host registered for that build index.
	public static class SceneManager
	{
		internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(double time, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
		internal static bool building;
		static Scene active;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(int sceneBuildIndex)
		{
			foreach (GameObject old in objects)
				old.destroyed = true;
			objects.Clear();
			invokes.Clear();
			active = new Scene { buildIndex = sceneBuildIndex };
			building = true;
			try
			{
				builders[sceneBuildIndex]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject root in objects.Where(o => o.transform.parent == null && o.activeSelf).ToList())
				root.Wake();
		}
	}
}
