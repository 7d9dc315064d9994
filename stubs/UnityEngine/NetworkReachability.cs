// Stand-in for Unity's engine (UnityEngine): how the device reaches the internet.
namespace UnityEngine {

	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}
}
