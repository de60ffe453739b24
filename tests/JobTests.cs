/*
 * Drives the game as a player would. Host.Start loads a fresh scene and returns the printed
 * screen, and Host.Play runs one command (typing into a field, clicking, a key, the mouse or the
 * scroll wheel) and returns the screen after it. The helpers chain commands, check which top-level
 * panels appear in that text, and read tile names from the Natural layer so that maps can be
 * compared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, each on a freshly loaded scene, played through the host's commands.</summary>
public class JobTests
{
    /// <summary>
    /// Every panel the checks know. AssertPanels requires the ones it is given to be shown and all
    /// the others to be absent.
    /// </summary>
    private static readonly string[] Panels =
        { "_generateWorldPanel", "_resourcesPanel", "_displayLayerPanel", "_resourceInfoPanel", "_buildingInfoPanel", "_selectNewBuildingPanel" };

    /// <summary>
    /// Commands run in order and only the screen after the last one is returned. With no commands
    /// the result is null.
    /// </summary>
    private static string Play(params string[] commands)
    {
        string screen = null;
        foreach (var command in commands)
            screen = Host.Play(command);
        return screen;
    }

    /// <summary>
    /// Fills the five fields of the generate form and clicks the button. The default size of 10
    /// gives the 100 tiles that TileNames and the tile-count checks expect.
    /// </summary>
    private static string Generate(string seed = "42", string size = "10", string money = "500") => Play(
        "type _seedText " + seed, "type _sizeText " + size, "type _waterZonesCountText 2", "type _waterRadiusText 2",
        "type _moneyText " + money, "click _generateWorldButton");

    /// <summary>
    /// A panel counts as shown only when its name stands alone on a line indented by exactly two
    /// spaces. A deeper line with the same name does not match.
    /// </summary>
    private static void AssertPanels(string screen, params string[] shown)
    {
        foreach (var panel in Panels)
            Assert.Equal(shown.Contains(panel), screen.Contains("\n  " + panel + "\n"));
    }

    /// <summary>
    /// Reads the first 100 children of the Natural layer in child order, so two maps compare equal
    /// only if every tile name matches position by position.
    /// </summary>
    private static string[] TileNames() =>
        Enumerable.Range(0, 100).Select(i => Singleton<GameManager>.Instance.GetLayer(DisplayLayerMode.Natural).transform.GetChild(i).gameObject.name).ToArray();

    [Fact]
    public void Start_shows_the_generate_world_panel_alone()
    {
        AssertPanels(Host.Start(), "_generateWorldPanel");
    }

    [Fact]
    public void Generate_builds_the_map_from_the_seed_and_shows_the_world_view()
    {
        Host.Start();
        var screen = Generate();

        AssertPanels(screen, "_resourcesPanel", "_displayLayerPanel");
        Assert.Contains("layer Natural: 100 tiles", screen);
        Assert.Contains("  water white: ", screen);
        Assert.Contains("_money\n      _totalText: 500", screen);
        // The names are copied out before Host.Start, because the restart replaces the scene that
        // the layer belongs to.
        var map = TileNames();
        Host.Start();
        Generate();
        Assert.Equal(map, TileNames());
        Host.Start();
        Generate(seed: "43");
        Assert.NotEqual(map, TileNames());
    }

    /// <summary>
    /// "ten" fails the whole-number check, so the form stays open and the Natural layer gets no
    /// tiles.
    /// </summary>
    [Fact]
    public void Generate_with_a_field_that_is_not_a_whole_number_does_nothing()
    {
        Host.Start();
        var screen = Generate(size: "ten");

        AssertPanels(screen, "_generateWorldPanel");
        Assert.Contains("layer Natural: 0 tiles", screen);
    }

    [Fact]
    public void A_resource_counter_opens_its_details_and_Hide_returns()
    {
        Host.Start();
        Generate();
        var screen = Play("click _water/_clickButton");

        AssertPanels(screen, "_resourcesPanel", "_resourceInfoPanel");
        Assert.Contains("_iconImage (water)\n    _nameText: Вода\n    _totalText: 0 / 0\n    _lowText: 0 / 0\n    _middleText: 0 / 0\n    _highText: 0 / 0", screen);
        AssertPanels(Play("click _hideButton"), "_resourcesPanel", "_displayLayerPanel");
    }

    [Fact]
    public void Key_1_adds_100_money_to_the_bar_and_the_details()
    {
        Host.Start();
        Generate();
        // Alpha1 is pressed while the money details are open. Both the details and the bar must
        // then show 500 + 100 = 600.
        var screen = Play("click _money/_clickButton", "key Alpha1");

        Assert.Contains("_nameText: Деньги\n    _totalText: 600 / 0\n    [_hideButton]", screen);
        Assert.Contains("_money\n      _totalText: 600", screen);
    }

    [Fact]
    public void A_layer_button_shows_that_layer_alone()
    {
        Host.Start();
        Generate();
        // The Happy layer has no tiles yet, but choosing it must still remove the Natural layer
        // from the screen.
        var screen = Play("click HappyButton");

        Assert.Contains("layer Happy: 0 tiles", screen);
        Assert.DoesNotContain("layer Natural", screen);
        Assert.Contains("layer Natural: 100 tiles", Play("click NaturalButton"));
    }

    [Fact]
    public void The_building_picker_shows_a_category_and_selects_a_building()
    {
        Host.Start();
        Generate();
        var screen = Play("click BuildingsButton");
        AssertPanels(screen, "_resourcesPanel", "_selectNewBuildingPanel");
        // "_categoryBuildingsParent" directly followed by "layer" means the building list is empty
        // until a category is chosen.
        Assert.Contains("[Люди]\n        _icon (humans)\n        _text: Люди\n      [Вода]", screen);
        Assert.Contains("_categoryBuildingsParent\nlayer", screen);

        Assert.Contains("_categoryBuildingsParent\n      [Водокачка]\n        _icon (water_pump)\n        _text: Водокачка\nlayer", Play("click Вода"));
        // Choosing the Воздух category lists its buildings. Clicking Ферма selects it and fills
        // its price (120 money, 3 low humans) and what it provides (5 low air, then food).
        screen = Play("click Воздух", "click Ферма");

        Assert.Contains("[Парк]", screen);
        Assert.Contains("_nameText: Ферма\n    _descriptionText: Кормит город и очищает воздух.", screen);
        Assert.Contains("_pricePanel\n      _money\n        _total: 120\n        _iconImage (money)\n      _humans\n        _low: 3\n        _medium: 0\n        _high: 0\n        _iconImage (humans)\n    _providedPanel\n      _air", screen);
        Assert.Contains("_providedPanel\n      _air\n        _low: 5\n        _medium: 0\n        _high: 0\n        _iconImage (air)\n      _food\n", screen);
        Assert.Equal("Ферма", ((BuildingInfoBase)Singleton<GameManager>.Instance.SelectedNewBuildingInfo).Name);

        // Closing the picker must also clear the selected building.
        AssertPanels(Play("click _closeButton"), "_resourcesPanel", "_displayLayerPanel");
        Assert.Null(Singleton<GameManager>.Instance.SelectedNewBuildingInfo);
    }

    [Fact]
    public void A_left_click_paints_a_tile_red_and_a_right_click_white()
    {
        Host.Start();
        Generate();
        // The tile whose name ends in grid position (2, 1) is the one that the click at 1014, 621
        // is expected to land on.
        var tile = TileNames().Single(name => name.EndsWith(" (2, 1)"));

        // Button 0 paints the tile red and button 1 clears it. Opening and hiding the money
        // details must not bring the red back, and a left click at 960, 100 must paint nothing.
        Assert.Contains("  red tile: " + tile + "\n", Play("mouse 1014 621 0"));
        Assert.DoesNotContain("red", Play("mouse 1014 621 1"));
        Assert.DoesNotContain("red", Play("click _money/_clickButton"));
        Assert.DoesNotContain("red", Play("click _hideButton", "mouse 960 100 0"));
    }

    [Fact]
    public void The_camera_pans_inside_the_diamond_and_zooms_between_its_limits()
    {
        Host.Start();
        Generate();
        var camera = Camera.main;

        // Two UpArrow presses must leave the camera at exactly y = 2 with x = 0.
        Play("key UpArrow", "key UpArrow");
        Assert.Equal(new Vector3(0, 2, -10), camera.transform.position);
        // After 20 RightArrow presses, a right-button mouse event and 20 empty commands, the
        // camera must have x < 0 and stay inside the diamond |x|/5 + |y − 2.5|/2.5 ≤ 1, with a
        // small tolerance.
        Play(Enumerable.Repeat("key RightArrow", 20).Append("mouse 0 1079 1").Concat(Enumerable.Repeat("", 20)).ToArray());
        var position = camera.transform.position;
        Assert.True(position.x < 0 && System.Math.Abs(position.x) / 5f + System.Math.Abs(position.y - 2.5f) / 2.5f <= 1.0001f, position.ToString());

        // One scroll step gives size 4. Large scrolls stop at the limits of 1 and 8.
        Assert.Contains("size 4.00", Play("scroll 1"));
        Assert.Contains("size 1.00", Play("scroll 100"));
        Assert.Contains("size 8.00", Play("scroll -100"));
    }

    /// <summary>
    /// No world is generated here. The first building of the Humans category is handed straight to
    /// DisplayBuilding, and Host.Print reads the screen without running a command.
    /// </summary>
    [Fact]
    public void DisplayBuilding_shows_the_building_info_panel()
    {
        Host.Start();
        var house = Singleton<BuildingInfosProvider>.Instance.GetAllBuildingCategories()[ResourceType.Humans][0];

        Singleton<UiManager>.Instance.DisplayBuilding(house);

        var screen = Host.Print();
        AssertPanels(screen, "_resourcesPanel", "_buildingInfoPanel");
        Assert.Contains("_image (house)\n    _nameText: Дом\n    _descriptionText: Жильё для горожан.", screen);
    }
}
