/*
 * Stores a file's bytes as an entity with a generated Guid key and a creation time. Reads wrap the
 * current bytes, or an empty array when Data is null, in a read-only stream. Writes go to a memory
 * stream whose contents replace Data only when that stream is disposed.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ObveDex.Data.Entities.Tests.Files
{
	public class DataFile
	{
		[Key]
		[Required]
		public Guid Id { get; internal set; }

		[Required]
		public DateTimeOffset Created { get; internal set; }

		[NotMapped]
		public int Length => Data?.Length ?? 0;

		public byte[] Data { get; set; }

		public DataFile()
			: this(DateTimeOffset.UtcNow)
		{
		}

		public DataFile(DateTimeOffset created)
		{
			Id = Guid.NewGuid();
			Created = created;
		}

		public virtual Stream OpenRead()
		{
			return new MemoryStream(Data ?? Array.Empty<byte>(), false);
		}

		public virtual Stream OpenWrite()
		{
			return new DataFileStream(this);
		}

		protected class DataFileStream : MemoryStream
		{
			protected readonly DataFile file;

			public DataFileStream(DataFile file)
				: base()
			{
				this.file = file;
			}

			protected override void Dispose(bool disposing)
			{
				// Data stays unchanged until the write stream is disposed, so callers must dispose
				// it for the bytes to be kept.
				if (disposing)
					file.Data = ToArray();
				base.Dispose(disposing);
			}
		}
	}
}
