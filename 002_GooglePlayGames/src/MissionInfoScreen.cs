/*
 * Passes one mission to its description and equipment panels to fill them.
 */
using UnityEngine;


public class MissionInfoScreen : UIScreenElement
{
    public MissioninfoDescription description;
    public MissionInfoEquipment equipment;

    AssetBundleLoader loader;

    public void Init(MissionInfo mission)
    {
        description.Init(mission);
        equipment.Init(mission);
    }
}
