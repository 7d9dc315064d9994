// Stand-in for Unity's engine (UnityEngine): the progress of an asynchronous level load.
namespace UnityEngine {

	/// <summary>
	/// Returned by Application.LoadLevelAsync; done once the frame loop has carried out the load.
	/// </summary>
	public class AsyncOperation {

		internal bool finished;

		internal AsyncOperation() {
		}

		public bool isDone {
			get { return finished; }
		}
	}
}
