/*
 * The folder where the app keeps its own files (licence store, analyzer database copies, lab
 * calibration state): a hidden ".PRM" folder in the user's local application data, created on first
 * use. A relative path is resolved inside it.
 */
using System;
using System.IO;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;

public static class HiddenFileLocationService
{
    public static string GetAppDataFolder()
    {
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), ".PRM");
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string GetAppDataFolder(string relativePath) => Path.Combine(GetAppDataFolder(), relativePath);
}
