/// <summary>
/// Contract for the UI manager: set up once, then switch between generate-world, world and
/// resource-info views.
/// </summary>
public interface IUiManager
{
    void Initialize();
    void DisplayGenerateWorld();
    void DisplayWorldView();
    void DisplaySelectedResourceInfo(ResourceType resourceType, GameManager.GameResources currentResources, GameManager.GameResources consumableResources);
}
