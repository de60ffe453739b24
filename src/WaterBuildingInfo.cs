/*
 * Asset type for a water-providing building, adding a tiered capacity to the shared building data.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Cydavia/Buildings/Water", fileName = "water_building_info", order = 1)]
public class WaterBuildingInfo : BuildingInfoBase
{
    public GameManager.ResourceTiers Capacity;

    public override ResourceType BuildingType => ResourceType.Water;
}
