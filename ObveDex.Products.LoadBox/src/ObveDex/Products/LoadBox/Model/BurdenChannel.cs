/*
 * Burden channel choice; OFF has value zero, so it is the default of any unset field of this type.
 */
namespace ObveDex.Products.LoadBox.Model
{
    public enum BurdenChannel
    {
        OFF,
        IA,
        IB,
        IC,
    }
}
