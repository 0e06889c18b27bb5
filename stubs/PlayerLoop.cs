// Stand-in for the Unity engine's player loop, Time and coroutines. The host (the example program,
// or a test) runs frames; each frame wakes, starts and updates the scene's behaviours as the engine
// would, then resumes coroutines and due Invokes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; } = 1f / 30f;

		public static int frameCount { get; internal set; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float due;
		}

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		static readonly List<Routine> routines = new List<Routine>();

		internal static readonly List<Pending> invokes = new List<Pending>();

		/// <summary>
		/// One frame: Awake for every new behaviour, then Start for every new one, then Update, then
		/// the coroutines and Invokes that are due.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in live.Where(b => !b.awoken))
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in live.Where(b => b.enabled && !b.started && !b.destroyed))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in live.Where(b => b.enabled && b.started && !b.destroyed))
			{
				Call(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToList())
			{
				if (routine.owner.destroyed)
				{
					routines.Remove(routine);
				}
				else if (Time.frameCount >= routine.frame && Time.time >= routine.due)
				{
					routines.Remove(routine);
					Resume(routine);
				}
			}
			foreach (Pending pending in invokes.Where(p => Time.time >= p.due).ToList())
			{
				invokes.Remove(pending);
				if (!pending.owner.destroyed)
				{
					Call(pending.owner, pending.method);
				}
			}
			Input.EndFrame();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Frame();
			}
		}

		/// <summary>
		/// Destroys every object, to begin a new scene.
		/// </summary>
		public static void Reset()
		{
			GameObject.all.ToList().ForEach(Object.Destroy);
			routines.Clear();
			invokes.Clear();
		}

		internal static void Resume(Routine routine)
		{
			if (routine.body.MoveNext())
			{
				routine.frame = Time.frameCount + 1;
				routine.due = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
				routines.Add(routine);
			}
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
