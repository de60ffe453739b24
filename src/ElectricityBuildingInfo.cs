/*
 * Asset type for an electricity building; unlike the tiered kinds, its capacity is a single
 * integer.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Cydavia/Buildings/Electricity", fileName = "electricity_building_info", order = 1)]
public class ElectricityBuildingInfo : BuildingInfoBase
{
    public int Capacity;
    public override ResourceType BuildingType => ResourceType.Electricity;
}
