/*
 * Mutable device identity and software record, read and written through the client's device-info
 * calls; its reference properties start null.
 */
using System;


namespace ObveDex.Products.LoadBox.Model
{
	public class DeviceDetails : IDeviceDetails
	{
		public string SerialNumber { get; set; }
		public string Model { get; set; }
		public DateTime ManufactureDate { get; set; }
		public Version SoftwareVersion { get; set; }
		public DateTime SoftwareDate { get; set; }
	}
}
