/*
 * Owns the tile layers and shows one of them at a time, chosen by display mode.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class TileRoot : InitializedBase, ITileRoot
{
    [SerializeField] private TileSpriteLayer[] _layers;
    private Dictionary<DisplayLayerMode, TileSpriteLayer> _dict;

    public void DisplayLayer(DisplayLayerMode displayLayerMode)
    {
        // Every layer is hidden first, so only the requested one stays active.
        foreach (var layer in _layers)
            layer.gameObject.SetActive(false);

        _dict[displayLayerMode].gameObject.SetActive(true);
    }

    public TileSpriteLayer GetLayer(DisplayLayerMode layer) => _dict[layer];

    protected override void InitializeSelf()
    {
        // ToDictionary throws if two layers share a DisplayLayerMode. DisplayLayer and GetLayer
        // throw for a mode that has no layer.
        _dict = _layers.ToDictionary(x => x.DisplayLayerMode, x => x);
    }
}
