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
        V2h
    }
}
