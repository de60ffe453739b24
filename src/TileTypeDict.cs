/*
 * Looks up sprites by tile type from serialized pairs. It builds its dictionary lazily on the
 * first request and picks a random variant on each call.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileTypeDict : MonoBehaviour, ITileTypeDict
{
    public TileTypeSprites[] TileTypeSprites;

    bool _initialized = false;
    Dictionary<TileType, Sprite[]> _dict;

    private void Initialize()
    {
        if (_initialized && _dict != null)
            return;

        _initialized = true;

        _dict = new();
        foreach (var sprites in TileTypeSprites)
        {
            _dict.Add(sprites.TileType, sprites.Sprites);
        }
    }

    public Sprite GetSprite(TileType tileType)
    {
        Initialize();

        if (_dict == null)
        {
            Debug.LogError("_dict == null");
            return null;
        }

        if (_dict.TryGetValue(tileType, out var sprites))
        {
            // With int bounds, Random.Range excludes the max, so any index from 0 to Length-1 can
            // come back; each type needs at least one sprite.
            return sprites[Random.Range(0, sprites.Length)];
        }
        else
        {
            // An unknown type logs an error and returns null, which leaves the caller's renderer
            // without a sprite.
            Debug.LogError($"tileType = {tileType}");
            return null;
        }
    }
}

[System.Serializable]
public class TileTypeSprites
{
    public TileType TileType;
    public Sprite[] Sprites;
}
