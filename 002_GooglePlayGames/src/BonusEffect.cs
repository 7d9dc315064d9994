/*
 * Plays the effect's attached sound each time it activates and, if removeByAudioTime is set, keeps
 * the effect alive for the clip's length.
 */
using UnityEngine;

public class BonusEffect : Effect
{
	public AudioSource audioSource;

	public bool removeByAudioTime;

	protected override void Init()
	{
		if (this.audioSource != null)
		{
			if (this.removeByAudioTime)
			{
				this.autoRemoveTime = this.audioSource.clip.length;
			}
			this.audioSource.Play();
		}
	}
}
