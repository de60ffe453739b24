/*
 * Asset type for a food-providing building, adding a tiered capacity to the shared building data.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Cydavia/Buildings/Food", fileName = "food_building_info", order = 1)]
public class FoodBuildingInfo : BuildingInfoBase
{
    public GameManager.ResourceTiers Capacity;

    public override ResourceType BuildingType => ResourceType.Food;
}
