/*
 * The parameters for one world generation: the random seed, the grid side length in tiles, and
 * radius and count settings for water and air zones. Seed and Tilesize are writable fields, while
 * the zone settings are read-only properties set by the constructor.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WorldCreationModel
{
    public int Seed;
    public int Tilesize;

    public WorldCreationModel(int seed, int tilesize, int waterRadius, int waterZonesCount, int airRadius, int airZonesCount)
    {
        Seed = seed;
        Tilesize = tilesize;

        WaterRadius = waterRadius;
        WaterZonesCount = waterZonesCount;

        AirRadius = airRadius;
        AirZonesCount = airZonesCount;
    }

    public int WaterRadius { get; }
    public int WaterZonesCount { get; }

    public int AirRadius { get; }
    public int AirZonesCount { get; }
}
