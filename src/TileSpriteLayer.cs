/*
 * Tags a tile container with its display mode and a draw order that TileCell multiplies by 100.
 */
using UnityEngine;

public class TileSpriteLayer : MonoBehaviour
{
    public DisplayLayerMode DisplayLayerMode;
    public int LayerOrder;
}
