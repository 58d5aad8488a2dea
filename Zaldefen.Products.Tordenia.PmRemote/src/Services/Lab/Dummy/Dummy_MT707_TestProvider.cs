/*
 * Simulated test machine for debug runs. Setup only records the energy mode and restarts a poll
 * counter. Status reports running for a fixed number of polls and then finished, and the result
 * and energy readings are constants.
 */
using Tordenia.Zera;

using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Lab.Dummy
{
    internal class Dummy_MT707_TestProvider : ITestMachineProvider
    {
        private const int FINISHED_STATE = 3;
        private const int RUNNING_STATE = 1;

        private int CurrentInterval {  get; set; }
        private int PollIntervals { get; set; } = 3;

        public EnergyMode EnergyMode { get; private set; }

        public double GetResult()
        {
            return 0.01;
        }

        /// <summary>
        /// Always returns 1 for the first n calls, then returns 3.
        /// This is to simulate a test of finite duration
        /// </summary>
        /// <returns></returns>
        public int GetTestStatus()
        {
            // CurrentInterval starts at 0 after SetupTest, so with PollIntervals 3 the calls see
            // 0, 1, 2 and 3 and return running four times before finished. It stays finished until
            // the next SetupTest.
            if (CurrentInterval <= PollIntervals)
            {
                ++CurrentInterval;
                return RUNNING_STATE;
            }

            return FINISHED_STATE;
        }

        public void SetupTest(TestSetupInfo setupInfo)
        {
            this.EnergyMode = setupInfo.Mode;
            CurrentInterval = 0;
        }

        public void StartTest() { }
        public double GetTotalEnergy()
        {
            return 100.0;
        }

        /// <summary>
        /// The pf argument is ignored.
        /// </summary>
        public void GetAllTotalEnergies(out double Va, out double Var, out double Watt, double pf)
        {
            Va = 100.0;
            Var = 100.0;
            Watt = 100.0;
        }
    }
}
