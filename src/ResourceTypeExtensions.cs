/*
 * Gives each ResourceType the Russian name that the game shows. A value with no case of its own
 * falls back to its enum name, so a value added later still prints.
 */
namespace Assets.scripts.helpers
{
    public static class ResourceTypeExtensions
    {
        /// <summary>
        /// The resource's name as the game shows it.
        /// </summary>
        public static string ToRuString(this ResourceType resourceType) => resourceType switch
        {
            ResourceType.Money => "Деньги",
            ResourceType.Humans => "Люди",
            ResourceType.Water => "Вода",
            ResourceType.Air => "Воздух",
            ResourceType.Electricity => "Электричество",
            ResourceType.Food => "Еда",
            _ => resourceType.ToString(),
        };
    }
}
