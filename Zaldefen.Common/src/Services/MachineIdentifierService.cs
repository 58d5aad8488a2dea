/*
 * Reads the MachineGuid value from the local machine registry as a string, or returns an empty
 * string if the key or value is absent.
 */
using Microsoft.Win32;

namespace Zaldefen.Common.Services;

public class MachineIdentifierService
{
    public static string GetMachineGuid()
    {
        var machineGuid = string.Empty;

        using var localMachineRegistryKey =
            Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography");
        if (localMachineRegistryKey != null)
        {
            var valueObject = localMachineRegistryKey.GetValue("MachineGuid");
            if (valueObject != null)
                machineGuid = valueObject.ToString();
        }

        return machineGuid;
    }
}
