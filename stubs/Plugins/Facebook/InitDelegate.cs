// Stand-in for the Facebook Unity SDK's init callback (Facebook.InitDelegate).
namespace Facebook {

	public delegate void InitDelegate();
}
