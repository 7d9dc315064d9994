// Stand-in for the Facebook Unity SDK's result callback (Facebook.FacebookDelegate).
namespace Facebook {

	public delegate void FacebookDelegate(FBResult result);
}
