/*
 * Drives an MT707 load box through a ZeraCommHandler and reads its measurements and fault flags
 * back. ActualStartWFG runs the init sequence and sets the measurement mode. It then sends
 * frequency, voltage phasors, current phasors and a phase-enable mask in that order, each checked
 * with SendCommandAndVerify; SetWFG sends the same four after an abort. Both store the requested
 * values in LatestDriveValues, which GetIndexedDriveData later uses to choose the phases averaged
 * into the system power factor. Readback turns an "index;value" reply into a dictionary, maps
 * fixed indexes onto DriveData, and AdaptOldDriveFormat converts that into LoadboxDriveData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Threading;
using Tordenia.Zera.Command;
using ObveDex.Hardware;
using ObveDex.Model;
using Tordenia.Comm;
using Zaldefen.Common.Math;

namespace Tordenia.Zera.Hardware
{
    public class MT707_LoadBox : LoadboxBase
    {
        /// <summary>
        /// Number of reply lines ParseValueDictionary reads from a drive-data reply; lines after
        /// the 69th are ignored, and a shorter reply just yields null reads, which ExtractNumber
        /// turns into index -1 so they are skipped.
        /// </summary>
        public const int FIELD_COUNT = 69;
        #region Properties
        /// <summary>
        /// Built once from the interface given to the constructor; every command in this class goes
        /// through this one handler.
        /// </summary>
        private ZeraCommHandler CommandHandler { get; set; }

        public override bool HasFeedback => true;

        public override bool HasZifSocket => false;

        public override string Name => "MT707";

        /// <summary>
        /// Holds the last requested drive values; GetIndexedDriveData reads their Active flags when
        /// computing SysPf. It starts as a new PhasorArray and is only updated here through Copy.
        /// </summary>
        private PhasorArray LatestDriveValues { get; set; } = new PhasorArray();
        #endregion

        #region Constructor
        /// <summary>
        /// Only the communication interface is taken; nothing is sent to the box until a drive,
        /// stop or read method is called.
        /// </summary>
        public MT707_LoadBox(ICommunicationInterface commInt) : base()
        {
            CommandHandler = new ZeraCommHandler(commInt);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Changes the drive while running: an abort goes out first, then the same frequency,
        /// phasor and enable sequence as ActualStartWFG, without init, measurement mode or the
        /// stabilization wait. The caller's driveValues is changed in place during the call, and
        /// inactive phases are set back to zero magnitude before the frequency command is sent.
        /// </summary>
        public override void SetWFG(PhasorArray driveValues, double freq)
        {
            try
            {
                // The abort is sent with plain SendCommand and its reply is not checked, so an
                // unanswered abort does not stop the rest of the sequence.
                ZeraCommand stopDriveCmd = new ZeraErrorMeasurementAbortCommand();
                CommandHandler.SendCommand(stopDriveCmd);

                // Called before the dummy magnitudes below are written into driveValues.
                LatestDriveValues.Copy(driveValues);
                ZeraCommand freqCmd = new ZeraSetFrequencyCommand(freq);

                //Keeps track of which phases are Active v. Non-Active
                bool v1_active = (driveValues.V1.Magnitude != 0);
                bool v2_active = (driveValues.V2.Magnitude != 0);
                bool v3_active = (driveValues.V3.Magnitude != 0);
                bool i1_active = (driveValues.I1.Magnitude != 0);
                bool i2_active = (driveValues.I2.Magnitude != 0);
                bool i3_active = (driveValues.I3.Magnitude != 0);

                //Sends dummy magnitudes for phases with all 0s
                #region Non-Active Initializer
                if (!v1_active)
                {
                    driveValues.V1 = new Phasor(5, driveValues.V1.Phase);
                }
                if (!v2_active)
                {
                    // Example: V2 given as 0 at 120 degrees is sent in the voltage command as
                    // magnitude 5 at 120 degrees while v2_active stays false; any nonzero
                    // magnitude, negative included, counts as active.
                    driveValues.V2 = new Phasor(5, driveValues.V2.Phase);
                }
                if (!v3_active)
                {
                    driveValues.V3 = new Phasor(5, driveValues.V3.Phase);
                }
                if (!i1_active)
                {
                    driveValues.I1 = new Phasor(1, driveValues.I1.Phase);
                }
                if (!i2_active)
                {
                    driveValues.I2 = new Phasor(1, driveValues.I2.Phase);
                }
                if (!i3_active)
                {
                    driveValues.I3 = new Phasor(1, driveValues.I3.Phase);
                }
                #endregion

                // At this point all six phases hold nonzero magnitudes, real or substituted, and
                // both set-phase commands are built from them.
                ZeraCommand powerVoltageCmd = new ZeraSetPhaseCommand(ZeraSetPhaseCommand.PhaseType.Voltage,
                                                                driveValues.V1.Magnitude,
                                                                driveValues.V1.Phase, 
                                                                driveValues.V2.Magnitude,
                                                                driveValues.V2.Phase, 
                                                                driveValues.V3.Magnitude,
                                                                driveValues.V3.Phase);
                ZeraCommand powerCurrentCmd = new ZeraSetPhaseCommand(ZeraSetPhaseCommand.PhaseType.Current,
                                                                driveValues.I1.Magnitude,
                                                                driveValues.I1.Phase, 
                                                                driveValues.I2.Magnitude,
                                                                driveValues.I2.Phase, 
                                                                driveValues.I3.Magnitude,
                                                                driveValues.I3.Phase);

                //Restores dummy magnitudes to 0
                #region Non-Active Terminator
                if (!v1_active)
                {
                    // Once both commands are built, inactive phases in the caller's array get
                    // magnitude 0 back with their phase unchanged, so the caller's magnitudes
                    // match what it passed in.
                    driveValues.V1 = new Phasor(0, driveValues.V1.Phase);
                }
                if (!v2_active)
                {
                    driveValues.V2 = new Phasor(0, driveValues.V2.Phase);
                }
                if (!v3_active)
                {
                    driveValues.V3 = new Phasor(0, driveValues.V3.Phase);
                }
                if (!i1_active)
                {
                    driveValues.I1 = new Phasor(0, driveValues.I1.Phase);
                }
                if (!i2_active)
                {
                    driveValues.I2 = new Phasor(0, driveValues.I2.Phase);
                }
                if (!i3_active)
                {
                    driveValues.I3 = new Phasor(0, driveValues.I3.Phase);
                }
                #endregion

                // Uses the flags taken before substitution, so phases given with magnitude 0 are
                // sent disabled even though the set-phase commands carried a dummy magnitude for
                // them.
                ZeraCommand phaseEnableCmd = new ZeraPhaseEnableCommand(v1_active,
                                                                        v2_active,
                                                                        v3_active,
                                                                        i1_active,
                                                                        i2_active,
                                                                        i3_active);

                // Sent in the order frequency, voltage, current, enable; the first command that
                // fails verification throws with its command string, and the commands after it are
                // not sent. The verified replies are discarded.
                if (!CommandHandler.SendCommandAndVerify(freqCmd, out ZeraResponse _))
                {
                    throw new Exception("Command failed: " + freqCmd.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(powerVoltageCmd, out ZeraResponse _))
                {
                    throw new Exception("Command failed: " + powerVoltageCmd.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(powerCurrentCmd, out ZeraResponse _))
                {
                    throw new Exception("Command failed: " + powerCurrentCmd.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(phaseEnableCmd, out ZeraResponse _))
                {
                    throw new Exception("Command failed: " + phaseEnableCmd.CommandString);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including those thrown just above, is rethrown as a plain
                // Exception with the same message and the original as inner exception, so callers
                // lose the specific exception type.
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Reads and parses the indexed drive data, then converts it; exceptions from either step
        /// pass straight to the caller.
        /// </summary>
        protected override LoadboxDriveData ActualGetDriveData()
        {
            return AdaptOldDriveFormat(GetIndexedDriveData());
        }
        /// <summary>
        /// Reads the fault flags from fixed character positions in the raw reply: 8 for voltage, 13
        /// and 14 for current. Each position holds one hex digit, read as MT707_WFGProvider reads it.
        /// A shorter reply throws IndexOutOfRangeException, and a non-hex character throws FormatException.
        /// </summary>
        protected override ILoadboxError ActualGetErrorData()
        {
            // Bit positions inside each hex digit: bits 0 to 2 of the voltage digit are phases A
            // to C, bits 0 and 1 of the digit at position 13 are current B and C, and bit 3 of the
            // digit at position 14 is current A.
            int zera_err_VA = 0;
            int zera_err_VB = 1;
            int zera_err_VC = 2;
            int zera_err_IB = 0;
            int zera_err_IC = 1;
            int zera_err_IA = 3;


            ZeraCommand errorCmd = new ZeraGetErrorCommand();
            // The three digits are read by position from the whole raw reply, so any change in
            // where the reply starts shifts every flag.
            string rawResponse = CommandHandler.SendCommand(errorCmd).RawResponse;
            char voltageErrChar = rawResponse[8];
            char currentBcErrChar = rawResponse[13];
            char currentAErrChar = rawResponse[14];
            // Example: a voltage digit 'C' parses to 12, binary 1100, so VA and VB are false and
            // VC is true.
            byte voltageErr = (byte)int.Parse(voltageErrChar.ToString(), System.Globalization.NumberStyles.HexNumber);
            byte currentBcErr = (byte)int.Parse(currentBcErrChar.ToString(), System.Globalization.NumberStyles.HexNumber);
            // Only bit 3 of this digit is used: '8' sets Phase_Error_IA, while '7' leaves it
            // false.
            byte currentAErr = (byte)int.Parse(currentAErrChar.ToString(), System.Globalization.NumberStyles.HexNumber);
            return new ErrorData()
            {
                Phase_Error_VA = ((voltageErr >> zera_err_VA) & 1) == 1,
                Phase_Error_VB = ((voltageErr >> zera_err_VB) & 1) == 1,
                Phase_Error_VC = ((voltageErr >> zera_err_VC) & 1) == 1,
                Phase_Error_IA = ((currentAErr >> zera_err_IA) & 1) == 1,
                Phase_Error_IB = ((currentBcErr >> zera_err_IB) & 1) == 1,
                Phase_Error_IC = ((currentBcErr >> zera_err_IC) & 1) == 1
            };
        }

        /// <summary>
        /// Full start: init sequence, measurement mode, then the same drive sequence as SetWFG,
        /// then a blocking wait. The wait runs only when every step succeeded, since any exception
        /// leaves through the catch first.
        /// </summary>
        protected override void ActualStartWFG(PhasorArray driveValues, double freq, double stabilization_time, EnergyMode energyMode = EnergyMode.NoLoad)
        {
            try
            {
                // Each init command must get some reply, or AttemptSend throws before anything is
                // driven.
                InitMT707();

                ZeraCommand measModeCmd = new ZeraSetMeasurementModeCommand(energyMode);
                // The mode reply is not checked; only the four drive commands below are verified.
                CommandHandler.SendCommand(measModeCmd);

                // Same recording and dummy-magnitude handling as in SetWFG.
                LatestDriveValues.Copy(driveValues);
                ZeraCommand freqCmd = new ZeraSetFrequencyCommand(freq);

                //Keeps track of which phases are Active v. Non-Active
                bool v1_active = (driveValues.V1.Magnitude != 0);
                bool v2_active = (driveValues.V2.Magnitude != 0);
                bool v3_active = (driveValues.V3.Magnitude != 0);
                bool i1_active = (driveValues.I1.Magnitude != 0);
                bool i2_active = (driveValues.I2.Magnitude != 0);
                bool i3_active = (driveValues.I3.Magnitude != 0);
                //Sends dummy magnitudes for phases with all 0s
                #region Non-Active Initializer
                if (!v1_active)
                {
                    driveValues.V1 = new Phasor(5, driveValues.V1.Phase);
                }
                if (!v2_active)
                {
                    driveValues.V2 = new Phasor(5, driveValues.V2.Phase);
                }
                if (!v3_active)
                {
                    driveValues.V3 = new Phasor(5, driveValues.V3.Phase);
                }
                if (!i1_active)
                {
                    driveValues.I1 = new Phasor(1, driveValues.I1.Phase);
                }
                if (!i2_active)
                {
                    driveValues.I2 = new Phasor(1, driveValues.I2.Phase);
                }
                if (!i3_active)
                {
                    driveValues.I3 = new Phasor(1, driveValues.I3.Phase);
                }
                #endregion

                ZeraCommand powerVoltageCmd = new ZeraSetPhaseCommand(ZeraSetPhaseCommand.PhaseType.Voltage,
                                                                driveValues.V1.Magnitude,
                                                                driveValues.V1.Phase, 
                                                                driveValues.V2.Magnitude,
                                                                driveValues.V2.Phase, 
                                                                driveValues.V3.Magnitude,
                                                                driveValues.V3.Phase);
                ZeraCommand powerCurrentCmd = new ZeraSetPhaseCommand(ZeraSetPhaseCommand.PhaseType.Current,
                                                                driveValues.I1.Magnitude,
                                                                driveValues.I1.Phase, 
                                                                driveValues.I2.Magnitude,
                                                                driveValues.I2.Phase, 
                                                                driveValues.I3.Magnitude,
                                                                driveValues.I3.Phase);

                //Restores dummy magnitudes to 0
                #region Non-Active Terminator
                if (!v1_active)
                {
                    driveValues.V1 = new Phasor(0, driveValues.V1.Phase);
                }
                if (!v2_active)
                {
                    driveValues.V2 = new Phasor(0, driveValues.V2.Phase);
                }
                if (!v3_active)
                {
                    driveValues.V3 = new Phasor(0, driveValues.V3.Phase);
                }
                if (!i1_active)
                {
                    driveValues.I1 = new Phasor(0, driveValues.I1.Phase);
                }
                if (!i2_active)
                {
                    driveValues.I2 = new Phasor(0, driveValues.I2.Phase);
                }
                if (!i3_active)
                {
                    driveValues.I3 = new Phasor(0, driveValues.I3.Phase);
                }
                #endregion

                ZeraCommand phaseEnableCmd = new ZeraPhaseEnableCommand(v1_active,
                                                                        v2_active,
                                                                        v3_active,
                                                                        i1_active,
                                                                        i2_active,
                                                                        i3_active);

                // Same order and failure rule as in SetWFG: the first command that fails
                // verification throws and the rest are skipped.
                if (!CommandHandler.SendCommandAndVerify(freqCmd, out ZeraResponse _))
                {
                    throw new Exception("Command failed: " + freqCmd.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(powerVoltageCmd, out ZeraResponse _))
                {
                    throw new Exception("Command failed: " + powerVoltageCmd.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(powerCurrentCmd, out ZeraResponse _))
                {
                    throw new Exception("Command failed: " + powerCurrentCmd.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(phaseEnableCmd, out ZeraResponse _))
                {
                    throw new Exception("Command failed: " + phaseEnableCmd.CommandString);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

            // stabilization_time is in seconds; its absolute value is turned into whole
            // milliseconds, so 2.5 sleeps 2500 ms and -1 sleeps 1000 ms. The calling thread is
            // blocked for the whole wait.
            Thread.Sleep((int)Math.Round(Math.Abs(stabilization_time) * 1000));
        }

        /// <summary>
        /// A non-null response of any content counts as a successful reset.
        /// </summary>
        protected override void ActualStopDrive()
        {
            try
            {
                ZeraCommand stopCmd = new ZeraResetDriveCommand();

                // A reset that gets no response at all is sent once more; a second silence throws.
                // LoadboxBase.StopWFG stops the drive through this method.
                if (CommandHandler.SendCommand(stopCmd) == null && CommandHandler.SendCommand(stopCmd) == null)
                {
                    throw new Exception("Cannot Communicate with Loadbox...");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the seven setup commands in list order through AttemptSend, which accepts any
        /// non-null response; the first one left unanswered throws and the rest are not sent. The
        /// end markers follow from RequestType in ZeraCommand: APF with ACK ends at "APFACK", SRE
        /// with OK at "SOKRE", and S3CM with SC3M at "SOK3CM4".
        /// </summary>
        protected void InitMT707()
        {
            // SOL sets no RequestType, so it takes the default OK and its reply end marker is
            // "SOKOL".
            List<ZeraCommand> cmds = new List<ZeraCommand>()
            {
                new ZeraCommand() { ID = ZeraCommandID.APF, Body = "60000", RequestType = ZeraCommand.ZeraRequestType.ACK},        // Switches to ASCII Protocol
                new ZeraCommand() { ID = ZeraCommandID.ATI, Body = "01", RequestType = ZeraCommand.ZeraRequestType.ACK},          // Sets Timeout to a minute
                new ZeraCommand() { ID = ZeraCommandID.AAM, Body = "MMA", RequestType = ZeraCommand.ZeraRequestType.ACK},         // Sets Method Automatic
                new ZeraCommand() { ID = ZeraCommandID.SRE, Body = "1", RequestType = ZeraCommand.ZeraRequestType.OK},          // 1 - Recommended, 0 = Default
                new ZeraCommand() { ID = ZeraCommandID.SOL, Body = "1111111111111111"},                                           // Verifies all channels are switched to external module
                new ZeraCommand() { ID = ZeraCommandID.SOW, Body = "111111111111111101100.00000.0", RequestType = ZeraCommand.ZeraRequestType.OK},    // Sets all Output Ranges back to Auto
                new ZeraCommand() { ID = ZeraCommandID.S3CM,  Body = "4", RequestType = ZeraCommand.ZeraRequestType.SC3M}          // Sets Sub-Command Mode to Start DSP - Recommended
            };

            // There is no catch here, so an exception from AttemptSend reaches ActualStartWFG,
            // which rewraps it.
            foreach (ZeraCommand cmd in cmds)
            {
                AttemptSend(cmd);
            }
        }

        #region MT707 Extraction
        /// <summary>
        /// Parses one "index;value" line, with whitespace around each field allowed. Null input, a
        /// missing ';', or a non-numeric field gives index -1 and value 0. Example: "3; 1.25" gives
        /// index 3 and 1.25. Doubles are parsed with the invariant culture.
        /// </summary>
        protected double ExtractNumber(string toExtractFrom, out int extractedIndex)
        {
            double retVal = 0;
            if (toExtractFrom == null)
            {
                extractedIndex = -1;
                return retVal;
            }

            // Fields after the second ';' are ignored, so "3;1.25;x" still gives index 3 and value
            // 1.25.
            string[] split = toExtractFrom.Split(';');
            if (split.Length < 2)
            {
                extractedIndex = -1;
                return 0.0;
            }

            // The index must be a whole number: "3.0;1" fails here and gives index -1.
            if (!int.TryParse(split[0].Trim(), out extractedIndex))
            {
                extractedIndex = -1;
                return 0.0;
            }

            // NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
            // separator, so "1.5e3" gives 1500 while "1,500" gives index -1.
            if (!double.TryParse(split[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out retVal))
            {
                extractedIndex = -1;
                return 0.0;
            }

            return retVal;

        }

        /// <summary>
        /// Reads exactly FIELD_COUNT lines and keeps the first value seen for each index; lines
        /// that fail to parse and later duplicates are dropped. Example: lines "0;230.1", "bad",
        /// "0;231" give {0: 230.1}. A null reply makes the StringReader constructor throw
        /// ArgumentNullException.
        /// </summary>
        protected Dictionary<int, double> ParseValueDictionary(string toReadFrom)
        {
            Dictionary<int, double> retVal = new Dictionary<int, double>();

            using (StringReader sr = new StringReader(toReadFrom))
            {
                int forCount = 0;
                while (forCount < MT707_LoadBox.FIELD_COUNT)
                {
                    int index = 0;
                    double value = ExtractNumber(sr.ReadLine(), out index);
                    // Index -1 marks a rejected line, so an index of -1 actually sent by the
                    // device is dropped too.
                    if (index != -1 && !retVal.ContainsKey(index))
                    {
                        retVal.Add(index, value);
                    }
                    forCount++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copies amplitude and phase of each voltage and current phase into Phasors, A to C
        /// mapping onto 1 to 3, so Voltage.B_Phase becomes V2. Per-phase and system power factor,
        /// VA, watts and vars are then carried over.
        /// </summary>
        protected LoadboxDriveData AdaptOldDriveFormat(DriveData toAdapt)
        {
            LoadboxDriveData retVal = new LoadboxDriveData();

            retVal.DriveValues = new PhasorArray()
            {
                V1 = new Phasor(toAdapt.Voltage.A_Phase.Amplitude, toAdapt.Voltage.A_Phase.Phase),
                V2 = new Phasor(toAdapt.Voltage.B_Phase.Amplitude, toAdapt.Voltage.B_Phase.Phase),
                V3 = new Phasor(toAdapt.Voltage.C_Phase.Amplitude, toAdapt.Voltage.C_Phase.Phase),
                I1 = new Phasor(toAdapt.Current.A_Phase.Amplitude, toAdapt.Current.A_Phase.Phase),
                I2 = new Phasor(toAdapt.Current.B_Phase.Amplitude, toAdapt.Current.B_Phase.Phase),
                I3 = new Phasor(toAdapt.Current.C_Phase.Amplitude, toAdapt.Current.C_Phase.Phase),
            };

            toAdapt.Pf.CopyTo(retVal.Pf);
            retVal.SysPf = toAdapt.SysPf;

            toAdapt.Va.CopyTo(retVal.Va);
            retVal.SysVa = toAdapt.SysVa;

            toAdapt.Watts.CopyTo(retVal.Watts);
            retVal.SysWatts = toAdapt.SysWatts;

            toAdapt.Vars.CopyTo(retVal.Vars);
            retVal.SysVars = toAdapt.SysVars;

            return retVal;
        }

        /// <summary>
        /// Sends the drive-data command, requires a verified reply, parses it into an index map and
        /// fills DriveData. Indexes: 0 to 2 voltage amplitudes A to C, 3 to 5 current amplitudes, 6
        /// to 8 voltage phases, 9 to 11 current phases, 12 to 14 per-phase power factor, 15 to 17
        /// watts, 18 to 20 vars, 21 to 23 VA, 24 to 26 system watts, vars and VA, 28 frequency. An
        /// index missing from the reply leaves that DriveData field at its default.
        /// </summary>
        protected DriveData GetIndexedDriveData()
        {
            DriveData retVal = new DriveData();

            ZeraCommand driveCommand = new ZeraGetDriveDataCommand();
            ZeraResponse resp;
            try
            {
                // A failed verification and any exception from the handler both leave through the
                // catch as a rewrapped Exception, so resp is read below only after a verified
                // send.
                if (!CommandHandler.SendCommandAndVerify(driveCommand, out resp))
                {
                    throw new Exception("Error Sending Command: " + driveCommand.CommandString);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

            Dictionary<int, double> parsedValues = ParseValueDictionary(resp.RawResponse);
            double value = 0;

            // Each field is assigned only when its index was parsed, so the reused value variable
            // never puts one index's number into another field.
            if (parsedValues.TryGetValue(0, out value))
            {
                retVal.Voltage.A_Phase.Amplitude = value;
            }
            if (parsedValues.TryGetValue(1, out value))
            {
                retVal.Voltage.B_Phase.Amplitude = value;
            }
            if (parsedValues.TryGetValue(2, out value))
            {
                retVal.Voltage.C_Phase.Amplitude = value;
            }
            if (parsedValues.TryGetValue(3, out value))
            {
                retVal.Current.A_Phase.Amplitude = value;
            }
            if (parsedValues.TryGetValue(4, out value))
            {
                retVal.Current.B_Phase.Amplitude = value;
            }
            if (parsedValues.TryGetValue(5, out value))
            {
                retVal.Current.C_Phase.Amplitude = value;
            }
            if (parsedValues.TryGetValue(6, out value))
            {
                retVal.Voltage.A_Phase.Phase = value;
            }
            if (parsedValues.TryGetValue(7, out value))
            {
                retVal.Voltage.B_Phase.Phase = value;
            }
            if (parsedValues.TryGetValue(8, out value))
            {
                retVal.Voltage.C_Phase.Phase = value;
            }
            if (parsedValues.TryGetValue(9, out value))
            {
                retVal.Current.A_Phase.Phase = value;
            }
            if (parsedValues.TryGetValue(10, out value))
            {
                retVal.Current.B_Phase.Phase = value;
            }
            if (parsedValues.TryGetValue(11, out value))
            {
                retVal.Current.C_Phase.Phase = value;
            }
            if (parsedValues.TryGetValue(12, out value))
            {
                retVal.Pf.A_Phase = value;
            }
            if (parsedValues.TryGetValue(13, out value))
            {
                retVal.Pf.B_Phase = value;
            }
            if (parsedValues.TryGetValue(14, out value))
            {
                retVal.Pf.C_Phase = value;
            }

            // SysPf averages only phases where both current and voltage of the last requested
            // drive were Active. Example: A and B active with Pf 0.9 and 0.8 and C inactive gives
            // 0.85. With no such pair, for example when only voltages were driven, it falls back
            // to the plain mean of all three phases.
            double totalPf = 0;
            int pfCount = 0;
            if (LatestDriveValues != null)
            {
                if (LatestDriveValues.I1.Active)
                {
                    if (LatestDriveValues.V1.Active)
                    {
                        totalPf += retVal.Pf["A"];
                        pfCount++;
                    }
                }

                if (LatestDriveValues.I2.Active)
                {
                    if (LatestDriveValues.V2.Active)
                    {
                        totalPf += retVal.Pf["B"];
                        pfCount++;
                    }
                }

                if (LatestDriveValues.I3.Active)
                {
                    if (LatestDriveValues.V3.Active)
                    {
                        totalPf += retVal.Pf["C"];
                        pfCount++;
                    }
                }
            }
            retVal.SysPf = pfCount > 0 ? totalPf / pfCount : (retVal.Pf["A"] + retVal.Pf["B"] + retVal.Pf["C"]) / 3;

            // Watts, vars and VA each take three consecutive indexes in phase order A, B, C.
            if (parsedValues.TryGetValue(15, out value))
            {
                retVal.Watts.A_Phase = value;
            }
            if (parsedValues.TryGetValue(16, out value))
            {
                retVal.Watts.B_Phase = value;
            }
            if (parsedValues.TryGetValue(17, out value))
            {
                retVal.Watts.C_Phase = value;
            }
            if (parsedValues.TryGetValue(18, out value))
            {
                retVal.Vars.A_Phase = value;
            }
            if (parsedValues.TryGetValue(19, out value))
            {
                retVal.Vars.B_Phase = value;
            }
            if (parsedValues.TryGetValue(20, out value))
            {
                retVal.Vars.C_Phase = value;
            }
            if (parsedValues.TryGetValue(21, out value))
            {
                retVal.Va.A_Phase = value;
            }
            if (parsedValues.TryGetValue(22, out value))
            {
                retVal.Va.B_Phase = value;
            }
            if (parsedValues.TryGetValue(23, out value))
            {
                retVal.Va.C_Phase = value;
            }
            if (parsedValues.TryGetValue(24, out value))
            {
                retVal.SysWatts = value;
            }
            if (parsedValues.TryGetValue(25, out value))
            {
                retVal.SysVars = value;
            }
            if (parsedValues.TryGetValue(26, out value))
            {
                retVal.SysVa = value;
            }

            // Index 27 is not read, and any indexes above 28 kept by ParseValueDictionary are
            // ignored.
            if (parsedValues.TryGetValue(28, out value))
            {
                retVal.Frequency = value;
            }
            return retVal;
        }
        #endregion

        #region Attempt Send Handler
        /// <summary>
        /// Only a null response counts as failure; any reply, even unexpected text, passes.
        /// </summary>
        void AttemptSend(ZeraCommand cmd)
        {
            if (CommandHandler.SendCommand(cmd) == null)
            {
                throw new Exception("Cannot Communicate with Loadbox...");
            }
        }
        /// <summary>
        /// Reports the link as good when GetErrorData returns without throwing; any exception from
        /// it, of any type, gives false and is not rethrown.
        /// </summary>
        public override bool CheckConnectionGood()
        {
            try {
                GetErrorData();
                return true;
            }
            catch { return false; }
        }
        
        #endregion
        #endregion
    }
}
