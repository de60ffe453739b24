/*
 * Builds a square tile world from a WorldCreationModel. GenerateWorld seeds Unity's Random and
 * fills a size-by-size grid of TileCellCreationData with random base tiles. It then carves water
 * zones with GenerateOrganicZones and creates a TileCell GameObject for each cell, initialized
 * with the Natural layer sprite. All of the grid data is drawn from the seeded generator before
 * any other call, so the same seed and size give the same tile data.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WorldGenerator : MonoBehaviour
{
    public TileCell[][] GenerateWorld(WorldCreationModel worldCreationModel)
    {
        // Seeding first makes every later Random call, and so the whole grid, repeat for the same
        // seed.
        Random.InitState(worldCreationModel.Seed);

        var size = worldCreationModel.Tilesize;

        TileCellCreationData[][] cellDatas = new TileCellCreationData[size][];

        for (int i = 0; i < size; i++)
        {
            cellDatas[i] = new TileCellCreationData[size];
        }

        for (int i = 0; i < worldCreationModel.Tilesize; i++)
        {
            for (int j = 0; j < worldCreationModel.Tilesize; j++)
            {
                // Random.value lies in [0,1], so about three cells in four become Regular and the
                // rest Untouched, and that flag is passed along too. The int overload of
                // Random.Range excludes its upper bound, giving 0 to 99.
                var notUntouched = Random.value > 0.25f;
                cellDatas[i][j] = new TileCellCreationData(
                    new Vector2Int(i, j),
                    notUntouched ? TileType.Regular : TileType.Untouched,
                    Random.Range(0, 100),
                    notUntouched);
            }
        }

        // Water overwrites the base tile types after they are drawn, so a zone can cover both
        // Regular and Untouched cells.
        GenerateOrganicZones(cellDatas, worldCreationModel.WaterZonesCount, worldCreationModel.WaterRadius, TileType.Water);

        var layerSprite = Singleton<GameManager>.Instance.GetLayer(DisplayLayerMode.Natural);

        var result = new TileCell[worldCreationModel.Tilesize][];

        for (int i = 0; i < worldCreationModel.Tilesize; i++)
        {
            result[i] = new TileCell[worldCreationModel.Tilesize];
        }

        for (int i = 0; i < worldCreationModel.Tilesize; i++)
        {
            for (int j = 0; j < worldCreationModel.Tilesize; j++)
            {
                // Each cell gets its own new GameObject carrying a TileCell.
                var tileCell = new GameObject().AddComponent<TileCell>();
                result[i][j] = tileCell;
                tileCell.Initialize(cellDatas[i][j], layerSprite);
            }
        }

        return result;
    }

    /// <summary>
    /// Grows numZones random blob-shaped zones and sets their cells' TileType to newTile. Each zone
    /// starts at a random cell and repeatedly paints a randomly chosen frontier cell, adding its
    /// unvisited in-bounds neighbours to the frontier. A zone stops once it has painted about pi
    /// times radius squared cells or its frontier is empty.
    /// </summary>
    public static void GenerateOrganicZones(TileCellCreationData[][] grid, int numZones, int radius, TileType newTile)
    {
        int width = grid.Length;
        // Height is also taken from the outer array, which matches the square grids GenerateWorld
        // builds.
        int height = grid.Length;

        // This is the target cell count per zone. Radius 3 gives round(28.27) = 28, and radius 0
        // gives 0, so that zone paints nothing.
        int zoneSize = Mathf.RoundToInt(Mathf.PI * radius * radius);

        Vector2Int[] dirs = new Vector2Int[]
        {
            Vector2Int.left,
            Vector2Int.right,
            Vector2Int.down,
            Vector2Int.up
        };

        for (int zone = 0; zone < numZones; zone++)
        {
            // выбираем случайный центр
            int startX = Random.Range(0, width);
            int startY = Random.Range(0, height);

            // visited is kept per zone, so a later zone can repaint an earlier zone's cells and
            // still count them toward its own size.
            HashSet<Vector2Int> visited = new HashSet<Vector2Int>();
            List<Vector2Int> frontier = new List<Vector2Int>();
            frontier.Add(new Vector2Int(startX, startY));

            // A zone stops early when its frontier empties; for example, a 4x4 grid with radius 3
            // can paint at most 16 of the 28 target cells.
            while (visited.Count < zoneSize && frontier.Count > 0)
            {
                // берём случайную клетку из фронтира
                int idx = Random.Range(0, frontier.Count);
                Vector2Int cell = frontier[idx];
                frontier.RemoveAt(idx);

                if (cell.x < 0 || cell.x >= width || cell.y < 0 || cell.y >= height)
                    continue;

                grid[cell.x][cell.y].TileType = newTile;
                visited.Add(cell);

                // добавляем соседей
                foreach (var d in dirs)
                {
                    Vector2Int neighbor = cell + d;
                    // Skipping cells that are already visited or queued keeps each cell in the
                    // frontier at most once. Contains on the list is a linear scan.
                    if (neighbor.x >= 0 && neighbor.x < width &&
                        neighbor.y >= 0 && neighbor.y < height &&
                        !visited.Contains(neighbor) &&
                        !frontier.Contains(neighbor))
                    {
                        frontier.Add(neighbor);
                    }
                }
            }
        }
    }
}
