/*
 * Gives static access to files on the PowerMaster drive through one provider, created lazily by
 * the factory, which always returns the mass-storage provider. That provider finds the root anew
 * on every call by scanning ready removable drives for one holding PowerMaster.exe at its root,
 * then resolves each path relative to it. The existence checks return false when no such drive is
 * present, and GetFile returns null. SendFile copies a host file onto the drive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data
{
    public class PowerMasterFileSystemService
    {
        /// <summary>
        /// Current PM System Provider.
        /// </summary>
        private static IPowerMasterFileSystemProvider provider;
        private static IPowerMasterFileSystemProvider Provider
        {
            get
            {
                // Created on first use and reused for every later call.
                if (provider == null)
                    provider = PowerMasterFileSystemFactory.GetProvider();
                return provider;
            }
        }

        /// <summary>
        /// Gets a file from the current file system.
        /// </summary>
        /// <param name="filePath">Path to the file to the current system</param>
        /// <returns>FileInfo holding file or null if file cannont be found</returns>
        public static FileInfo GetFile(string filePath)
        {
            return Provider.GetFile(filePath);
        }

        /// <summary>
        /// Used to send off a file from the host system to the PowerMasters remote storage. (Current device or remote server)
        /// </summary>
        /// <param name="toTransfer">File to transfer</param>
        /// <param name="toLocation">location on the remote storage system to send off to. (Only inlcude root relative path)</param>
        /// <returns></returns>
        public static bool SendFile(FileInfo toTransfer, string toLocation)
        {
            return Provider.SendFile(toTransfer, toLocation);
        }

        /// <summary>
        /// Gets if file exists in current run mode.
        /// </summary>
        /// <param name="filePath">Filepath To check</param>
        /// <returns>Whether or not this file exists</returns>
        public static bool FileExists(string filePath)
        {
            return Provider.FileExists(filePath);
        }

        /// <summary>
        /// Gets if directory exists in current run mode.
        /// </summary>
        /// <param name="dirPath">Directory path to check</param>
        /// <returns>Whether or not that directory exists</returns>
        public static bool DirectoryExists(string dirPath)
        {
            return Provider.DirectoryExists(dirPath);
        }
    }

    /// <summary>
    /// File system provider that uses a plugged in windows mass storage device.
    /// </summary>
    public class MassStorageDeviceFileSystemProvider : IPowerMasterFileSystemProvider
    {
        protected const string PM_DIR = "PowerMaster";
        protected const string PM_SDF = "PowerMasterDatabase.sdf";
        protected const string PM_EXE = "PowerMaster.exe";

        public bool DirectoryExists(string dirPath)
        {
            DirectoryInfo root = GetPowerMasterRoot();
            if (root == null)
                return false;
            // A rooted dirPath makes Path.Combine return dirPath itself, so the check then ignores
            // the drive root.
            string testDir = Path.Combine(root.FullName, dirPath);
            if (Directory.Exists(testDir))
                return true;
            return false;
        }

        public bool FileExists(string filePath)
        {
            DirectoryInfo pmRoot = GetPowerMasterRoot();
            if (pmRoot == null)
                return false;

            string testFile = Path.Combine(pmRoot.FullName, filePath);
            if (File.Exists(testFile))
                return true;

            return false;
        }

        public FileInfo GetFile(string filePath)
        {
            try
            {
                DirectoryInfo pmRoot = GetPowerMasterRoot();

                // Without a drive pmRoot is null and reading FullName throws. The catch absorbs
                // that, so null comes back just as for a missing file.
                string testFile = Path.Combine(pmRoot.FullName, filePath);

                if (File.Exists(testFile))
                    return new FileInfo(testFile);
            }
            catch { }

            return null;
        }

        public bool SendFile(FileInfo toTransfer, string toLocation)
        {
            DirectoryInfo pmRoot = GetPowerMasterRoot();
            if (pmRoot == null)
                return false;
            string destLocation = Path.Combine(pmRoot.FullName, toLocation);

            // The copy happens only when the combined path already exists as a directory;
            // otherwise the method returns false. CopyTo is called without overwrite and outside
            // any try, so its exceptions reach the caller.
            if (Directory.Exists(destLocation))
            {
                toTransfer.CopyTo(Path.Combine(destLocation, toTransfer.Name));
                return true;
            }

            return false;
        }


        /// <summary>
        /// Gets the root driectory when at least one mass sotrage device is plugged in that has PowerMaster.exe in it.
        /// </summary>
        /// <returns>root to the directory or null if no device is applicable</returns>
        private DirectoryInfo GetPowerMasterRoot()
        {
            // Drives are checked in the order DriveInfo.GetDrives returns them and the first match
            // wins, so with two such drives the earlier one is always used. A drive unplugged
            // between calls changes the result.
            foreach (DirectoryInfo d in DriveInfo.GetDrives().Where(x => x.IsReady && x.DriveType == DriveType.Removable).Select(x => x.RootDirectory))
            {
                FileInfo exe = new FileInfo(Path.Combine(d.FullName, PM_EXE));
                if (exe.Exists)
                    return d;
            }

            return null;
        }
    }

    /// <summary>
    /// Provider for Powermsater IO.
    /// </summary>
    public static class PowerMasterFileSystemFactory
    {
        /// <summary>
        /// Gets the current file system provider.
        /// </summary>
        /// <returns></returns>
        public static IPowerMasterFileSystemProvider GetProvider()
        {
            // Always the mass-storage provider; PowerMasterFileSystemService caches the first
            // instance.
            return new MassStorageDeviceFileSystemProvider();
        }
    }
}
