/// <summary>
/// The six resources; GameScene makes one icon and one panel entry per value.
/// </summary>
public enum ResourceType
{
    Money,
    Humans,
    Water,
    Air,
    Electricity,
    Food,
}
