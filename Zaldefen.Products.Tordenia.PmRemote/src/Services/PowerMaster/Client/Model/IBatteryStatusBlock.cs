/*
 * Read-only battery status of the analyzer and its load box; the nullable values are unset when
 * the device does not report them.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;

public interface IBatteryStatusBlock
{
    bool IsCharging { get; }
    bool BatteryFault { get; }
    double? BatteryChargePercent { get; }
    bool? LoadBoxIsCharging { get; }
    double? LoadBoxBatteryChargePercent { get; }
}
