/*
 * Base asset for a building definition: its display text and sprite, the resources it provides,
 * and what it costs or requires. It also keeps a cached list of which resource kinds it provides,
 * and each subclass fixes BuildingType.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class BuildingInfoBase : ScriptableObject
{
    public string Name;
    public string Description;

    public Sprite Sprite;

    public abstract ResourceType BuildingType { get; }

    private ResourceType[] _providedResourcesTypes;
    public ResourceType[] ProvidedResourcesTypes
    {
        get
        {
            // The cache is reused only when it is non-empty, so a building that provides nothing
            // rebuilds an empty list on every read.
            if (_providedResourcesTypes != null && _providedResourcesTypes.Any())
                return _providedResourcesTypes;

            List<ResourceType> resources = new List<ResourceType>();
            if (ProvidedResources.Humans.Any())
                resources.Add(ResourceType.Humans);

            if (ProvidedResources.Water.Any())
                resources.Add(ResourceType.Water);

            if (ProvidedResources.Air.Any())
                resources.Add(ResourceType.Air);

            // Electricity is a plain int and counts whenever it is nonzero. The tiered resources
            // count only when some tier is positive. Money is never listed.
            if (ProvidedResources.Electricity != 0)
                resources.Add(ResourceType.Electricity);

            if (ProvidedResources.Food.Any())
                resources.Add(ResourceType.Food);

            _providedResourcesTypes = resources.ToArray();

            return _providedResourcesTypes;
        }
    }

    public GameManager.GameResources ProvidedResources;
    public GameManager.GameResources PriceAndRequirements;
}
