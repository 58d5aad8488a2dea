using System;
using System.IO;
using Tordenia.Comm;
using Tordenia.Zera.Command;
using System.Threading;
using ObveDex.Model;
using static Tordenia.Zera.Command.ZeraStartTestCommand;

namespace Tordenia.Zera
{
    /// <summary>
    /// Runs a single accuracy test on the meter and reports the result and the energy counted.
    /// EnergyMode is set only by SetupTest, so GetAllTotalEnergies returns zeros for any mode that
    /// has no case.
    /// </summary>
    public class MT707_TestProvider : ITestMachineProvider
    {
        /// <summary>
        /// A status of 3 is the only one that makes GetTestStatus store a new result.
        /// </summary>
        private const int FINISHED_STATUS_CODE = 3;
        
        public CancellationToken Token
        {
            get; set;
        }

        public ICommunicationInterface CommInterface 
        { get; set; }

        public ZeraCommHandler CommandHandler
        {
            set; get;
        }

        public double TotalEnergy
        {
            get; set;
        }

        public EnergyMode EnergyMode
        {
            private set; get;
        }

        /// <summary>
        /// The last received result, or the error code
        /// </summary>
        private double Result
        {
            // Starts at -1, so GetResult returns -1 until a finished status with a parsable result
            // arrives.
            get; set;
        } = -1;

        public MT707_TestProvider(ICommunicationInterface comm, CancellationToken token)
        {
            CommInterface = comm;
            Token = token;
            CommandHandler = new ZeraCommHandler(comm);
            CommandHandler.Token = Token;
        }

        public double GetResult()
        {
            return Result;
        }

        /// <summary>
        /// Gets the status of the testing machine.
        /// </summary>
        /// <returns>-1 if there has been an error, the status code.</returns>
        public int GetTestStatus()
        {
            ZeraCommand TestStatusRequest = new ZeraGetTestStatusCommand(true);

            ZeraResponse response;
            if (!CommandHandler.SendCommandAndVerify(TestStatusRequest, out response))
                throw new Exception($"Error: Got a bad Response from command {TestStatusRequest.ID}");

            string statusCode = "";
            string resultString = "";
            int toRet;
            // The response is read line by line: status, result, an energy "key;value" line, then
            // one more line that is skipped. If the reply has fewer than three lines, EnergyMeter
            // is null and Split throws.
            using (StringReader reader = new StringReader(response.RawResponse))
            {
                statusCode = reader.ReadLine();
                resultString = reader.ReadLine();

                string EnergyMeter = reader.ReadLine();
                reader.ReadLine();

                double temp = 0;

                var key_val = EnergyMeter.Split(";");
                // TotalEnergy keeps its old value when the energy field is missing or does not
                // parse.
                if (key_val.Length > 1 && double.TryParse(key_val[1].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                {
                    TotalEnergy = temp;
                }
            }

            toRet = -1;
            // TryParse sets toRet to 0 when it fails, so an unparsable status is reset to -1.
            if (int.TryParse(statusCode, out toRet))
            {
                if (toRet == FINISHED_STATUS_CODE)
                {
                    try
                    {
                        // A result that does not parse throws, so Result never passes off the last
                        // value as this test's.
                        Result = double.Parse(resultString.Replace("\r", ""), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception e)
                    {
                        throw new Exception($"Error: Got a bad result from command {TestStatusRequest.ID}", e);
                    }
                }
            }
            else
            {
                toRet = -1;
            }

            return toRet;
        }

        /// <summary>
        /// This function uses the TestSetupInfo passed in to setup the MT from.
        /// It sets the measurement mode, auto range and the test setup
        /// for a test in the auto range measurement mode.
        /// </summary>
        /// <param name="setupInfo"></param>
        public void SetupTest(TestSetupInfo setupInfo)
        {
            EnergyMode = setupInfo.Mode;

            ZeraCommand SetupCommand = new ZeraSetMeasurementModeCommand(setupInfo.Mode);

            CommandHandler.SendCommand(SetupCommand);


            //set auto range
            var setup_ranges = new ZeraCommand { ID = ZeraCommandID.AER, Body = "", RequestType = ZeraCommand.ZeraRequestType.ACK };
            // The order is measurement mode, then auto range, then the test setup. Only the last
            // command's reply is verified, and a bad reply throws.
            CommandHandler.SendCommand(setup_ranges);

            //send the actual setup.
            ZeraCommand actualTest = new ZeraTestSetupCommand(setupInfo.Kt, setupInfo.NumberOfPulses, 5, 0);

            ZeraResponse resp;
            if (!CommandHandler.SendCommandAndVerify(actualTest, out resp))
                throw new Exception($"Error: Got a bad Response from command {actualTest.ID}");
        }

        public void StartTest()
        {
            ZeraCommand StartTestCommand = new ZeraStartTestCommand(TestType.Single);
            CommandHandler.SendCommand(StartTestCommand);
        }

        public double GetTotalEnergy()
        {
            return TotalEnergy;
        }

        /// <summary>
        /// Works out all three energies from the one measured total and the power factor pf, using
        /// Va² = Watt² + Var². For example, a total of 100 in Watt mode with pf 0.8 gives Va 125
        /// and Var 75.
        /// </summary>
        public void GetAllTotalEnergies(out double Va, out double Var, out double Watt, double pf)
        {
            Va = 0;
            Var = 0;
            Watt = 0;

            switch (EnergyMode)
            {
                default:
                    break;
                case EnergyMode.Va:
                    GetFromVa(out Va, out Var, out Watt, pf);
                    break;
                case EnergyMode.Watt:
                    GetFromWatt(out Va, out Var, out Watt, pf);
                    break;
                case EnergyMode.Var:
                    GetFromVar(out Va, out Var, out Watt, pf);
                    break;
            }
        }

        private void GetFromWatt(out double Va, out double Var, out double Watt, double pf)
        {
            Watt = TotalEnergy;
            // A pf of 0 divides by zero here. A pf above 1 makes the square root's argument
            // negative and the result NaN.
            Va = Watt / pf;
            Var = Math.Sqrt(Math.Pow(Va, 2) - Math.Pow(Watt, 2));
        }

        private void GetFromVa(out double Va, out double Var, out double Watt, double pf)
        {
            Va = TotalEnergy;
            Watt = Va * pf;
            Var = Math.Sqrt(Math.Pow(Va, 2) - Math.Pow(Watt, 2));
        }
        private void GetFromVar(out double Va, out double Var, out double Watt, double pf)
        {
            Var = TotalEnergy;
            // A pf of ±1 divides by zero here, and Va comes out infinite.
            Va = Var / Math.Sqrt(1 - Math.Pow(pf, 2));
            Watt = Va * pf;
        }
    }
}
