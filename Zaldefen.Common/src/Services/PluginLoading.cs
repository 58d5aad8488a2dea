/*
 * Discovers plugin classes in assemblies on disk: each DLL is loaded into its own
 * PluginLoadContext, whose dependency resolver finds that DLL's managed and native dependencies,
 * and its public concrete subclasses of T carrying a ZaldefenPluginAttribute are recorded under
 * the attribute's Guid. Files whose load or scan throws go into IncompatibleLibs instead. The
 * loader then acts as a read-only Guid-to-Type dictionary, and GetServices creates an instance of
 * each found type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace Zaldefen.Common.Services;

public class PluginLoadContext : AssemblyLoadContext
{
    private AssemblyDependencyResolver _resolver;

    public PluginLoadContext(string pluginPath)
    {
        _resolver = new AssemblyDependencyResolver(pluginPath);
    }

    /// <summary>
    /// Returning null lets the runtime fall back to the default load context, so assemblies the
    /// resolver cannot place, such as shared framework ones, come from there.
    /// </summary>
    protected override Assembly? Load(AssemblyName assemblyName)
    {
        string? assemblyPath = _resolver.ResolveAssemblyToPath(assemblyName);
        if (assemblyPath != null)
        {
            return LoadFromAssemblyPath(assemblyPath);
        }

        return null;
    }

    protected override nint LoadUnmanagedDll(string unmanagedDllName)
    {
        string? libraryPath = _resolver.ResolveUnmanagedDllToPath(unmanagedDllName);
        if (libraryPath != null)
        {
            return LoadUnmanagedDllFromPath(libraryPath);
        }

        // IntPtr.Zero likewise leaves native libraries the resolver cannot find to the runtime's
        // default probing.
        return IntPtr.Zero;
    }
}

/// <summary>
/// Given a base type, finds all public instantiable subclasses of that type
/// that are marked with a <see cref="ZaldefenPluginAttribute"/>.
/// </summary>
public class PluginLoaderBase<T> : IPluginLoader<T>, IReadOnlyDictionary<Guid, Type>
    where T : class
{
    private readonly Dictionary<Guid, Type> types = new();
    private readonly HashSet<FileInfo> badAssemblies = new();
    private static readonly Type tType = typeof(T);

    public IReadOnlyCollection<FileInfo> IncompatibleLibs => badAssemblies;

    public IReadOnlyDictionary<Guid, Type> Types => types;

    public IEnumerable<Guid> Keys => Types.Keys;

    public IEnumerable<Type> Values => Types.Values;

    public int Count => Types.Count;

    public Type this[Guid key] => Types[key];

    protected void ScanDirectory(DirectoryInfo source)
    {
        // A missing directory is ignored; an existing one is searched recursively, and every DLL
        // found gets its own load context.
        if (!source.Exists) //exit if this directory doesn't exist
            return;
        foreach (var dll in source.GetFiles("*.dll", SearchOption.AllDirectories))
        {
            var loadContext = new PluginLoadContext(dll.FullName);
            ScanAssembly(loadContext, dll);
        }
    }

    protected void ScanAssembly(FileInfo dll)
    {
        var loadContext = new PluginLoadContext(dll.FullName);
        ScanAssembly(loadContext, dll);
    }

    protected void ScanAssembly(string dirName, IEnumerable<FileInfo> dlls)
    {
        foreach (FileInfo dll in dlls)
        {
            ScanAssembly(dll);
        }
    }

    /// <summary>
    /// Any exception, such as a bad image, a type that fails to load in GetTypes or a duplicate
    /// plugin Guid from Dictionary.Add, marks the file incompatible; plugin types added before the
    /// failure stay registered.
    /// </summary>
    protected void ScanAssembly(PluginLoadContext loadContext, FileInfo dll)
    {
        try
        {
            Trace.WriteLine("Scanning assembly '" + dll.FullName + "' for plugins implementing type " + typeof(T).FullName, "PluginLoaderBase");
            ScanAssembly(loadContext.LoadFromAssemblyPath(dll.FullName));
        }
        catch
        {
            Trace.WriteLine($"An error occurred processing assembly:  {dll}");
                //bit of a hack since we don't know what the exception actually is.
            badAssemblies.Add(dll);
        }
    }

    protected void ScanAssembly(Assembly ass)
    {
        var ltypes = ass.GetTypes().Where(Filter);
        //do the plugin lookup
        foreach (var childType in ltypes)
        {
            var childAttr = childType.GetCustomAttribute<ZaldefenPluginAttribute>();
            if (childAttr is not null)
            {
                Trace.WriteLine($"Found plugin class {childType.FullName} implementing plugin type {typeof(T).FullName} in '{ass.FullName}'", "PluginLoaderBase");
                this.types.Add(childAttr.Guid, childType);
            }
        }
    }

    /// <summary>
    /// IsPublic is true only for top-level public types, so nested classes are never picked up even
    /// when declared public.
    /// </summary>
    private static bool Filter(Type t)
    {
        return
            t.IsAssignableTo(tType) &&
            t.IsPublic &&
            t.IsClass &&
            !t.IsAbstract;
    }

    /// <summary>
    /// Instances are created lazily on each enumeration through the parameterless constructor, so
    /// enumerating twice yields new objects.
    /// </summary>
    public IEnumerable<T> GetServices() =>
        types.Select(x => Activator.CreateInstance(x.Value) as T)!;

    public bool ContainsKey(Guid key) =>
        Types.ContainsKey(key);

    public bool TryGetValue(Guid key, [MaybeNullWhen(false)] out Type value) =>
        Types.TryGetValue(key, out value);

    public IEnumerator<KeyValuePair<Guid, Type>> GetEnumerator() =>
        Types.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() =>
        ((System.Collections.IEnumerable)Types).GetEnumerator();
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public sealed class ZaldefenPluginAttribute : Attribute
{
    public Guid Guid { get; }

    /// <summary>
    /// Guid.Parse throws FormatException for a malformed string when the attribute is instantiated,
    /// which happens while a scan reads it.
    /// </summary>
    public ZaldefenPluginAttribute(string guid) : this(Guid.Parse(guid)) { }

    public ZaldefenPluginAttribute(Guid guid)
    {
        Guid = guid;
    }
}
