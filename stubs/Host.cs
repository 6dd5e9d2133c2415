// For the host only (the example and the tests), not part of Unity's surface: what the engine's
// player loop would do. Registers scene builders, runs frames for a given time, releases a key.
using System;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;

		public static void Register(int buildIndex, Action builder) => SceneManager.builders[buildIndex] = builder;

		// The key reads as released during the next frame.
		public static void ReleaseKey(KeyCode key) => Input.released.Add(key);

		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
			{
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.now += Time.deltaTime;
				Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
				Each(b => b.Call("Update"));
				foreach (var due in SceneManager.invokes.Where(i => i.time <= Time.now + 1e-6).OrderBy(i => i.time).ToList())
				{
					SceneManager.invokes.Remove(due);
					if (due.target)
						due.target.Call(due.method);
				}
				Each(b => b.Call("LateUpdate"));
				Input.released.Clear();
			}
		}

		// Every live, active and enabled behaviour; one ended by a scene load on the way is passed over.
		static void Each(Action<MonoBehaviour> message)
		{
			foreach (MonoBehaviour behaviour in SceneManager.objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				if (behaviour && behaviour.isActiveAndEnabled)
					message(behaviour);
		}
	}
}
