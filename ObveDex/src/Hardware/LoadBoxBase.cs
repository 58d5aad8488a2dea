/*
 * Base loadbox whose public methods check the HasFeedback and HasZifSocket flags and then hand
 * work to protected Actual hooks that subclasses override. Feedback reads return null when
 * HasFeedback is false; otherwise the default hooks throw, so a subclass that sets HasFeedback
 * must override them. StartWFG sets the ZIF socket before driving, then marks Status On, or Off
 * with a wrapped exception on failure. StopWFG resets the socket, stops the drive and marks Status
 * Off.
 */
using System;
using ObveDex.Extensions;
using ObveDex.Model;

namespace ObveDex.Hardware
{
    public class LoadboxBase : ILoadBox
    {
        /// <summary>
        /// Expression-bodied, so the message picks up Name as it is when the message is read.
        /// </summary>
        protected string No_Zif_Message => "This Loadbox (" + Name + ") does not have a ZifSocket Associated with it.";
        protected string No_Feedback_Message => "This Loadbox (" + Name + ") does not give any feedback.";

        public virtual string Name { get; set; }
        public virtual bool HasFeedback { get; set; }
        public virtual bool HasZifSocket { get; set; }
        public virtual LoadboxStatus Status { get; set; }

        /// <summary>
        /// These defaults are not used by StartWFG, which takes its own frequency and stabilization
        /// time as arguments.
        /// </summary>
        public double Frequency { get; set; } = 60;
        public double StabilizationTime { get; set; } = 10;


        /// <summary>
        ///    Analeyzes the measured voltages and currents to compute True/FundamentalPower/RMS values for sys and A/B/C
        ///    </summary>
        public LoadboxDriveData GetDriveData()
        {
            if (HasFeedback)
                return ActualGetDriveData();
            return null;
        }

        public ILoadboxError GetErrorData()
        {
            if (HasFeedback)
                return ActualGetErrorData();
            return null;
        }

        public virtual void SetWFG(PhasorArray driveValues, double freq)
        {
        }

        public void StartWFG(PhasorArray driveValues, double freq, double stabilization_time,
        string meterForm = null, string serviceType = null, EnergyMode energyMode = EnergyMode.Wh)
        {
            try
            {
                // The socket is set before the drive starts; a failure here skips ActualStartWFG
                // and still ends in the catch below.
                if (HasZifSocket)
                {
                    SetZifSocket(meterForm, serviceType);
                }

                ActualStartWFG(driveValues, freq, stabilization_time, energyMode);
                Status = LoadboxStatus.On;
            }
            catch (Exception error)
            {
                Status = LoadboxStatus.Off;
                // The original exception is kept as the inner exception, and Status is already Off
                // before the rethrow.
                throw new Exception("Issues StartingWFG: " + error.Message, error);
            }
        }

        public void StopWFG()
        {
            // StopWFG has no catch, so an exception from ResetZifSocket escapes before
            // ActualStopDrive runs and leaves Status unchanged.
            if (HasZifSocket)
            {
                ResetZifSocket();
            }

            ActualStopDrive();
            Status = LoadboxStatus.Off;
        }


        protected virtual ILoadboxError ActualGetErrorData()
        {
            throw new Exception(No_Feedback_Message);
        }

        protected virtual LoadboxDriveData ActualGetDriveData()
        {
            throw new Exception(No_Feedback_Message);
        }

        protected virtual void ActualStartWFG(PhasorArray driveValues, double freq, double stabilization_time,
            EnergyMode energyMode = EnergyMode.Wh)
        {
        }

        protected virtual void ActualStopDrive()
        {
        }

        /// <summary>
        /// Reached only when HasZifSocket is true, so a subclass that sets that flag must override
        /// this and ResetZifSocket, or starting and stopping throw.
        /// </summary>
        protected virtual void SetZifSocket(string meterForm, string serviceType)
        {
            throw new Exception(No_Zif_Message);
        }

        protected virtual void ResetZifSocket()
        {
            throw new Exception(No_Zif_Message);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        ///   This is a method specifically for loadboxes that are 3P based,
        ///   but can support SP. (i.e MTE/Loadbox CBA)
        /// </summary>
        public virtual bool CheckConnectionGood() => true;
    }
}
