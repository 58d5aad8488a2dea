/*
 * Drives the MT707 waveform generator over a ZeraCommHandler, and reads back its measured drive
 * values and phase faults. StartWFG runs the fixed init sequence once per call and then applies
 * the waveform. SetWFG applies a new waveform to a drive that is already running, without the init
 * sequence or the settling wait. Both store the mappings they were given, and GetIndexedDriveData
 * reads those stored mappings to choose which phases go into the system power factor. StopWFG
 * resets the drive, retrying once when there is no reply. GetErrorData decodes fault bits from
 * fixed character offsets in the error reply.
 */
using Tordenia.Comm;
using Tordenia.Zera.Command;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using ObveDex.Model;

namespace Tordenia.Zera
{
    public class MT707_WFGProvider : IWFGUsageProvider
    {
        #region constants

        /// <summary>
        /// The time in ms between starting the WFG
        /// and beginning a test.
        /// </summary>
        private const int WFG_START_DELAY_MS = 5000;

        /// <summary>
        /// The time in ms between setting a waveform and beginning
        /// a test.
        /// </summary>
        private const int WFG_SET_DELAY_MS = 3500;

        /// <summary>
        /// The time in ms between startup and reading from drive.
        /// </summary>
        private const int WFG_READ_DELAY_MS = 1000;

        /// <summary>
        /// A
        /// </summary>
        private const string A_PHASE = "A";

        /// <summary>
        /// B
        /// </summary>
        private const string B_PHASE = "B";

        /// <summary>
        /// C
        /// </summary>
        private const string C_PHASE = "C";

        /// <summary>
        /// Number of fields in the drive data command.
        /// </summary>
        public const int FIELD_COUNT = 69;

        #endregion


        private ICommunicationInterface CommInterface { get; set; }

        /// <summary>
        /// Every exchange goes through this handler. Its Token is never set here, so each wait for
        /// a reply ends only at the handler's time limit.
        /// </summary>
        private ZeraCommHandler CommandHandler { get; set; }

        /// <summary>
        /// The caller's object is stored by reference, not copied. It stays null until StartWFG or
        /// SetWFG runs, and GetIndexedDriveData reads its Active flags.
        /// </summary>
        private WaveformPhaseMapping LatestVoltageMapping { get; set; }

        private WaveformPhaseMapping LatestCurrentMapping { get; set; }


        /// <summary>
        /// No command is sent here. The drive is configured only when StartWFG runs.
        /// </summary>
        public MT707_WFGProvider(ICommunicationInterface commInt)
        {
            this.CommInterface = commInt;
            CommandHandler = new ZeraCommHandler(commInt);

        }

        public WFG_Status Status { get; set; }

        /// <summary>
        /// Sends each command in list order with SendCommand and does not check any reply. A
        /// timeout returns null and does not stop the sequence, so each command can take up to the
        /// handler's wait limit plus its own wait time.
        /// </summary>
        private void InitMT707()
        {
            List<ZeraCommand> initCommands = new List<ZeraCommand>
                {
                    //these two commands kick off symp
                        new ZeraCommand{ ID=ZeraCommandID.APF, Body="60000", RequestType= ZeraCommand.ZeraRequestType.ACK},
                        new ZeraCommand{ID=ZeraCommandID.ATI, Body="01", RequestType=ZeraCommand.ZeraRequestType.ACK},

                    //this command turns the test machine into 'Meter Measuring Adapter' mode
                    new ZeraCommand{ID = ZeraCommandID.AAM, Body = "MMA", RequestType=ZeraCommand.ZeraRequestType.ACK},

                    //this command 'activates' the drive, so it can be used. One by one
                    new ZeraCommand{ID=ZeraCommandID.SRE, Body="1", RequestType=ZeraCommand.ZeraRequestType.OK},

                    //this command activates the sine mode
                    new ZeraCommand{ID=ZeraCommandID.SOL, Body="1111111111111111"},

                    //this command sets voltages to 100, 0 and degree to be 230, current to 
                    //be 1, 0 and 330, all of them should be rms in int mode. Frequency is 
                    //60 in the last two digits
                    new ZeraCommand{ID=ZeraCommandID.SOW, Body="111111111111111101100.00000.0", RequestType=ZeraCommand.ZeraRequestType.OK},

                    //this command sets the drive mode to normal operating mode.
                    new ZeraCommand{ID= ZeraCommandID.S3CM, Body = "4", RequestType=ZeraCommand.ZeraRequestType.SC3M}
                };

            foreach (var command in initCommands)
            {
                CommandHandler.SendCommand(command);
            }

        }

