namespace ObveDex.Model
{
    /// <summary>
    /// Values are explicit and must stay stable.
    /// </summary>
    public enum TransformerTestMode
    {
    /// <summary>Burden Only Test</summary>
    BurdenOnly = 0,
    /// <summary>Burden and Ratio Test</summary>
    BurdenPlusRatio = 1,
    /// <summary>Ratio Only Test</summary>
    RatioOnly = 2
    }
}
