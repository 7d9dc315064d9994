/// <summary>
/// The game's scenes. A name is loaded as the scene of that name and a value is the scene's build
/// index, so both must match the build settings. The campaign data names a mission's scene by its
/// number: the battle scenes follow Tutorial.
/// </summary>
public enum Scene {
	_Boot,
	Main,
	Menu,
	Tutorial,
	Battle1,
	Battle2,
	Battle3,
	Battle4
}