        /// <summary>
        /// Runs init, sets the measurement mode, and sends four checked commands in this order:
        /// frequency, voltage phases, current phases, phase enable. It then sleeps for the settling
        /// time. The sleep happens only if every step succeeded, because any exception leaves the
        /// method first.
        /// </summary>
        public void StartWFG(WaveformPhaseMapping voltageMapping, WaveformPhaseMapping currentMapping, double freq, double stabilization_time, EnergyMode energyMode = EnergyMode.Watt)
        {
            try
            {
                // The whole init sequence is sent again on every call, not only the first time.
                InitMT707();
                ZeraCommand SetMeasMode = new ZeraSetMeasurementModeCommand(energyMode);
                CommandHandler.SendCommand(SetMeasMode);

                // These are references, so later changes the caller makes to these mappings also
                // change which phases GetIndexedDriveData counts.
                this.LatestVoltageMapping = voltageMapping;
                this.LatestCurrentMapping = currentMapping;

                //Send Frequency Command
                ZeraCommand SetFreq = new ZeraSetFrequencyCommand(freq);
                
                
                // A phase is enabled only when its amplitude is exactly nonzero. Even a very small
                // value counts as set.
                bool setVA = (voltageMapping.GetAmplitude(A_PHASE) != 0);
                bool setVB = (voltageMapping.GetAmplitude(B_PHASE) != 0);
                bool setVC = (voltageMapping.GetAmplitude(C_PHASE) != 0);

                

                bool setCA = (currentMapping.GetAmplitude(A_PHASE) != 0);
                bool setCB = (currentMapping.GetAmplitude(B_PHASE) != 0);
                bool setCC = (currentMapping.GetAmplitude(C_PHASE) != 0);

                #region Setting Default Values
                // Zero amplitudes are temporarily replaced with 5.0 for voltage and 1.0 for
                // current. This happens before the set-phase commands are built, so those commands
                // carry these values for the phases whose enable flag will be false.
                if (!setVA)
                {
                    voltageMapping.A_Phase.Amplitude = 5.0;
                }
                if (!setVB)
                {
                    voltageMapping.B_Phase.Amplitude = 5.0;
                }
                if (!setVC)
                {
                    voltageMapping.C_Phase.Amplitude = 5.0;
                }
                if (!setCA)
                {
                    currentMapping.A_Phase.Amplitude = 1.0;
                }
                if (!setCB)
                {
                    currentMapping.B_Phase.Amplitude = 1.0;
                }
                if (!setCC)
                {
                    currentMapping.C_Phase.Amplitude = 1.0;
                }
                #endregion


                //Send Voltage Phase Settings command
                ZeraCommand voltagePhaseSettings = new ZeraSetPhaseCommand(ZeraSetPhaseCommand.PhaseType.Voltage, voltageMapping.GetAmplitude(A_PHASE),
                    voltageMapping.GetPhase(A_PHASE), voltageMapping.GetAmplitude(B_PHASE), voltageMapping.GetPhase(B_PHASE), voltageMapping.GetAmplitude(C_PHASE),
                    voltageMapping.GetPhase(C_PHASE));



                //Send Current Phase Settings command
                ZeraCommand currentPhaseSettings = new ZeraSetPhaseCommand(ZeraSetPhaseCommand.PhaseType.Current, currentMapping.GetAmplitude(A_PHASE),
                    currentMapping.GetPhase(A_PHASE), currentMapping.GetAmplitude(B_PHASE), currentMapping.GetPhase(B_PHASE), currentMapping.GetAmplitude(C_PHASE),
                    currentMapping.GetPhase(C_PHASE));



                #region Setting Phases back to intended
                // The set-phase command constructors took the amplitudes as doubles, so writing
                // zero back here restores the caller's mappings without changing the commands
                // already built.
                if (!setVA)
                {
                    voltageMapping.A_Phase.Amplitude = 0;
                }
                if (!setVB)
                {
                    voltageMapping.B_Phase.Amplitude = 0;
                }
                if (!setVC)
                {
                    voltageMapping.C_Phase.Amplitude = 0;
                }
                if (!setCA)
                {
                    currentMapping.A_Phase.Amplitude = 0;
                }
                if (!setCB)
                {
                    currentMapping.B_Phase.Amplitude = 0;
                }
                if (!setCC)
                {
                    currentMapping.C_Phase.Amplitude = 0;
                }
                #endregion

                //send the phases to enable
                ZeraCommand PhaseEnableCommand = new ZeraPhaseEnableCommand(setVA, setVB, setVC, setCA, setCB, setCC);

                ZeraResponse resp;
                // The checked sends run in a fixed order. The first one that fails or gets no
                // reply throws with its command string, and the commands after it are not sent.
                if (!CommandHandler.SendCommandAndVerify(SetFreq, out resp))
                {
                    throw new Exception("Command failed: " + SetFreq.CommandString);
                }

                
                if (!CommandHandler.SendCommandAndVerify(voltagePhaseSettings, out resp))
                {
                    throw new Exception("Command failed: " + voltagePhaseSettings.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(currentPhaseSettings, out resp))
                {
                    throw new Exception("Command failed: " + currentPhaseSettings.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(PhaseEnableCommand, out resp))
                {
                    throw new Exception("Command failed: " + PhaseEnableCommand.CommandString);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the unchecked init sends, is wrapped with the
                // same message and the original exception as the inner exception.
                throw new Exception(ex.Message, ex);
            }
                       
            // The settling time is in seconds and its sign is dropped. For example, -2.5 or 2.5
            // gives a sleep of 2500 ms.
            Thread.Sleep((int)Math.Round((Math.Abs(stabilization_time) * 1000)));
        }

        /// <summary>
        /// Sends the reset-drive command. Only a missing reply counts as failure: a reply that
        /// arrives but is not valid is accepted without a check.
        /// </summary>
        public void StopWFG()
        { 
            try
            {
                ZeraCommand stopCommand = new ZeraResetDriveCommand();

                //Send the command. Either receive a response that indicates failure, or none, which also indicates failure, try again after.
                var response = CommandHandler.SendCommand(stopCommand);
                // A null reply means a timeout or a cancellation. The command is then sent once
                // more, and a second silence throws.
                if (response == null && CommandHandler.SendCommand(stopCommand) == null)
                {
                    // This point is reached only when both attempts got no reply within the
                    // handler's time limit.
                    throw new Exception("Cannot Communicate with Loadbox...");
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

            return;
        }

        /// <summary>
        /// Requests the drive data and parses the reply into a map from index to value. Indices 0–2
        /// are voltage amplitudes, 3–5 current amplitudes, 6–11 voltage and then current phase
        /// angles, 12–14 power factors, 15–23 watts, vars and VA per phase, 24–26 the system
        /// totals, and 28 the frequency. Any index missing from the reply leaves that field at 0.
        /// </summary>
        public DriveData GetIndexedDriveData()
        {
            DriveData drive_data = new DriveData();

            ZeraCommand GetDriveData = new ZeraGetDriveDataCommand();

            ZeraResponse driveDataResponse = null;
            double value;
            try 
            { 
                if (!CommandHandler.SendCommandAndVerify(GetDriveData, out driveDataResponse))
                {
                    throw new Exception("Error Sending Command: " + GetDriveData.CommandString);
                }
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

            // RawResponse is parsed line by line. A failed send has already thrown above, so
            // driveDataResponse is not null here.
            var values = ParseValueDictionary(driveDataResponse.RawResponse);

            value = 0;
            if (values.TryGetValue(0, out value))
                drive_data.Voltage.A_Phase.Amplitude = value;

            if (values.TryGetValue(1, out value))
                drive_data.Voltage.B_Phase.Amplitude = value;

            if (values.TryGetValue(2, out value))
                drive_data.Voltage.C_Phase.Amplitude = value;

            if (values.TryGetValue(3, out value))
                drive_data.Current.A_Phase.Amplitude = value;

            if (values.TryGetValue(4, out value))
                drive_data.Current.B_Phase.Amplitude = value;

            if (values.TryGetValue(5, out value))
                drive_data.Current.C_Phase.Amplitude = value;

            if (values.TryGetValue(6, out value))
                drive_data.Voltage.A_Phase.Phase = value;

            if (values.TryGetValue(7, out value))
                drive_data.Voltage.B_Phase.Phase = value;

            if (values.TryGetValue(8, out value))
                drive_data.Voltage.C_Phase.Phase = value;

            if (values.TryGetValue(9, out value))
                drive_data.Current.A_Phase.Phase = value;

            if (values.TryGetValue(10, out value))
                drive_data.Current.B_Phase.Phase = value;

            if (values.TryGetValue(11, out value))
                drive_data.Current.C_Phase.Phase = value;

            if (values.TryGetValue(12, out value))
                drive_data.Pf.A_Phase = value;

            if (values.TryGetValue(13, out value))
                drive_data.Pf.B_Phase = value;

            if (values.TryGetValue(14, out value))
                drive_data.Pf.C_Phase = value;

            // The system pf is averaged over the phases where both the current and the voltage are
            // Active. If no phase has both, or no waveform has been set yet, the average is taken
            // over all three phases.
            double pf_tot = 0;
            int pf_count = 0;
            // Only the current mapping is checked for null. StartWFG and SetWFG always set both
            // mappings together.
            if (this.LatestCurrentMapping != null)
            {
                if (LatestCurrentMapping.A_Phase.Active && LatestVoltageMapping.A_Phase.Active)
                { pf_tot += drive_data.Pf["A"]; pf_count++; }
                if (LatestCurrentMapping.B_Phase.Active && LatestVoltageMapping.B_Phase.Active)
                { pf_tot += drive_data.Pf["B"]; pf_count++; }
                if (LatestCurrentMapping.C_Phase.Active && LatestVoltageMapping.C_Phase.Active)
                { pf_tot += drive_data.Pf["C"]; pf_count++; }
            }
            // If phases A and B have both current and voltage Active, with power factors 0.9 and
            // 0.8, SysPf is 0.85. If no phase qualifies, power factors of 0.9, 0.8 and 0 give
            // 0.5667.
            drive_data.SysPf = pf_count > 0 ? pf_tot / pf_count : (drive_data.Pf["A"] + drive_data.Pf["B"] + drive_data.Pf["C"]) / 3;

            if (values.TryGetValue(15, out value))
                drive_data.Watts.A_Phase = value;

            if (values.TryGetValue(16, out value))
                drive_data.Watts.B_Phase = value;

            if (values.TryGetValue(17, out value))
                drive_data.Watts.C_Phase = value;

            if (values.TryGetValue(18, out value))
                drive_data.Vars.A_Phase = value;

            if (values.TryGetValue(19, out value))
                drive_data.Vars.B_Phase = value;

            if (values.TryGetValue(20, out value))
                drive_data.Vars.C_Phase = value;

            if (values.TryGetValue(21, out value))
                drive_data.Va.A_Phase = value;

            if (values.TryGetValue(22, out value))
                drive_data.Va.B_Phase = value;

            if (values.TryGetValue(23, out value))
                drive_data.Va.C_Phase = value;

            if (values.TryGetValue(24, out value))
                drive_data.SysWatts = value;

            if (values.TryGetValue(25, out value))
                drive_data.SysVars = value;

            if (values.TryGetValue(26, out value))
                drive_data.SysVa = value;

            // Index 27 is not read, so one line of the reply is skipped between the system VA and
            // the frequency.
            if (values.TryGetValue(28, out value))
                drive_data.Frequency = value;

            return drive_data;
        }

        /// <summary>
        /// Returns the same result as GetIndexedDriveData, with nothing added.
        /// </summary>
        public DriveData GetDriveData()
        {
            return GetIndexedDriveData();
        }

        /// <summary>
        /// Reads at most FIELD_COUNT lines. Lines past the end of the text come back null and are
        /// dropped. Lines that do not parse are skipped, and if an index appears twice the first
        /// value is kept.
        /// </summary>
        private Dictionary<int, double> ParseValueDictionary(string toReadFrom)
        {
            Dictionary<int, double> toRet;

            using (System.IO.StringReader reader = new System.IO.StringReader(toReadFrom))
            {
                toRet = new Dictionary<int, double>();

                for (int i = 0; i < FIELD_COUNT; i++)
                {
                    int index = 0;
                    // The index is the text before the first ";" and the value is the text after
                    // it. For example, "12; 0.98" gives index 12 and value 0.98, and any further
                    // ";" fields are ignored.
                    double value = ExtractNumber(reader.ReadLine(), out index);
                    if (index != -1)
                        if (!toRet.ContainsKey(index))
                            toRet.Add(index, value);
                }

                return toRet;
            }
        }

        /// <summary>
        /// An index of -1 marks a rejected line. In that case the returned 0 is only a placeholder
        /// and is never stored.
        /// </summary>
        private double ExtractNumber(string toExtractFrom, out int extractedIndex)
        {
            double toRet = 0;

            if(toExtractFrom == null)
            {
                extractedIndex = -1;
                return toRet;
            }

            var split = toExtractFrom.Split(";");

            if(split.Length < 2)
            {
                extractedIndex = -1;
                return 0;
            }

            if (!int.TryParse(split[0].Trim(), out extractedIndex))
            {
                extractedIndex = -1;
                return 0;
            }

            // The invariant culture makes "0.98" parse with a decimal point whatever the machine's
            // locale. NumberStyles.Float also accepts exponents such as "1E-3".
            if(!double.TryParse(split[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out toRet))
            {
                extractedIndex = -1;
                return 0;
            }

            return toRet;
        }

        #region Drive Commands
        /// <summary>
        /// Updates a running drive. It differs from StartWFG in three ways: it skips init, it sends
        /// an error-measurement abort after the mode command, and it does not sleep. The mode and
        /// abort replies are not checked, and the same placeholder amplitudes and zero restore are
        /// applied.
        /// </summary>
        public void SetWFG(WaveformPhaseMapping voltageMapping, WaveformPhaseMapping currentMapping, double freq, EnergyMode energyMode = EnergyMode.Watt)
        {
            try
            {
                ZeraCommand SetMeasMode = new ZeraSetMeasurementModeCommand(energyMode);
                CommandHandler.SendCommand(SetMeasMode);

                // The abort is sent before the new waveform is applied, and only after the
                // measurement mode has been set.
                ZeraCommand abortMeasurement = new ZeraErrorMeasurementAbortCommand();
                CommandHandler.SendCommand(abortMeasurement);

                this.LatestVoltageMapping = voltageMapping;
                this.LatestCurrentMapping = currentMapping;

                //Send Frequency Command
                ZeraCommand SetFreq = new ZeraSetFrequencyCommand(freq);


                bool setVA = (voltageMapping.GetAmplitude(A_PHASE) != 0);
                bool setVB = (voltageMapping.GetAmplitude(B_PHASE) != 0);
                bool setVC = (voltageMapping.GetAmplitude(C_PHASE) != 0);

                

                bool setCA = (currentMapping.GetAmplitude(A_PHASE) != 0);
                bool setCB = (currentMapping.GetAmplitude(B_PHASE) != 0);
                bool setCC = (currentMapping.GetAmplitude(C_PHASE) != 0);

                #region Setting Default Values
                if (!setVA)
                {
                    voltageMapping.A_Phase.Amplitude = 5.0;
                }
                if (!setVB)
                {
                    voltageMapping.B_Phase.Amplitude = 5.0;
                }
                if (!setVC)
                {
                    voltageMapping.C_Phase.Amplitude = 5.0;
                }
                if (!setCA)
                {
                    currentMapping.A_Phase.Amplitude = 1.0;
                }
                if (!setCB)
                {
                    currentMapping.B_Phase.Amplitude = 1.0;
                }
                if (!setCC)
                {
                    currentMapping.C_Phase.Amplitude = 1.0;
                }
                #endregion


                //Send Voltage Phase Settings command
                ZeraCommand voltagePhaseSettings = new ZeraSetPhaseCommand(ZeraSetPhaseCommand.PhaseType.Voltage, voltageMapping.GetAmplitude(A_PHASE),
                    voltageMapping.GetPhase(A_PHASE), voltageMapping.GetAmplitude(B_PHASE), voltageMapping.GetPhase(B_PHASE), voltageMapping.GetAmplitude(C_PHASE),
                    voltageMapping.GetPhase(C_PHASE));



                //Send Current Phase Settings command
                ZeraCommand currentPhaseSettings = new ZeraSetPhaseCommand(ZeraSetPhaseCommand.PhaseType.Current, currentMapping.GetAmplitude(A_PHASE),
                    currentMapping.GetPhase(A_PHASE), currentMapping.GetAmplitude(B_PHASE), currentMapping.GetPhase(B_PHASE), currentMapping.GetAmplitude(C_PHASE),
                    currentMapping.GetPhase(C_PHASE));



                #region Setting Phases back to intended
                if (!setVA)
                {
                    voltageMapping.A_Phase.Amplitude = 0;
                }
                if (!setVB)
                {
                    voltageMapping.B_Phase.Amplitude = 0;
                }
                if (!setVC)
                {
                    voltageMapping.C_Phase.Amplitude = 0;
                }
                if (!setCA)
                {
                    currentMapping.A_Phase.Amplitude = 0;
                }
                if (!setCB)
                {
                    currentMapping.B_Phase.Amplitude = 0;
                }
                if (!setCC)
                {
                    currentMapping.C_Phase.Amplitude = 0;
                }
                #endregion


                //send the phases to enable
                ZeraCommand PhaseEnableCommand = new ZeraPhaseEnableCommand(setVA, setVB, setVC, setCA, setCB, setCC);

                ZeraResponse resp;
                if (!CommandHandler.SendCommandAndVerify(SetFreq, out resp))
                {
                    throw new Exception("Command failed: " + SetFreq.CommandString);
                }


                if (!CommandHandler.SendCommandAndVerify(voltagePhaseSettings, out resp))
                {
                    throw new Exception("Command failed: " + voltagePhaseSettings.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(currentPhaseSettings, out resp))
                {
                    throw new Exception("Command failed: " + currentPhaseSettings.CommandString);
                }
                if (!CommandHandler.SendCommandAndVerify(PhaseEnableCommand, out resp))
                {
                    throw new Exception("Command failed: " + PhaseEnableCommand.CommandString);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the error request and reads three single hex digits at zero-based character
        /// offsets 8, 13 and 14 of the raw reply. A null reply makes reading RawResponse throw. A
        /// shorter reply throws IndexOutOfRangeException, and a digit that is not hex makes
        /// int.Parse throw FormatException.
        /// </summary>
        public ErrorData GetErrorData()
        {
            // These are bit positions within each decoded hex digit, not character offsets in the
            // reply.
            int zera_err_VA = 0;
            int zera_err_VB = 1;
            int zera_err_VC = 2;

            int zera_err_IB = 0;
            int zera_err_IC = 1;
            int zera_err_IA = 3;

            ZeraGetErrorCommand getErrorCommand = new ZeraGetErrorCommand();
            //voltagePce: current Pce: current Samp: current Vrms: current Irms: current;prepared;0.707;zero_cr;cur_vpar {p1, p2,p3};new_m;new_a;temp_ok;atc_ok;0
            var getErrorResponse = CommandHandler.SendCommand(getErrorCommand).RawResponse;

            char voltage = getErrorResponse[8];
            char apparent = getErrorResponse[13];
            char current = getErrorResponse[14];

            byte voltage_hex = (byte)int.Parse(voltage.ToString(), NumberStyles.HexNumber);
            byte apparent_hex = (byte)int.Parse(apparent.ToString(), NumberStyles.HexNumber);
            byte current_hex = (byte)int.Parse(current.ToString(), NumberStyles.HexNumber);

            // VA-VC are bits 0-2 of the digit at offset 8, IA is bit 3 of the digit at offset 14,
            // and IB-IC are bits 0-1 of the digit at offset 13.
            bool Phase_Error_VA = (((voltage_hex >> zera_err_VA) & 1) == 1);
            // For example, a digit '5' at offset 8 is binary 0101, so VA and VC are flagged and VB
            // is not.
            bool Phase_Error_VB = (((voltage_hex >> zera_err_VB) & 1) == 1);
            bool Phase_Error_VC = (((voltage_hex >> zera_err_VC) & 1) == 1);

            bool Phase_Error_IA = (((current_hex >> zera_err_IA) & 1) == 1);
            // A digit '3' at offset 13 is binary 0011, which flags both IB and IC. A digit '8' at
            // offset 14 flags IA.
            bool Phase_Error_IB = (((apparent_hex >> zera_err_IB) & 1) == 1);
            bool Phase_Error_IC = (((apparent_hex >> zera_err_IC) & 1) == 1);

            return new ErrorData { Phase_Error_VA = Phase_Error_VA, Phase_Error_VB = Phase_Error_VB, Phase_Error_VC = Phase_Error_VC, Phase_Error_IA = Phase_Error_IA, Phase_Error_IB = Phase_Error_IB, Phase_Error_IC = Phase_Error_IC };
        }

        #endregion
    }
}
