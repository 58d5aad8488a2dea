using System;

namespace Zaldefen.Common
{
    /// <summary>
    /// Unique ID Gerator implemented as Ticks at the current DateTime.Now
    /// </summary>
	public class DateTimeTickIDGenerator : IUniqueIDGenerator
	{
		private static readonly object _idLock = new object();
		private static long _lastID;

		public long GetUniqueID()
		{
			// One tick is 100 nanoseconds of local time; if a call lands in the same tick as the last one,
			// or the clock has moved backwards, the result is the last issued value plus one.
			lock (_idLock)
			{
				long id = DateTime.Now.Ticks;
				if (id <= _lastID)
				{
					id = _lastID + 1;
				}
				_lastID = id;
				return id;
			}
		}
	}
}
