/*
 * Asset type for an air-providing building, adding a tiered capacity to the shared building data.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Cydavia/Buildings/Air", fileName = "air_building_info", order = 1)]
public class AirBuildingInfo : BuildingInfoBase
{
    public GameManager.ResourceTiers Capacity;

    public override ResourceType BuildingType => ResourceType.Air;
}
