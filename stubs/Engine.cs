// Stand-in for the Unity engine (UnityEngine): scripts, Invoke, coroutines and the frame loop. The
// one scene is kept in static state; Engine.Frame runs a frame and Engine.Reset empties the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the method by name, time seconds from now.
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time }); }

		// Runs the body at once, up to its first yield.
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return Engine.Start(this, (IEnumerator)Engine.Call(this, methodName), methodName); }

		// Stops those started under that name, the one running now included, at its next yield.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.name == methodName))
				c.stopped = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator body;
		internal object waitingFor;
		internal float until;
		internal bool stopped, done;

		internal void Step()
		{
			done = stopped || !body.MoveNext() || stopped;
			waitingFor = done ? null : body.Current;
			if (waitingFor is WaitForSeconds)
				until = Time.time + ((WaitForSeconds)waitingFor).seconds;
		}

		internal bool Ready()
		{
			if (waitingFor is WaitForSeconds)
				return Time.time >= until;
			if (waitingFor is Coroutine)
				return ((Coroutine)waitingFor).done;
			return !(waitingFor is WaitForEndOfFrame);
		}
	}

	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroying = new List<Object>();

		// Starts again from an empty scene at time 0.
		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroying.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
		}

		// One frame of step seconds: Start once before the first Update, Update, due Invokes, coroutines,
		// those waiting for the end of the frame, then what was destroyed goes.
		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in live.OfType<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (Behaviour b in live.Where(b => b && b.enabled))
				Call(b, "Update");
			foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (i.owner)
					Call(i.owner, i.method);
			}
			foreach (Coroutine c in coroutines.Where(c => !c.done && c.Ready()).ToList())
				c.Step();
			foreach (Coroutine c in coroutines.Where(c => !c.done && c.waitingFor is WaitForEndOfFrame).ToList())
				c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (Object o in destroying.ToList())
				Remove(o);
			destroying.Clear();
		}

		// Ends the object, its children and their pending Invokes and coroutines.
		static void Remove(Object o)
		{
			GameObject g = o as GameObject;
			List<Object> gone = g == null ? new List<Object> { o } : g.transform.Tree().SelectMany(t => t.gameObject.components.Cast<Object>().Append(t.gameObject)).ToList();
			foreach (Object x in gone)
				x.destroyed = true;
			if (g == null)
				((Component)o).gameObject.components.Remove((Component)o);
			else
			{
				objects.RemoveAll(x => x.destroyed);
				if (g.transform.parent != null)
					g.transform.parent.children.Remove(g.transform);
			}
			invokes.RemoveAll(i => i.owner.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator body, string name)
		{
			Coroutine c = new Coroutine { owner = owner, body = body, name = name };
			coroutines.Add(c);
			c.Step();
			return c;
		}

		// Calls a method by name, whatever its visibility.
		internal static object Call(Behaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			try
			{
				return m == null ? null : m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}
	}
}
