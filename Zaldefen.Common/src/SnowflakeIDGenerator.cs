using System;

namespace Zaldefen.Common
{
    /// <summary>
    /// Unique Id Generator based on the Snowflake alogorithm.
    /// Twitter made up this numbering scheme to generate distributed unique IDs.
    /// </summary>
	public partial class SnowflakeIDGenerator : IUniqueIDGenerator
	{
		private const int MachineIdBits = 10; // Number of bits for machine ID
		private const int SequenceBits = 12;  // Number of bits for sequence number
		private const long MaxMachineId = 1023; // Maximum machine ID (2^10 = 1024)
		private const long MaxSequence = 4095;  // Maximum sequence number (2^12 = 4096)

		private static readonly long Epoch = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks; // Custom epoch
		private static readonly object LockObject = new object();

		private readonly long machineId;
		private long sequence = 0;
		private long lastTimestamp = -1L;

		/// <summary>
		/// Accepts only 0 to 1023, because the machine ID has to fit in 10 bits of the ID.
		/// </summary>
		public SnowflakeIDGenerator(long _machineId)
		{
			if (_machineId < 0 || _machineId > MaxMachineId)
			{
				throw new ArgumentException($"Machine ID must be between 0 and {MaxMachineId}");
			}
			machineId = _machineId;
		}

		public SnowflakeIDGenerator()
		{
			// Try to use the Windows Installation ID hash to create a machine ID.
			var id = GetWindowsInstallGuid();
			// Math.Abs throws OverflowException if GetHashCode returns int.MinValue. Otherwise the
			// modulo keeps the result between 0 and 1023.
			machineId = System.Math.Abs(id.GetHashCode()) % (MaxMachineId + 1);
			if (machineId < 0 || machineId > MaxMachineId)
			{
				throw new ArgumentException($"Machine ID must be between 0 and {MaxMachineId}");
			}
		}

		public long GetUniqueID()
		{
			return GenerateId();
		}

		private long GenerateId()
		{
			// The lock is static, so every generator in the process shares it. The lock also
			// guards the per-instance sequence and lastTimestamp.
			lock (LockObject)
			{
				long timestamp = GetCurrentTimestamp();

				if (timestamp < lastTimestamp)
				{
					throw new InvalidOperationException("Clock moved backwards. Refusing to generate ID.");
				}

				// Within one millisecond the sequence counts 0 to 4095. The & mask wraps 4096 back
				// to 0, and that wrap means the millisecond is used up.
				if (timestamp == lastTimestamp)
				{
					sequence = (sequence + 1) & MaxSequence;
					if (sequence == 0)
					{
						// Spins until the clock passes lastTimestamp, so the reset sequence of 0
						// is paired with a new millisecond.
						timestamp = WaitForNextMillisecond(lastTimestamp);
					}
				}
				else
				{
					sequence = 0;
				}

				// Must be stored before the ID is composed, so the next call can compare against
				// the millisecond actually used.
				lastTimestamp = timestamp;

				// ID layout: [timestamp: 41 bits][machineId: 10 bits][sequence: 12 bits]
				return (timestamp << (MachineIdBits + SequenceBits)) |
					   (machineId << SequenceBits) |
					   sequence;
			}
		}

		private long GetCurrentTimestamp()
		{
			// Milliseconds since the custom epoch in UTC. For example, 1 second after the epoch
			// gives 10,000,000 ticks / 10,000 = 1000.
			return (DateTime.UtcNow.Ticks - Epoch) / TimeSpan.TicksPerMillisecond;
		}

		private long WaitForNextMillisecond(long lastTimestamp)
		{
			long timestamp;
			do
			{
				timestamp = GetCurrentTimestamp();
			} while (timestamp <= lastTimestamp);
			return timestamp;
		}
	}
}
