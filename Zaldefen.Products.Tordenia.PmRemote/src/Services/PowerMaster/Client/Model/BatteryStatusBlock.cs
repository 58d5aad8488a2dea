/*
 * Settable battery status for the device and its load box; the nullable fields allow a value to be
 * left unset.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;

public class BatteryStatusBlock : IBatteryStatusBlock {
    public bool IsCharging { get; set; }
    public bool BatteryFault { get; set; }

    public double? BatteryChargePercent { get; set; }

    public bool? LoadBoxIsCharging { get; set; }
    public double? LoadBoxBatteryChargePercent { get; set; }
}
