/*
 * Groups the serialized building assets under each resource kind they provide. A building that
 * provides several kinds appears in several lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingInfosProvider : InitializedBase
{
    [SerializeField] private BuildingInfoBase[] _buildingInfos;
    /// <summary>
    /// Keyed by ResourceType, so enumeration follows the enum's value order. There is no Money key,
    /// which fits because ProvidedResourcesTypes never yields Money.
    /// </summary>
    private SortedDictionary<ResourceType, List<BuildingInfoBase>> _dict;

    protected override void InitializeSelf()
    {
        _dict = new SortedDictionary<ResourceType, List<BuildingInfoBase>>()
        {
            {ResourceType.Humans, new List<BuildingInfoBase>()},
            {ResourceType.Water, new List<BuildingInfoBase>()},
            {ResourceType.Air, new List<BuildingInfoBase>()},
            {ResourceType.Electricity, new List<BuildingInfoBase>()},
            {ResourceType.Food, new List<BuildingInfoBase>()},
        };

        // Every type that ProvidedResourcesTypes can return has a key here, so the indexer finds a
        // list.
        foreach (var info in _buildingInfos)
            foreach (var resourceType in info.ProvidedResourcesTypes)
                _dict[resourceType].Add(info);
    }

    public SortedDictionary<ResourceType, List<BuildingInfoBase>> GetAllBuildingCategories()
    {
        Initialize();
        return _dict;
    }
}
