/*
 * Grid tile component. It stores its grid coordinates, type and creation data, places itself in
 * world space by isometric projection under its layer, and takes a sprite for its type from the
 * tile type dictionary.
 */
using UnityEngine;

public class TileCell : MonoBehaviour
{
    public TileSpriteLayer ParentLayer;
    public int X;
    public int Y;
    private SpriteRenderer _spriteRenderer;
    public bool CanBuildOn { get; private set; }

    public TileType TileType { get; private set; }

    public TileCellCreationData CreationModel { get; private set; }

    private void Initialize(
        Vector2Int pos,
        TileType tileType,
        string name,
        TileSpriteLayer parent)
    {
        X = pos.x;
        Y = pos.y;
        CanBuildOn = false;
        TileType = tileType;

        transform.position = TileMath.ConvertManualIso(pos);
        gameObject.name = name;
        gameObject.transform.SetParent(parent.gameObject.transform);
        ParentLayer = parent;

        // The renderer is added only once, so initializing the same tile again reuses it.
        if (_spriteRenderer == null)
        {
            _spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
        }

        // TileTypeDict picks a random variant for the type, so tiles of the same type can look
        // different.
        _spriteRenderer.sprite = Singleton<ITileTypeDict>.Instance.GetSprite(tileType);
        // Layer order dominates in steps of 100, and tiles lower on screen draw in front. Example:
        // LayerOrder 2 at world y 1.25 gives 200 - 5 = 195.
        _spriteRenderer.sortingOrder = parent.LayerOrder * 100 - (int)(transform.position.y * 4);
    }

    public void Initialize(TileCellCreationData tileCellCreationData, TileSpriteLayer parent)
    {
        CreationModel = tileCellCreationData;
        Initialize(CreationModel.Position, CreationModel.TileType, $"{CreationModel.TileType} {CreationModel.Position}", parent);
    }
}
