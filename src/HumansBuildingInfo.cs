/*
 * Asset type for a humans building, with no fields beyond the shared building data.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Cydavia/Buildings/Humans", fileName = "humans_building_info", order = 1)]
public class HumansBuildingInfo : BuildingInfoBase
{
    public override ResourceType BuildingType => ResourceType.Humans;
}
