/*
 * Turns a finished meter test reading into a stored test record and works out registration.
 * CopyToRecord first calls GetRegistration with the record's energy mode and Kt. It then copies
 * the per-phase RMS voltage and current, power, THD and frequency values, and finally the pulse
 * figures and pass state. GetRegistration picks the system energy total that matches the mode and
 * divides it by Kt to get the expected pulse count.
 */
using System;
using System.Collections.Generic;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

/// <summary>
/// Provides extension methods for converting surface module readings to more convenient DTO
/// </summary>
public static class IRegistrationDataExtenstions
{
    /// <summary>The five energies and the field test modes that GetRegistration knows, as the setup screens list them.</summary>
    public static readonly EnergyMode[] FieldTestModes = { EnergyMode.VARh, EnergyMode.VAh, EnergyMode.Wh, EnergyMode.I2h, EnergyMode.V2h,
        EnergyMode.Active, EnergyMode.Reactive, EnergyMode.Apparent, EnergyMode.Metrology, EnergyMode.Californian, EnergyMode.SampledRms };

    /// <summary>
    /// Registration is computed before anything is copied, so an unsupported energy mode throws and
    /// leaves the record unchanged.
    /// </summary>
    public static void CopyToRecord<T, B>(this IMeterTestData data, B record)
        where T : MeterTest
        where B : MeterTest.Builder<T>
    {
        // The received pulse count is cast to int, so any fractional part is dropped.
        var reg = record.EnergyMode.GetRegistration(data, (int)data.PulsesRecieved, record.Kt);
        record.Voltage.Phase1.Copy(data.RmsValues.V1);
        record.Voltage.Phase2.Copy(data.RmsValues.V2);
        record.Voltage.Phase3.Copy(data.RmsValues.V3);
        record.VSys = data.RmsValues.VSys;
        
        record.Current.Phase1.Copy(data.RmsValues.I1);
        record.Current.Phase2.Copy(data.RmsValues.I2);
        record.Current.Phase3.Copy(data.RmsValues.I3);
        record.ISys = data.RmsValues.ISys;

        record.PowerFactor.Copy(data.PowerFactor);
        record.PfSys = data.PowerFactorSystem;

        record.Watts.Copy(data.W);
        record.WattSys = data.WSystem;

        record.Va.Copy(data.Va);
        record.VaSys = data.VaSystem;

        record.Var.Copy(data.Var);
        record.VarSys = data.VarSystem;

        record.Vthd.Copy(data.Vthd);
        record.Ithd.Copy(data.Ithd);
        record.Frequency.Copy(data.Frequency);

        
        
        // NaN results, for example zero expected pulses with zero received, are stored as 0.
        record.PulsesActual = !double.IsNaN(reg.PulsesRecieved) ? reg.PulsesRecieved : 0;
        record.PulsesExpected = !double.IsNaN(reg.PulsesExpected) ? reg.PulsesExpected : 0;
        record.PercentRegistration = !double.IsNaN(reg.PercentRegistration) ? reg.PercentRegistration : 0;
        // A null pass result counts as passed.
        record.Passed = data.Passed.GetValueOrDefault(true);
        record.TestTime = data.TimeElapsed;
        record.Duration = record.TestTime;
    }
    
    /// <summary>
    /// The same copy for callers that pass a builder without type arguments; T is taken from the
    /// builder's base type.
    /// </summary>
    public static void CopyToRecord<T>(this IMeterTestData data, MeterTest.Builder<T> record)
        where T : MeterTest
        => data.CopyToRecord<T, MeterTest.Builder<T>>(record);

    /// <summary>
    /// Do a 'calc reg'<br/>
    /// Compare the number of pulses expected to be received by the number actually recieved within the test timeframe
    /// </summary>
    public static IMeterRegistration GetRegistration(this EnergyMode mode, IMeterTestData data, int pulsesRecieved, double kt)
    {
        var accumulatedEnergy = mode switch
        {
            EnergyMode.Wh => data.WhSystem,
            EnergyMode.VAh => data.VahSystem,
            EnergyMode.VARh => data.VarhSystem,
            EnergyMode.I2h => data.I2hSystem,
            EnergyMode.V2h => data.V2hSystem,
            // The field screens' test modes: the energy the name gives, else Wh (the setups' default).
            EnergyMode.Active or EnergyMode.Metrology or EnergyMode.Californian or EnergyMode.SampledRms => data.WhSystem,
            EnergyMode.Reactive => data.VarhSystem,
            EnergyMode.Apparent => data.VahSystem,
            _ => throw new ArgumentOutOfRangeException()
        };

        var expected = accumulatedEnergy;
        
        var pulses = expected / kt; 
        // For example, 18 Wh with a Kt of 1.8 expects 10 pulses. Receiving 9 gives an error of
        // -0.1, so PercentError is -10 and PercentRegistration is 90.
        var error = ((pulsesRecieved - pulses) / pulses);
        
        return new MeterRegistration()
        {
          EnergyMode = mode,
          PulsesRecieved = pulsesRecieved,
          PulsesExpected = (accumulatedEnergy / kt),
          PercentError = error * 100,
          PercentRegistration = (1.0 + error) * 100
        };
    }
}
