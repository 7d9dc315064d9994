/*
 * Grants experience to the current player for each kill and raises onAddedFragBonus with the
 * kill's type. Start must cache the player before AddFragBonus is called.
 */
using UnityEngine;
using System;

public class FragsController : MonoBehaviour {

    public event Action<FragType> onAddedFragBonus;
    private PlayerInfo playerInfo;

    private void Start() {
        playerInfo = PlayerInfo.current;
    }

    public static FragsController Find() {
        GameObject fragsController = GameObject.FindWithTag("FragsController");
		return fragsController != null ? fragsController.GetComponent<FragsController>() : null;
    }

    public void AddFragBonus(Target target, FragType type) {

        // The value is rounded up, so health 120 gives ceil(2.4) = 3 points.
        int expPoint = Mathf.CeilToInt(target.armor.health / 50.0f);
        playerInfo.AddExp(expPoint);

        if (onAddedFragBonus != null) 
            onAddedFragBonus(type);

    }

    public enum FragType {
        Unit,
        Structure
    }

}
