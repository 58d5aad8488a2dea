/*
 * Stand-in for OpenNETCF's RAPI, the desktop side of ActiveSync. The docked device's file system is
 * a folder named by the environment variable RAPI_DEVICE_ROOT: the device is present when that
 * folder exists, and a device path such as \PowerMaster\Database.sdf is the file under it. Copies
 * go between that folder and the desktop paths given.
 */
namespace OpenNETCF.Desktop.Communication;

public class RAPI
{
    private static string? DeviceRoot => Environment.GetEnvironmentVariable("RAPI_DEVICE_ROOT");

    public bool DevicePresent => DeviceRoot is { Length: > 0 } root && Directory.Exists(root);

    public bool Connected { get; private set; }

    public void Connect()
    {
        if (!DevicePresent)
            throw new InvalidOperationException("No device is connected.");
        Connected = true;
    }

    public void Disconnect() => Connected = false;

    public void CopyFileFromDevice(string localFile, string remoteFile) =>
        File.Copy(DevicePath(remoteFile), localFile, true);

    public void CopyFileToDevice(string localFile, string remoteFile, bool overwrite)
    {
        var target = DevicePath(remoteFile);
        Directory.CreateDirectory(Path.GetDirectoryName(target)!);
        File.Copy(localFile, target, overwrite);
    }

    private string DevicePath(string remoteFile)
    {
        if (!Connected)
            throw new InvalidOperationException("Not connected to the device.");
        return Path.Combine(DeviceRoot!, remoteFile.Replace('\\', '/').TrimStart('/'));
    }
}
