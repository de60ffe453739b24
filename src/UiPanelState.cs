/// <summary>
/// The states of the UI, one for each panel view it can show.
/// </summary>
public enum UiPanelState
{
    GenerateWorld,
    WorldView,
    SelectedResourceInfo,
    SelectedBuilding,
    NewBuilding,
}
