/*
 * A DataFile keyed additionally by a unique, nullable LegacyId, which is filled in only by the
 * constructor taking a creation time.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace ObveDex.Data.Entities.Tests.Files
{
    [Index(nameof(LegacyId), IsUnique = true)]
	public class WaveformFile : DataFile
	{
		public WaveformFile()
			: base()
		{
		}

		public WaveformFile(DateTimeOffset created, long legacyId)
			: base (created)
		{
			LegacyId = legacyId;
		}

		public long? LegacyId { get; internal set; }
	}
}
