using System;

namespace Zaldefen.Common
{
    /// <summary>
    /// Unique ID Gerator implemented as Ticks at the current DateTime.Now
    /// </summary>
	public class DateTimeTickIDGenerator : IUniqueIDGenerator
	{
		public long GetUnqiueID()
		{
			// One tick is 100 nanoseconds of local time, so two calls within the same tick return
			// the same value, and a clock change can move the result backwards.
			return DateTime.Now.Ticks;
		}
	}
}
