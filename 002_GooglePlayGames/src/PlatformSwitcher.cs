using UnityEngine;

/// <summary>
/// Once, in Awake, compares the screen's width-to-height ratio with two constants and runs the
/// matching subclass hook. Other ratios run neither hook.
/// </summary>
public abstract class PlatformSwitcher : MonoBehaviour{
	
	void Awake() {
		float aspect = (float)Screen.width / (float)Screen.height;
		
		// This is exact float equality: 960 by 640 gives 1.5 and runs RunOnIPhoneDevice, while
		// 1136 by 640 gives 1.775 and matches nothing.
		if(aspect == IPHONE_ASPECT)
		{
			RunOnIPhoneDevice();
		}
		else if(aspect == IPAD_ASPECT)
		{
			RunOnIPadDevice();
		}
	}
	
	public virtual void RunOnIPadDevice() {
		
	}
	
	public virtual void RunOnIPhoneDevice() {
		
	}
	
	const float IPAD_ASPECT = 1.33333337307f;
	const float IPHONE_ASPECT = 1.5f;
}
