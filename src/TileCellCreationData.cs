using UnityEngine;

/// <summary>
/// One cell of a world being generated; the zones pass repaints its TileType before the TileCell is made.
/// </summary>
public class TileCellCreationData
{
    public TileCellCreationData(Vector2Int position, TileType tileType, int randomValue, bool notUntouched)
    {
        Position = position;
        TileType = tileType;
        RandomValue = randomValue;
        NotUntouched = notUntouched;
    }

    public Vector2Int Position { get; }
    public TileType TileType { get; set; }
    /// <summary>A roll of 0..99.</summary>
    public int RandomValue { get; }
    public bool NotUntouched { get; }
}
