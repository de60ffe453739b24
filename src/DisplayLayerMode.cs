/// <summary>
/// Each value gets its own tile layer, ordered by its numeric value.
/// </summary>
public enum DisplayLayerMode
{
    Natural,
    Water,
    Air,
    Electricity,
    Food,
    Crime,
    Happy,
    Healthy,
}
