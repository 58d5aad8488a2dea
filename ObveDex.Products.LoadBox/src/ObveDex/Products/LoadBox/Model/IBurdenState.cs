/*
 * Read-only channel and burden value reported back by the burden get, set and stop calls.
 */
namespace ObveDex.Products.LoadBox.Model
{
	public interface IBurdenState
	{
		BurdenChannel Channel { get; }
		double Burden { get; }

	}
}
