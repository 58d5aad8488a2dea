/*
 * Extensions that open Avalonia's save, open-file and open-folder dialogs with the desktop main
 * window as their parent, and one helper that turns a single file choice into a FileInfo.
 */
using Avalonia.Controls;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Zaldefen.Avalonia.Services;

public static class FileSystemDialogExtensions
{
    public static async Task<string> ShowAsync(this SaveFileDialog dialog) => await dialog.ShowAsync(AvaloniaExtenstions.GetMainWindow());

    public static async Task<string[]> ShowAsync(this OpenFileDialog dialog) => await dialog.ShowAsync(AvaloniaExtenstions.GetMainWindow());

    public static async Task<string> ShowAsync(this OpenFolderDialog dialog) => await dialog.ShowAsync(AvaloniaExtenstions.GetMainWindow());

    public static async Task<FileInfo> GetSingleFileAsync(this OpenFileDialog dialog)
    {
        // Only one file can be picked, so the first entry is the whole answer.
        dialog.AllowMultiple = false;
        // The null-conditional covers a cancelled dialog that returns null, and FirstOrDefault
        // covers an empty array; a blank name also gives null.
        var fileName = (await dialog.ShowAsync())?.FirstOrDefault();
        return string.IsNullOrWhiteSpace(fileName) ? null : new FileInfo(fileName);
    }
}
