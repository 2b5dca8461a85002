namespace MelteBex.Common.Core.Units
{
    /// <summary>
    /// Marks a unit value: a quantity held in one base unit, such as a length, an area, a volume
    /// or a mass.
    /// </summary>
    public interface IUnit
    {
    }
}
