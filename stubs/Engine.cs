// Stand-in for the Unity engine's own loop, which no script calls: it loads the scene, runs its
// frames and clears it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		// Awake on every behaviour of the scene, once the host has set their fields as a scene file would.
		public static void Load()
		{
			foreach (MonoBehaviour b in Behaviours(false))
			{
				b.Call("Awake");
			}
		}

		// Start before a behaviour's first Update, Update on each behaviour of an active object,
		// then the animators.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Behaviours(true))
			{
				if (!b.started)
				{
					b.started = true;
					b.Call("Start");
				}
				b.Call("Update");
			}
			foreach (GameObject o in GameObject.scene.ToArray())
			{
				Animator animator = o.GetComponent<Animator>();
				if (o.activeSelf && animator != null)
				{
					animator.Advance(deltaTime);
				}
			}
		}

		// Empties the scene, so that a new one starts empty.
		public static void Clear()
		{
			GameObject.scene.Clear();
		}

		private static List<MonoBehaviour> Behaviours(bool activeOnly)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject o in GameObject.scene)
			{
				foreach (Component c in o.components)
				{
					if (c is MonoBehaviour b && (o.activeSelf || !activeOnly))
					{
						found.Add(b);
					}
				}
			}
			return found;
		}
	}
}
