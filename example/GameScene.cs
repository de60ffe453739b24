/*
 * Builds the game's scene in code and sets by reflection the serialized fields that Unity's
 * inspector would fill. Load starts a fresh scene, then creates the camera, the scene-wide
 * components, a tile root with one layer per display mode, the building assets and the UI, in that
 * order. Fill builds the UI tree by creating a named child for each empty component field. Get and
 * Set then reach fields by name, so a missing or renamed field throws. Host.Start calls Load
 * before Engine.Awake, so every object exists when Awake runs.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The objects of the game's scene, built in code (engine scenes are not written), with the values
/// that Unity's inspector gives their serialized fields. Each object is named after the field that
/// holds it; art is a blank sprite with a name.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Set by Load to the UI root; Host walks it to print the UI and to find controls.
    /// </summary>
    public static GameObject Canvas { get; private set; }

    /// <summary>Loads a fresh scene and builds its objects.</summary>
    public static void Load()
    {
        // Comes first: it marks the previous scene's objects destroyed, so Singleton searches
        // again, and every object built below joins the new scene.
        Engine.LoadScene();
        var types = System.Enum.GetValues<ResourceType>();
        // One sprite per resource type, named by the lowercased value, for example Money gives
        // "money"; the icons provider and the info panel share it.
        var icons = types.ToDictionary(t => t, t => Sprite(t.ToString().ToLower()));

        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        // With a 1080-pixel screen this gives 10/1080 world units per pixel in ScreenToWorldPoint.
        camera.orthographicSize = 5;
        camera.transform.position = new Vector3(0, 0, -10);
        var rtsCamera = camera.gameObject.AddComponent<RTSCamera>();
        rtsCamera.Camera = camera;
        rtsCamera.moveSpeed = 10;
        rtsCamera.ZoomSpeed = 10;

        new GameObject("EventSystem", typeof(EventSystem));
        new GameObject("DependencyInjectorScene", typeof(DependencyInjectorScene));
        new GameObject("WorldGenerator", typeof(WorldGenerator));
        new GameObject("MyDebugger", typeof(MyDebugger));

        var iconsProvider = new GameObject("UiIconsProvider").AddComponent<UiIconsProvider>();
        // Each field is named after the value, for example Water sets WaterResourceType.
        foreach (var t in types)
            Set(iconsProvider, $"{t}ResourceType", icons[t]);

        new GameObject("TileTypeDict").AddComponent<TileTypeDict>().TileTypeSprites = new[]
        {
            new TileTypeSprites { TileType = TileType.Regular, Sprites = new[] { Sprite("regular_1"), Sprite("regular_2") } },
            new TileTypeSprites { TileType = TileType.Untouched, Sprites = new[] { Sprite("untouched") } },
            new TileTypeSprites { TileType = TileType.Water, Sprites = new[] { Sprite("water") } },
        };

        var tileRoot = new GameObject("_tileRoot").AddComponent<TileRoot>();
        // Select is lazy, so ToArray creates the layers here. There is one child per
        // DisplayLayerMode, with LayerOrder set to its enum index (Water gives 1). Only Natural
        // starts active.
        Set(tileRoot, "_layers", System.Enum.GetValues<DisplayLayerMode>().Select(mode =>
        {
            var layer = Child(tileRoot, mode.ToString(), typeof(TileSpriteLayer)) as TileSpriteLayer;
            layer.DisplayLayerMode = mode;
            layer.LayerOrder = (int)mode;
            layer.gameObject.SetActive(mode == DisplayLayerMode.Natural);
            return layer;
        }).ToArray());
        Set(new GameObject("GameManager").AddComponent<GameManager>(), "_tileRoot", tileRoot);

        Set(new GameObject("BuildingInfosProvider").AddComponent<BuildingInfosProvider>(), "_buildingInfos", Buildings());

        Canvas = new GameObject("Canvas", typeof(RectTransform));
        var uiManager = Canvas.AddComponent<UiManager>();
        // Creates the whole UI tree under the canvas; the lookups below depend on the field names
        // Fill used.
        Fill(uiManager);

        var resourcesPanel = Get(uiManager, "_resourcesPanel");
        // Needs a child field per resource, named with an underscore and the lowercased value, for
        // example _money.
        foreach (var t in types)
            Set(Get(resourcesPanel, "_" + t.ToString().ToLower()), "_resourceType", t);

        Set(Get(uiManager, "_resourceInfoPanel"), "_resourceIconDatas", types
            .Select(t => new ResourceIconData { Sprite = icons[t], ResourceName = t.ToString(), ResourceType = t }).ToArray());

        var buildingInfoPanel = Get(uiManager, "_buildingInfoPanel");
        // Replaces the list with one button, a child named after the field.
        Set(buildingInfoPanel, "_upgradeButtons", new[] { Child(buildingInfoPanel, "_upgradeButtons", typeof(Button)) as Button });

        var selectNewBuildingPanel = Get(uiManager, "_selectNewBuildingPanel");
        ((Image)Get(selectNewBuildingPanel, "_selectedRedFrameImage")).sprite = Sprite("red_frame");
        ((TMPro.TMP_Text)Get(selectNewBuildingPanel, "_priceLabelText")).text = "Цена";
        ((TMPro.TMP_Text)Get(selectNewBuildingPanel, "_providedLabelText")).text = "Даёт";
    }

    /// <summary>
    /// Five assets: the house gets no Capacity, the power plant's takes a plain number, and the
    /// rest take a Tiers pair.
    /// </summary>
    private static BuildingInfoBase[] Buildings()
    {
        var house = Building<HumansBuildingInfo>("Дом", "Жильё для горожан.", "house", Resources(money: 100), Resources(humans: 10));
        var pump = Building<WaterBuildingInfo>("Водокачка", "Качает воду из-под земли.", "water_pump", Resources(money: 150, electricity: 5), Resources(water: 20));
        pump.Capacity = Tiers(100);
        var park = Building<AirBuildingInfo>("Парк", "Очищает воздух.", "park", Resources(money: 50), Resources(air: 15));
        park.Capacity = Tiers(50);
        var plant = Building<ElectricityBuildingInfo>("Электростанция", "Даёт городу ток.", "power_plant", Resources(money: 300, humans: 5), Resources(electricity: 50));
        plant.Capacity = 200;
        var farm = Building<FoodBuildingInfo>("Ферма", "Кормит город и очищает воздух.", "farm", Resources(money: 120, humans: 3), Resources(air: 5, food: 25));
        farm.Capacity = Tiers(80);
        return new BuildingInfoBase[] { house, pump, park, plant, farm };
    }

    /// <summary>A building asset, as Unity's asset menu makes it.</summary>
    private static T Building<T>(string name, string description, string sprite, GameManager.GameResources price, GameManager.GameResources provided) where T : BuildingInfoBase
    {
        var building = ScriptableObject.CreateInstance<T>();
        // The asset name is the sprite key, while Name is the text the game shows.
        building.name = sprite;
        building.Name = name;
        building.Description = description;
        building.Sprite = Sprite(sprite);
        building.PriceAndRequirements = price;
        building.ProvidedResources = provided;
        return building;
    }

    /// <summary>
    /// Money and Electricity stay plain numbers and the rest become tiers, so Resources(money: 150,
    /// electricity: 5) gives Money 150, Electricity 5 and zero tiers elsewhere.
    /// </summary>
    private static GameManager.GameResources Resources(int money = 0, int humans = 0, int water = 0, int air = 0, int electricity = 0, int food = 0) => new()
    {
        Money = money,
        Humans = Tiers(humans),
        Water = Tiers(water),
        Air = Tiers(air),
        Electricity = electricity,
        Food = Tiers(food),
    };

    /// <summary>
    /// Low starts equal to Total, so Tiers(20) gives Total 20, Low 20.
    /// </summary>
    private static GameManager.ResourceTiers Tiers(int total) => new() { Total = total, Low = total };

    private static Sprite Sprite(string name) => new() { name = name };

    /// <summary>
    /// Fills each empty serialized field of a component type with a child named after the field, itself
    /// filled the same way. An IconTextButton field holds a prefab: a Button with an icon and a label.
    /// </summary>
    private static void Fill(Component owner)
    {
        // Only null component fields are filled, so a field set earlier keeps its value and is not
        // recursed into.
        foreach (var field in Fields(owner).Where(f => typeof(Component).IsAssignableFrom(f.FieldType) && f.GetValue(owner) == null))
        {
            var component = Child(owner, field.Name, field.FieldType);
            field.SetValue(owner, component);
            if (component is IconTextButton)
                Set(component, "_button", component.gameObject.AddComponent<Button>());
            Fill(component);
            if (component is IconTextButton)
                Engine.MakePrefab(component.gameObject);
        }
    }

    private static Component Child(Component owner, string name, System.Type type)
    {
        var child = new GameObject(name, typeof(RectTransform));
        child.transform.SetParent(owner.transform);
        return child.AddComponent(type);
    }

    private static FieldInfo[] Fields(object owner) =>
        owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))).ToArray();

    /// <summary>
    /// Single throws when no field has the name; an unset field gives null.
    /// </summary>
    private static Component Get(Component owner, string field) => (Component)Fields(owner).Single(f => f.Name == field).GetValue(owner);

    private static void Set(object owner, string field, object value) => Fields(owner).Single(f => f.Name == field).SetValue(owner, value);
}
