/// <summary>
/// Contract with a single setup call, Initialize, for the tile root.
/// </summary>
public interface ITileRoot
{
    void Initialize();
}
