/*
 * Central scene controller. Awake initializes the dependency bindings, UI, tiles and building
 * catalog, then opens world generation. CreateWorldWithModel builds the grid, sets up the camera
 * and starting money, and pushes resources to the UI. Each frame, a mouse click that is not over
 * UI picks a grid cell and tints it. The class holds current and consumable resource totals,
 * raises OnCurrentResourcesChanged when they change, and tracks the building chosen for placement.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class GameManager : MonoBehaviour
{
    [Serializable]
    public class GameResources
    {
        public int Money;
        public ResourceTiers Humans;
        public ResourceTiers Water;
        public ResourceTiers Air;
        public int Electricity;
        public ResourceTiers Food;

        /// <summary>
        /// Adds field by field into a new object, so neither operand is changed. Every tiered field
        /// on both sides must be non-null, or the nested + throws.
        /// </summary>
        public static GameResources operator +(GameResources left, GameResources right) =>
            new()
            {
                Money = left.Money + right.Money,
                Humans = left.Humans + right.Humans,
                Air = left.Air + right.Air,
                Electricity = left.Electricity + right.Electricity,
                Food = left.Food + right.Food,
                Water = left.Water + right.Water,
            };
    }

    [Serializable]
    public class ResourceTiers
    {
        public int Total;
        public int Low;
        public int Medium;
        public int High;

        /// <summary>
        /// Sums each tier separately. For example, {Total 5, Low 2} + {Total 3, High 1} gives
        /// {Total 8, Low 2, Medium 0, High 1}.
        /// </summary>
        public static ResourceTiers operator +(ResourceTiers left, ResourceTiers right) =>
            new()
            {
                Total = left.Total + right.Total,
                Low = left.Low + right.Low,
                Medium = left.Medium + right.Medium,
                High = left.High + right.High,
            };

        /// <summary>
        /// True when any tier is positive; tiers that are only zero or negative count as empty.
        /// </summary>
        public bool Any() => Total > 0 || Low > 0 || Medium > 0 || High > 0;
    }

    [SerializeField] private TileRoot _tileRoot;

    /// <summary>
    /// The tiered fields are created up front because the + operators and Any read them without
    /// null checks.
    /// </summary>
    private GameResources CurrentResources = new()
    {
        Air = new ResourceTiers(),
        Food = new ResourceTiers(),
        Water = new ResourceTiers(),
        Humans = new ResourceTiers()
    };

    private GameResources ConsumableResources = new()
    {
        Air = new ResourceTiers(),
        Food = new ResourceTiers(),
        Water = new ResourceTiers(),
        Humans = new ResourceTiers()
    };


    /// <summary>
    /// Raised with (current, consumable) after world creation and after each AddResources call.
    /// </summary>
    public event Action<GameResources, GameResources> OnCurrentResourcesChanged;

    private TileCell[][] Cells;
    public object SelectedNewBuildingInfo { get; private set; }

    /// <summary>
    /// The UI handler is subscribed before the first Invoke so that it receives the starting money
    /// right away.
    /// </summary>
    public void CreateWorldWithModel(WorldCreationModel world, int money)
    {
        Cells = Singleton<WorldGenerator>.Instance.GenerateWorld(world);
        Singleton<RTSCamera>.Instance.Initialize(world);
        CurrentResources.Money = money;
        OnCurrentResourcesChanged += Singleton<UiManager>.Instance.OnDisplayResources;

        OnCurrentResourcesChanged?.Invoke(CurrentResources, ConsumableResources);

        Singleton<IUiManager>.Instance.DisplayWorldView();
    }

    private void Awake()
    {
        // The injector runs before the Singleton interface lookups that follow.
        FindFirstObjectByType<DependencyInjectorScene>().Initialize();
        Singleton<IUiManager>.Instance.Initialize();
        Singleton<ITileRoot>.Instance.Initialize();

        Singleton<BuildingInfosProvider>.Instance.Initialize();
        Singleton<IUiManager>.Instance.DisplayGenerateWorld();
    }

    private void Update()
    {
        // Clicks over UI elements are ignored, so a panel button press does not also select the
        // tile beneath it.
        if (EventSystem.current.IsPointerOverGameObject())
            return;

        SelectCellUpdate();
    }


    private TileCell SelectCellUpdate()
    {
        // Before CreateWorldWithModel there is no grid, so there is nothing to select.
        if (Cells == null || !Cells.Any())
            return null;

        // Filter input by some button - placeholder for some other action
        bool leftClick = Input.GetMouseButtonDown(0);
        bool rightClick = Input.GetMouseButtonDown(1);

        if (!leftClick && !rightClick)
            return null;

        // Example: the world point (0,0) gives u = v = -0.5, which floors to -1, plus 1, so cell
        // [0][0]. The bounds check below tests y only against Cells[0].Length.
        Vector2Int overHere = TileMath.ConvertWorldToManualIso(Camera.main.ScreenToWorldPoint(Input.mousePosition));

        // Simple grid checks by index derived from mouse position
        // This solves problem with slanted raycasting that bleeds outside diamond shape
        if (overHere.x < 0 || overHere.x >= Cells.Length || overHere.y < 0 || overHere.y >= Cells[0].Length)
            return null;

        TileCell selected = Cells[overHere.x][overHere.y];
        // Mouse button 0 (left) paints the tile red and button 1 (right) resets it to white.
        selected.GetComponent<SpriteRenderer>().color = leftClick ? Color.red : Color.white;

        return selected;
    }

    /// <summary>
    /// Passes both totals so the UI can show current amounts next to consumable ones.
    /// </summary>
    public void DisplayResources(ResourceType resourceType)
    {
        Singleton<IUiManager>.Instance.DisplaySelectedResourceInfo(resourceType, CurrentResources, ConsumableResources);
    }

    public void DemolishBuilding(BuildingInfoBase building)
    {
    }

    public void DisplayLayer(DisplayLayerMode layer)
    {
        // Precalculation runs before the tile root switches the visible layer.
        PrecalculateLayer(layer);

        _tileRoot.DisplayLayer(layer);
    }

    private void PrecalculateLayer(DisplayLayerMode layer)
    {
        Debug.Log("PrecalculateLayer");
    }

    public TileSpriteLayer GetLayer(DisplayLayerMode layer)
    {
        return _tileRoot.GetLayer(layer);
    }

    public void AddResources(GameResources gameResources)
    {
        // + builds a new GameResources, so CurrentResources is replaced rather than changed in
        // place, and listeners receive the new object.
        CurrentResources += gameResources;
        OnCurrentResourcesChanged?.Invoke(CurrentResources, ConsumableResources);
    }

    internal void DisplayBuildingsPanel()
    {
        Singleton<UiManager>.Instance.DisplayBuildingsPanel();
    }

    public void CloseSelectNewBuildingPanel()
    {
        // Clears the placement choice before returning to the world view.
        SelectedNewBuildingInfo = null;
        Singleton<UiManager>.Instance.DisplayWorldView();
    }

    internal void SelectNewBuildingToBuild(BuildingInfoBase currentSelectedBuildingInfo)
    {
        SelectedNewBuildingInfo = currentSelectedBuildingInfo;
    }
}
