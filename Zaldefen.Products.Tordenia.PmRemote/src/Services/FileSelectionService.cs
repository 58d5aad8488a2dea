/*
 * File and folder pickers over the main window, run on the UI thread so that callers on worker
 * threads may wait on them. Extensions are given with or without the leading dot; each becomes one
 * filter. A cancelled picker gives null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Threading;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;

public static class FileSelectionService
{
    /// <summary>
    /// Asks where to save a file with the given default extension.
    /// </summary>
    public static Task<string> GetFilePath(string defaultExtension, List<string> extensions = null, string initialFileName = null) =>
        Dispatcher.UIThread.SafeInvokeAsync(() => new SaveFileDialog
        {
            DefaultExtension = defaultExtension?.TrimStart('.'),
            InitialFileName = initialFileName,
            Filters = Filters(extensions ?? new List<string> { defaultExtension }),
        }.ShowAsync());

    public static Task<string> OpenFilePath(string extension) => OpenFilePath(new List<string> { extension });

    /// <summary>
    /// Asks for one existing file, starting in initialDirectory when given.
    /// </summary>
    public static async Task<string> OpenFilePath(List<string> extensions, string initialDirectory = null) =>
        (await Dispatcher.UIThread.SafeInvokeAsync(() => new OpenFileDialog
        {
            AllowMultiple = false,
            Directory = initialDirectory,
            Filters = Filters(extensions),
        }.ShowAsync()))?.FirstOrDefault();

    public static Task<string> GetDirectory() =>
        Dispatcher.UIThread.SafeInvokeAsync(() => new OpenFolderDialog().ShowAsync());

    private static List<FileDialogFilter> Filters(IEnumerable<string> extensions) =>
        extensions.Where(x => !string.IsNullOrWhiteSpace(x))
            .Select(x => new FileDialogFilter { Name = x.TrimStart('.').ToUpperInvariant(), Extensions = new List<string> { x.TrimStart('.') } })
            .ToList();
}
