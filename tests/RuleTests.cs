/*
 * Calls the game's rules directly, without loading a scene: painting water zones on a grid,
 * round-tripping tile positions through the iso conversions, clamping the camera to a diamond,
 * listing the resource types a building provides, and adding resource sets together. The assembly
 * attribute makes every test in the assembly run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state (Singleton, Input, Random): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules that the jobs rest on, with no scene.</summary>
public class RuleTests
{
    /// <summary>
    /// One zone of radius 3 on a 20 × 20 grid must paint 28 cells, π · 3² ≈ 28.27 rounded, and
    /// radius 0 must paint none.
    /// </summary>
    [Theory]
    [InlineData(3, 28)]
    [InlineData(0, 0)]
    public void A_zone_paints_round_pi_r_squared_cells(int radius, int painted)
    {
        var grid = Enumerable.Range(0, 20).Select(x => Enumerable.Range(0, 20)
            .Select(y => new TileCellCreationData(new Vector2Int(x, y), TileType.Regular, 0, true)).ToArray()).ToArray();
        // Seeding Random makes the zone's placement, and so the painted count, repeatable.
        UnityEngine.Random.InitState(7);

        WorldGenerator.GenerateOrganicZones(grid, 1, radius, TileType.Water);

        Assert.Equal(painted, grid.SelectMany(row => row).Count(cell => cell.TileType == TileType.Water));
    }

    [Fact]
    public void A_tile_position_maps_back_to_that_tile()
    {
        // Every cell of a 12 × 12 grid must come back unchanged after conversion to a world
        // position and back.
        foreach (var x in Enumerable.Range(0, 12))
            foreach (var y in Enumerable.Range(0, 12))
                Assert.Equal(new Vector2Int(x, y), TileMath.ConvertWorldToManualIso(TileMath.ConvertManualIso(new Vector2Int(x, y))));
    }

    [Fact]
    public void ClampToDiamond_keeps_a_point_inside_and_puts_one_outside_on_the_edge()
    {
        // A bare camera uses its field defaults. The asserted numbers imply a diamond centred on
        // (0, 12.5) with half-width 25 and half-height 12.5.
        var camera = new GameObject().AddComponent<RTSCamera>();

        Assert.Equal((3f, 10f), camera.ClampToDiamond(new Vector2(3, 10)));
        // (30, 12.5) lies on the centre line beyond the half-width, so only x is pulled in, to 25.
        Assert.Equal((25f, 12.5f), camera.ClampToDiamond(new Vector2(30, 12.5f)));
        // (-20, 30) gives 20/25 + 17.5/12.5 = 2.2 > 1, so the clamped point must land on the edge,
        // where the sum is 1 to four decimals.
        var (x, y) = camera.ClampToDiamond(new Vector2(-20, 30));
        Assert.Equal(1f, System.Math.Abs(x) / 25f + System.Math.Abs(y - 12.5f) / 12.5f, 4);
    }

    [Fact]
    public void ProvidedResourcesTypes_lists_in_order_and_counts_negative_electricity()
    {
        var farm = ScriptableObject.CreateInstance<FoodBuildingInfo>();
        // Money is left out of the list even though it is 5, electricity is listed although it is
        // negative, and the zero water and air are omitted.
        farm.ProvidedResources = Resources(money: 5, electricity: -5, food: 2, humans: 1);

        Assert.Equal(new[] { ResourceType.Humans, ResourceType.Electricity, ResourceType.Food }, farm.ProvidedResourcesTypes);
    }

    [Fact]
    public void GameResources_add_field_by_field_into_a_new_object()
    {
        var left = Resources(money: 100, electricity: 3, water: 4);

        // Money and electricity add as plain numbers and water as totals. The 2 in Food.Low comes
        // from the right operand alone.
        var sum = left + Resources(money: 50, electricity: -1, water: 1, food: 2);

        Assert.Equal((150, 2, 5, 2, 0), (sum.Money, sum.Electricity, sum.Water.Total, sum.Food.Low, sum.Air.High));
        // The left operand still holds 100, so the sum is a new object.
        Assert.Equal(100, left.Money);
    }

    /// <summary>
    /// Every part, including an empty Air, is filled so that none is null, and food sets both Total
    /// and Low.
    /// </summary>
    private static GameManager.GameResources Resources(int money = 0, int humans = 0, int water = 0, int electricity = 0, int food = 0) => new()
    {
        Money = money,
        Humans = new() { Total = humans },
        Water = new() { Total = water },
        Air = new(),
        Electricity = electricity,
        Food = new() { Total = food, Low = food },
    };
}
