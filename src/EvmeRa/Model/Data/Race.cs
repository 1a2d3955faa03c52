/*
 * Races, with Unknown as 0, the default of an unset field.
 */
namespace EvmeRa.Model.Data
{
    public enum Race
    {
        Unknown,
        Human,
        Orc,
        Nightelf,
        Undead,
        Daemon,
        Random,
        Selectable,
        Neutral
    }
}
