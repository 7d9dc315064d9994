/*
 * Enumerates three placements, BannerBottom, BannerTop and FullScreen, which take the implicit
 * values zero to two.
 */
using Prime31;

public enum FlurryAdPlacement
{
	BannerBottom,
	BannerTop,
	FullScreen
}
