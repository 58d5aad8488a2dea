/*
 * Settable pairing of a BurdenChannel with a burden value, as returned by the client's burden
 * calls.
 */
namespace ObveDex.Products.LoadBox.Model
{
    public class BurdenState : IBurdenState
    {
        public BurdenChannel Channel { get; set; }
        public double Burden { get; set; }
    }
}
