/*
 * Access to files on the PowerMaster's storage, with paths relative to its root, as
 * PowerMasterFileSystemService uses it.
 */
using System.IO;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data
{
    public interface IPowerMasterFileSystemProvider
    {
        FileInfo GetFile(string filePath);
        bool SendFile(FileInfo toTransfer, string toLocation);
        bool FileExists(string filePath);
        bool DirectoryExists(string dirPath);
    }
}
