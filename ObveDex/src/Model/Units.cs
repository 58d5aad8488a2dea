using System;

namespace ObveDex.Model
{
    public static class Units
    {
        /// <summary>
        ///  Enum to hold what system the meterd wire diameter units are in.
        /// </summary>
        public enum WireDiameter
        {
            AWG,
            MM2
        }
        
        /// <summary>
        ///  Enum to hold what system the meterd wire length units are in.
        /// </summary>
        public enum WireLength
        {
            Feet,
            Meters
        }
    }
    
    
}
