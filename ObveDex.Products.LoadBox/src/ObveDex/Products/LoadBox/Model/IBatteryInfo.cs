/*
 * Read-only battery identity and design ratings, the first tuple item from GetBatteryInfo.
 */
using System;



namespace ObveDex.Products.LoadBox.Model
{
	public interface IBatteryInfo
	{
		string MfgName { get; }
		DateTime MfgDate { get; }
		string Model { get; }
		string Type { get; }
		string Serial { get; }
		double DesignVoltage { get; }
		double DesignCapacity { get; }

	}
}
