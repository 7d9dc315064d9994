// Stand-in for the Facebook Unity SDK's HTTP method (Facebook.HttpMethod).
namespace Facebook {

	public enum HttpMethod {
		GET,
		POST,
		DELETE,
	}
}
