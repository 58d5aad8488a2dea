/*
 * Read-only map from Guid to Type that also yields service instances of T.
 */
using System;
using System.Collections.Generic;

namespace Zaldefen.Common.Services;

public interface IPluginLoader<T> : IReadOnlyDictionary<Guid, Type> where T : class
{
    IEnumerable<T> GetServices();
}
