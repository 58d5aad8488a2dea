/*
 * Read-only battery snapshot of charge, voltage, current and time estimates, returned with system
 * status by the client's battery calls.
 */
using System;



namespace ObveDex.Products.LoadBox.Model
{
	public interface IBatteryStatus
	{
		double ChargePercent { get; }

		double ErrorMargin { get; }

		double Temperature { get; }
		double Voltage { get; }
		double Current { get; }
		double CurrentAverage { get; }
		TimeSpan TimeToEmpty { get; }
		TimeSpan AverageTimeToEmpty { get; }
		TimeSpan AverageTimeToFull { get; }

		double RemainingCharge { get; }
		double TotalCapacity { get; }

	}
}
