/*
 * Holds the process-wide record of the master test session that is open. StartSession stores the
 * record and sets the running flag, and EndSession clears both. The internal setters also let code
 * in this assembly change either value on its own.
 */
using ObveDex.Data.Entities.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Test
{
    public static class MasterTestSessionService
    {
        public static bool SessionIsRunning { get; internal set; }
        public static OpenMasterTestRecord CurrentMasterTestRecord { get; internal set; }
        public static void StartSession(OpenMasterTestRecord mtr)
        {
            CurrentMasterTestRecord = mtr;
            SessionIsRunning = true;
        }
        public static void EndSession()
        {
            CurrentMasterTestRecord = null;
            SessionIsRunning = false;
        }

    }
}
