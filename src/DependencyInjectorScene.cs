/*
 * Binds UI and tile interfaces to their concrete scene types in DependencyContainer.
 * GameManager.Awake initializes it before it looks up any of those interfaces.
 */
using UnityEngine;

public class DependencyInjectorScene : InitializedBase
{
    protected override void InitializeSelf()
    {
        DependencyContainer.Register(typeof(IUiManager), typeof(UiManager));
        DependencyContainer.Register(typeof(IGenerateWorldPanel), typeof(GenerateWorldPanel));
        // IDisplayLayerPanel is bound to GameButtonsPanel.
        DependencyContainer.Register(typeof(IDisplayLayerPanel), typeof(GameButtonsPanel));
        DependencyContainer.Register(typeof(IResourcesPanel), typeof(ResourcesPanel));
        DependencyContainer.Register(typeof(ITileRoot), typeof(TileRoot));
        DependencyContainer.Register(typeof(IResourceInfoPanel), typeof(ResourceInfoPanel));
        DependencyContainer.Register(typeof(ITileTypeDict), typeof(TileTypeDict));
    }
}
