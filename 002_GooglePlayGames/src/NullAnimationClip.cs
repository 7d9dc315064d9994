/// <summary>
/// Empty reaction. Does not do anything.
/// </summary>
public class NullAnimationClip : UnitAnimationClip
{
	public override void Play(){}
	public override void Stop(){}
}
