/*
 * The energy test mode codes the legacy analyzer database stores (PhantomLoadTest and
 * MeterTestMaster EnergyTestMode columns). The codes are read straight into ObveDex.Model.EnergyMode,
 * so each has the value of the matching EnergyMode member: KwhKh, energy in kWh against the meter's
 * Kh, is Wh.
 */
namespace ObveDex.Data
{
    public enum EnergyTestMode : byte
    {
        KwhKh = (byte)ObveDex.Model.EnergyMode.Wh
    }
}
