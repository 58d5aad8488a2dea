namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Stateful running state allows you to run code blocks a specifed number of times.
    /// For example <c>RunX(x) =&gt; if(runX){<br/>// conditon true the first x times tested<br/>}</c>
    /// When Max executions than boolean testing will no longer succeed.
    /// </summary>
    public sealed class RunX
    {
        /// <summary>
        /// Inidicates the maximum number of <see cref="Check"/> calls will result in success when checked.
        /// </summary>
        public int Max { get; }

        /// <summary>
        /// Returns the number of <see cref="Check"/> calls that have been made.
        /// </summary>
        public int Current { get; private set; }

        /// <summary>
        /// Returns the number of <see cref="Check"/> calls that may succeed in the future.
        /// </summary>
        public int Remaining => Max - Current;

        /// <summary>
        /// Constructs a run timer that will permit one succeessful boolean evaluation.
        /// </summary>
        public RunX() : this(1) { }

        /// <summary>
        /// Constructs a run timer that will permit the specifed number of successful boolean evaluations.
        /// </summary>
        /// <param name="maxRuns">Max number of successful evaluations.</param>
        public RunX(int maxRuns)
        {
            Max = maxRuns;
        }

        /// <summary>
        /// Increments the number of times checked, returns true if we have not exceeded Max (has never returned false before)
        /// </summary>
        /// <returns>Returns true if Max calls to Check has not exceeded Max yet.</returns>
        public bool Check()
        {
            // Remaining is tested before Current is incremented. With Max = 1, the first check
            // returns true and every later one returns false. Current keeps growing.
            var rval = Remaining > 0;
            Current++;
            return rval;
        }

        /// <summary>
        /// Enable implicit bool conversion.
        /// <see cref="Check"/>
        /// </summary>
        /// <param name="counter">Variable being bool tested.</param>
        /// <returns></returns>
        public static implicit operator bool(RunX counter)
        {
            // Each bool conversion calls Check and so uses up a run. Testing the same RunX twice
            // counts as two runs.
            return counter.Check();
        }
    }
}
