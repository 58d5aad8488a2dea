/*
 * The energy test mode as the legacy analyzer database stores it in its test tables; the value is
 * the one of ObveDex.Model.EnergyMode that the copy to the EF model casts it to.
 */
namespace ObveDex.Data.Legacy;

public enum EnergyTestMode : byte
{
    KwhKh = ObveDex.Model.EnergyMode.Wh
}
