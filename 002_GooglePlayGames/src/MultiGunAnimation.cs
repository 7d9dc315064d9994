/// <summary>
/// Forwards Play and Stop to the skin's clip, doing nothing when it is null.
/// </summary>
public class MultiGunAnimation : UnitAnimationClip
{
	public WeaponSkin skin;
	
	public override void Play()
	{
		if( skin.clip != null )
			skin.clip.Play();
	}
	
	public override void Stop()
	{
		if( skin.clip != null )
			skin.clip.Stop();
	}
}
