// Stand-in for Unity's engine (UnityEngine): a running coroutine, as returned by StartCoroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// A routine started by MonoBehaviour.StartCoroutine. Another coroutine can yield it to wait until
	/// it has finished. Nested routines (a yielded IEnumerator) run on its stack.
	/// </summary>
	public sealed class Coroutine {

		internal readonly MonoBehaviour owner;
		private readonly List<IEnumerator> stack = new List<IEnumerator>();
		private object waitingFor;
		private int resumeFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			stack.Add(routine);
		}

		/// <summary>
		/// Whether what it yielded is over: a frame has passed, and a WWW, AsyncOperation or Coroutine
		/// it waits for is done.
		/// </summary>
		internal bool Ready() {
			if (Time.frameCount < resumeFrame)
				return false;
			WWW www = waitingFor as WWW;
			if (www != null)
				return www.isDone;
			Coroutine coroutine = waitingFor as Coroutine;
			if (coroutine != null)
				return coroutine.done;
			AsyncOperation operation = waitingFor as AsyncOperation;
			if (operation != null)
				return operation.isDone;
			return true;
		}

		/// <summary>
		/// Runs the routine on to its next yield. An exception ends it and is logged, as in Unity.
		/// </summary>
		internal void Resume() {
			while (!done) {
				IEnumerator top = stack[stack.Count - 1];
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Debug.LogError(e);
					Stop();
					return;
				}
				if (!more) {
					stack.RemoveAt(stack.Count - 1);
					if (stack.Count == 0)
						Stop();
					continue;
				}
				IEnumerator nested = top.Current as IEnumerator;
				if (nested != null) {
					stack.Add(nested);
					continue;
				}
				waitingFor = top.Current;
				resumeFrame = Time.frameCount + 1;
				return;
			}
		}

		internal void Stop() {
			done = true;
			Engine.coroutines.Remove(this);
		}
	}
}
