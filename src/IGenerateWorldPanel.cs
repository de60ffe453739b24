/// <summary>
/// Declares no members; it serves only as a type to implement or look up.
/// </summary>
public interface IGenerateWorldPanel
{
}
