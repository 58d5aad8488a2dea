using ObveDex.Model;

namespace ObveDex.Hardware
{
    /// <summary>
    /// Only Off and On are set by the base class. Error is left for implementations.
    /// </summary>
    public enum LoadboxStatus
    {
        Off,
        On,
        Error
    }

    public interface ILoadBox
    {
        string Name { get; set; }
        
        bool HasFeedback { get; set; }
        bool HasZifSocket { get; set; }
        
        double Frequency { get; set; }
        
        double StabilizationTime { get; set; }

        LoadboxStatus Status { get; set; }

        /// <summary>
        ///   If its applicable for a loadbox to return error strings, it should define
        ///   it on its own.  This is here to retain compatibility with how
        ///   TordeniaNet handles alarms from the loadboxex
        /// </summary>
        ILoadboxError GetErrorData();

        /// <summary>
        /// meterForm and serviceType are passed to the ZIF socket setup only when HasZifSocket is
        /// true. On failure Status is set to Off and the call throws.
        /// </summary>
        void StartWFG(PhasorArray driveValues, double freq, double stabilization_time,
            string meterForm = null, string serviceType = null, EnergyMode energyMode = EnergyMode.Wh);

        void SetWFG(PhasorArray driveValues, double freq);

        /// <summary>
        ///    Analeyzes the measured voltages and currents to compute True/FundamentalPower/RMS values for sys and A/B/C
        ///    </summary>
        LoadboxDriveData GetDriveData();

        /// <summary>
        /// Resets the socket first, if there is one, then stops the drive and sets Status to Off.
        /// </summary>
        void StopWFG();

        /// <summary>
        ///   This is a method specifically for loadboxes that are 3P based,
        ///   but can support SP. (i.e MTE/Loadbox CBA)
        /// </summary>
        bool CheckConnectionGood();
    }
}
