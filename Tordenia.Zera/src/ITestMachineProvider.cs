using ObveDex.Model;

namespace Tordenia.Zera
{
    /// <summary>
    /// What a test machine must offer the rest of the system: setup, start, results, status and
    /// energies.
    /// </summary>
    public interface ITestMachineProvider
    {
        /// <summary>
        /// Measurement mode the test machine is currently in 
        /// or has been told to go into via "SetupTest"
        /// </summary>
        EnergyMode EnergyMode { get; }

        /// <summary>
        /// Run all the commands for setting up the test (Drive freq, formula, 
        /// set energy mode, etc.)
        /// </summary>
        void SetupTest( TestSetupInfo setupInfo );

        /// <summary>
        /// run the tests. 
        /// </summary>
        void StartTest();

        /// <summary>
        /// blocking call that grabs the current results once testing has finished
        /// </summary>
        /// <returns></returns>
        double GetResult();

        /// <summary>
        /// Returns the test status as a bare integer whose values are set by the implementation.
        /// </summary>
        int GetTestStatus();

        /// <summary>
        /// returns Va, Var, Watts in KVa, KVar, K Watts
        /// </summary>
        /// <returns></returns>
        double GetTotalEnergy();

        /// <summary>
        /// Returns the three energy totals through out parameters; the power factor is passed in as
        /// an input.
        /// </summary>
        void GetAllTotalEnergies(out double Va, out double Var, out double Watt, double pf);
    }
}
