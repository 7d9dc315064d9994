// Stand-in for the Facebook Unity SDK's hide-Unity callback (Facebook.HideUnityDelegate).
namespace Facebook {

	/// <summary>
	/// Called with false when an SDK dialog covers the game and true when it is back.
	/// </summary>
	public delegate void HideUnityDelegate(bool isGameShown);
}
