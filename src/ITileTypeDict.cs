/*
 * Contract that looks up the sprite to draw for a TileType.
 */
using UnityEngine;

public interface ITileTypeDict
{
    Sprite GetSprite(TileType tileType);
}
