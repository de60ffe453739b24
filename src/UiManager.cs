/*
 * Owns the game's UI panels and switches between screens. InitializeSelf initializes each panel
 * and maps every UiPanelState to the panel objects that state shows. DisplayUiPanelState
 * deactivates all panels, then activates the set for the chosen state. The public Display methods
 * switch state first and then fill the panel that just became visible. OnDisplayResources sends
 * fresh resource values to both the summary bar and the detail panel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UiManager : InitializedBase, IUiManager
{
    [SerializeField] private ResourceInfoPanel _resourceInfoPanel;
    [SerializeField] private GenerateWorldPanel _generateWorldPanel;
    [SerializeField] private GameButtonsPanel _displayLayerPanel;
    [SerializeField] private ResourcesPanel _resourcesPanel;
    [SerializeField] private BuildingInfoPanel _buildingInfoPanel;
    [SerializeField] private SelectNewBuildingPanel _selectNewBuildingPanel;

    private Dictionary<UiPanelState, GameObject[]> _panelsDict;
    private List<GameObject> _allPanels = new List<GameObject>();

    protected override void InitializeSelf()
    {
        // Order matters here: ResourceInfoPanel is initialized before ResourcesPanel, whose
        // counters read icons through the info panel's lookup during their own setup.
        _generateWorldPanel.Initialize();
        _displayLayerPanel.Initialize();
        _resourceInfoPanel.Initialize();
        _resourcesPanel.Initialize();
        _buildingInfoPanel.Initialize();
        _selectNewBuildingPanel.Initialize();

        _panelsDict = new()
        {
            { UiPanelState.GenerateWorld, new []{_generateWorldPanel.gameObject} },
            { UiPanelState.WorldView, new[]{_resourcesPanel.gameObject, _displayLayerPanel.gameObject} },
            { UiPanelState.SelectedResourceInfo, new[]{_resourcesPanel.gameObject, _resourceInfoPanel.gameObject} },
            { UiPanelState.SelectedBuilding, new[]{_resourcesPanel.gameObject, _buildingInfoPanel.gameObject} },
            { UiPanelState.NewBuilding, new[]{_resourcesPanel.gameObject, _selectNewBuildingPanel.gameObject} },
        };

        // The flattened list has repeats, since the resources panel belongs to four states, and
        // deactivating it more than once is harmless.
        _allPanels = _panelsDict.Values.SelectMany(x => x).ToList();
    }

    private void DisplayUiPanelState(UiPanelState state)
    {
        // Everything is switched off first so panels from the previous state do not stay visible.
        // For WorldView, only the resources panel and the layer buttons panel end up active.
        _allPanels.ForEach(x => x.SetActive(false));
        // A state missing from _panelsDict makes this indexer throw.
        foreach (var item in _panelsDict[state])
        {
            item.SetActive(true);
        }
    }

    public void OnDisplayResources(GameManager.GameResources currentResources, GameManager.GameResources consumableResources)
    {
        // Both panels are updated even when hidden, so the detail panel always redraws its last
        // selected resource type.
        _resourcesPanel.OnDisplayResources(currentResources);
        _resourceInfoPanel.OnDisplayResources(currentResources, consumableResources);
    }

    #region Actions

    public void DisplaySelectedResourceInfo(ResourceType resourceType, GameManager.GameResources currentResources, GameManager.GameResources consumableResources)
    {
        // The state switch comes first, so the info panel is already active when it gets filled.
        DisplayUiPanelState(UiPanelState.SelectedResourceInfo);
        _resourceInfoPanel.DisplayResources(resourceType, currentResources, consumableResources);
    }

    public void DisplayGenerateWorld()
    {
        DisplayUiPanelState(UiPanelState.GenerateWorld);

    }

    public void DisplayWorldView()
    {
        DisplayUiPanelState(UiPanelState.WorldView);
    }

    public void DisplayBuilding(BuildingInfoBase buildingInfo)
    {
        DisplayUiPanelState(UiPanelState.SelectedBuilding);
        _buildingInfoPanel.DisplayBuildingInfo(buildingInfo);

    }

    public void DisplayBuildingsPanel()
    {
        DisplayUiPanelState(UiPanelState.NewBuilding);
    }

    #endregion
}
