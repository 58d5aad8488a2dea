/*
 * Declares loading and saving either a single item or a sequence of reference-type items at a
 * path, with a bool result for each call.
 */
using System.Collections.Generic;

namespace Zaldefen.Common.IO;

public interface ISaveSystem<T> where T : class
{
    bool Load(out IEnumerable<T> buffer, string path);

    bool Load(out T buffer, string path);

    bool Save(IEnumerable<T> buffer, string path);

    bool Save(T buffer, string path);
}
