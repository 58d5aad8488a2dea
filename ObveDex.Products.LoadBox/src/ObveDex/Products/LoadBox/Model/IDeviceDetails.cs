/*
 * Read-only device identity, returned by GetDeviceInfo and taken by the admin client's
 * SetDeviceInfo.
 */
using System;



namespace ObveDex.Products.LoadBox.Model
{
	public interface IDeviceDetails
	{
		string SerialNumber { get; }
		string Model { get; }
		DateTime ManufactureDate { get; }
		Version SoftwareVersion { get; }
		DateTime SoftwareDate { get; }

	}
}
