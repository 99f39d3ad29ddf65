// Stand-in for Unity's coroutines and their yield instructions: a coroutine runs to its first
// yield at once; null waits a frame, WaitForSeconds scaled time, WaitForEndOfFrame the end of the
// frame, an AsyncOperation, a WWW or a nested Coroutine until it completes.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		bool done;

		public bool isDone {
			get { return done; }
		}

		public float progress {
			get { return done ? 1f : 0f; }
		}

		internal void Complete()
		{
			done = true;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal bool done;
		IEnumerator routine;
		object waitingFor;
		int yieldFrame;
		float resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
		}

		internal bool Ready()
		{
			if (waitingFor == null)
				return Time.frameCount > yieldFrame;
			if (waitingFor is WaitForSeconds)
				return Time.time >= resumeTime;
			if (waitingFor is WaitForEndOfFrame)
				return true;
			if (waitingFor is AsyncOperation)
				return ((AsyncOperation)waitingFor).isDone;
			if (waitingFor is Coroutine)
				return ((Coroutine)waitingFor).done;
			return Time.frameCount > yieldFrame;
		}

		internal void MoveNext()
		{
			if (routine == null || owner == null) {
				done = true;
				return;
			}
			bool more;
			try {
				more = routine.MoveNext();
			} catch (System.Exception e) {
				Engine.LogException(e);
				more = false;
			}
			if (!more) {
				done = true;
				return;
			}
			waitingFor = routine.Current;
			yieldFrame = Time.frameCount;
			if (waitingFor is WaitForSeconds)
				resumeTime = Time.time + ((WaitForSeconds)waitingFor).seconds;
		}
	}
}
