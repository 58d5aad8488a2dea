/*
 * The rest of SnowflakeIDGenerator: the machine's installation GUID that the default
 * constructor hashes into the machine ID. On Windows it is the registry's MachineGuid; where
 * there is no registry, the OS machine id (/etc/machine-id), else a GUID made from the host name.
 */
using System.Security.Cryptography;
using System.Text;
using Zaldefen.Common.Services;

namespace Zaldefen.Common
{
	public partial class SnowflakeIDGenerator
	{
		private static Guid GetWindowsInstallGuid()
		{
			if (OperatingSystem.IsWindows() && Guid.TryParse(MachineIdentifierService.GetMachineGuid(), out var guid))
				return guid;
			try
			{
				if (File.Exists("/etc/machine-id") && Guid.TryParse(File.ReadAllText("/etc/machine-id").Trim(), out guid))
					return guid;
			}
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
			return new Guid(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)));
		}
	}
}
