/*
 * Inspector-held sprites for the six resource types. GetBuildingTypeIcon returns them for category
 * buttons and resource widgets.
 */
using UnityEngine;

public class UiIconsProvider : MonoBehaviour
{
    [Header("ResourceType Icons")]
    public Sprite MoneyResourceType;
    public Sprite HumansResourceType;
    public Sprite WaterResourceType;
    public Sprite AirResourceType;
    public Sprite ElectricityResourceType;
    public Sprite FoodResourceType;

    internal Sprite GetBuildingTypeIcon(ResourceType buildingType)
    {
        switch (buildingType)
        {
            case ResourceType.Money:
                return MoneyResourceType;
            case ResourceType.Humans:
                return HumansResourceType;
            case ResourceType.Water:
                return WaterResourceType;
            case ResourceType.Air:
                return AirResourceType;
            case ResourceType.Electricity:
                return ElectricityResourceType;
            case ResourceType.Food:
                return FoodResourceType;
            // Any other value is logged and returns null, so an Image given this result shows no
            // sprite.
            default:
                Debug.LogError(buildingType);
                return null;
        }
    }
}
