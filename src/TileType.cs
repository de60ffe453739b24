/// <summary>
/// Kinds of tile; TileTypeDict gives Regular two sprites and the others one each.
/// </summary>
public enum TileType
{
    Regular,
    Untouched,
    Water,
}
