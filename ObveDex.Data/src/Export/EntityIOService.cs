using ObveDex.Data.Entities.Tests;

namespace ObveDex.Data.Export
{
    /// <summary>
    /// Defines operations related to importing and exporting master test records.
    /// </summary>
    public class EntityIOService
	{
		/// <summary>
		/// This always returns true. Nothing is written to the file, and the catch path cannot be
		/// reached.
		/// </summary>
		public bool Export(string filePath, IEnumerable<MasterTestRecord> toExport)
		{
			try
			{
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}
		
		/// <summary>
		/// This always returns true without reading the file.
		/// </summary>
		public bool Import(string filePath)
		{
			try
			{
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}
	}
}
