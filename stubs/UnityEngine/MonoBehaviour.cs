// Stand-in for Unity's engine (UnityEngine): the base of the game's scripts.
using System.Collections;

namespace UnityEngine {

	/// <summary>
	/// The base of every script. The engine finds its messages (Awake, Start, Update, OnEnable, ...) by
	/// name on the script's class and its bases, whatever their access, and sends them from the frame
	/// loop (Engine.Step).
	/// </summary>
	public class MonoBehaviour : Behaviour {

		private bool layoutGUI = true;

		/// <summary>
		/// Kept only: no OnGUI pass is run.
		/// </summary>
		public bool useGUILayout {
			get { return layoutGUI; }
			set { layoutGUI = value; }
		}

		/// <summary>
		/// Calls the parameterless method methodName of this script after time seconds of game time
		/// (so not while Time.timeScale is 0). Still called if the script is disabled; dropped if it is
		/// destroyed.
		/// </summary>
		public void Invoke(string methodName, float time) {
			Engine.AddInvoke(this, methodName, time);
		}

		/// <summary>
		/// Runs routine now up to its first yield, then resumes it from the frame loop: after
		/// `yield return null` the next frame, after a WWW when it is done, after a Coroutine when that
		/// has finished; a yielded IEnumerator runs first as a nested routine. It stops when this
		/// script is destroyed or its object deactivated.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine(this, routine);
			Engine.coroutines.Add(coroutine);
			coroutine.Resume();
			return coroutine;
		}

		/// <summary>
		/// As in Unity 4, this stops only coroutines started by method name (StartCoroutine(string)),
		/// which the game never does: a coroutine started from an IEnumerator keeps running.
		/// </summary>
		public void StopCoroutine(string methodName) {
		}

		/// <summary>
		/// Stops every coroutine this script runs, however it was started.
		/// </summary>
		public void StopAllCoroutines() {
			foreach (Coroutine coroutine in Engine.coroutines.ToArray()) {
				if (coroutine.owner == this)
					coroutine.Stop();
			}
		}
	}
}
