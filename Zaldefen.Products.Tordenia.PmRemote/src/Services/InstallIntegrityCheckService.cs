/*
 * Checks the installed program files: every .dll in the program folder must be a readable .NET
 * assembly. Files that are not (truncated, overwritten, unreadable) are reported as corrupted.
 * Native libraries live under runtimes/ and are not checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;

public record InstallCheckResult(bool HasError, IReadOnlyList<string> CorruptedFiles);

public static class InstallIntegrityCheckService
{
    public static InstallCheckResult ExecuteCheck()
    {
        var corrupted = new List<string>();
        foreach (var file in Directory.EnumerateFiles(AppContext.BaseDirectory, "*.dll"))
        {
            try
            {
                AssemblyName.GetAssemblyName(file);
            }
            catch (Exception e) when (e is BadImageFormatException or IOException or UnauthorizedAccessException)
            {
                corrupted.Add(Path.GetFileName(file));
            }
        }
        return new InstallCheckResult(corrupted.Count > 0, corrupted);
    }
}
