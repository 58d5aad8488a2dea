/*
 * Finds export plugins by loading every DLL in the Plugins folder and passing each assembly to the
 * inherited ScanAssembly. The folder path is relative, so it resolves against the current working
 * directory. Loading happens once, in the constructor, and a missing folder leaves no plugins.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Zaldefen.Common.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;

public sealed class TestDataExportServiceLocator : PluginLoaderBase<ITestDataExportService>
{
    private const string REG_KEY = @"Software\SelnoLio\Jalviria Remote Manager\Plugins";
    private const string REG_VAL_PTH = "InstallPath";
    private const string REG_VAL_DLL = "Files";
    private const string REG_VAL_NAM = "PluginName";
    private const string REG_VAL_VER = "ApiVersion";

    private static DirectoryInfo PluginDir { get; } = new(@"Plugins");

    public TestDataExportServiceLocator()
    {
        if (PluginDir.Exists)
        {
            foreach (var dll in PluginDir.GetFiles("*.dll"))
            {
                // Assembly.LoadFrom throws for a file that is not a .NET assembly; such a file
                // is skipped.
                Assembly asm;
                try
                {
                    asm = Assembly.LoadFrom(dll.FullName);
                }
                catch (System.BadImageFormatException)
                {
                    continue;
                }
                this.ScanAssembly(asm);
            }
        }
    }

    /// <summary>
    /// Because of the Conditional attribute, calls to this method are removed from non-DEBUG
    /// builds.
    /// </summary>
    [Conditional("DEBUG")]
    private void AddDebugDirectories()
    {
        foreach (var di in new DirectoryInfo[] 
        {
            new (@"..\..\..\..\PmRemote.Plugin.Dummy\bin\Debug\net8.0"),
            new (@"..\..\..\..\PmRemote.Plugin.VELDAREN\bin\Debug\net8.0"),
            new (@"..\..\..\..\PmRemote.Plugin.JALVONEX\bin\Debug\net8.0")
        })
        {
            if (di.Exists) this.ScanDirectory(di);
        }
    }
}
