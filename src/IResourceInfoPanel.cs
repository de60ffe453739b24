/// <summary>
/// Gives the icon, name and type data shown for one resource type.
/// </summary>
public interface IResourceInfoPanel
{
    ResourceIconData GetResourceIconData(ResourceType resourceType);
}
