namespace ObveDex.Model
{
    /// <summary>
    /// Implicit values: VARh is 0 and Wh is 2. Inserting a member shifts the values after it.
    /// </summary>
    public enum EnergyMode
    {
        VARh, 
        VAh,
        Wh,
        I2h,
        V2h,
        // Names the MT707 bench code (023) and the PM335V load box (018) use; appended so the values above stay.
        Watt,
        Va,
        Var,
        Unbalanced,
        PhaseNeutral,
        PhasePhaseUnbalanced,
        NoLoad,
        Reserved,
        // Names PmRemote (015) and its data model (016) use.
        Normal,
        Creep,
        FourQuad,
        Auto,
        Active,
        Reactive,
        Apparent,
        PositiveWattHour,
        ReverseWattHour,
        Qhao,
        Forward,
        Metrology,
        Californian,
        SampledRms
    }
}
