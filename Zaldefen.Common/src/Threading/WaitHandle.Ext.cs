/*
 * Extension methods that let any sequence of wait handles be passed to the WaitHandle static wait
 * methods, and let a single handle be awaited as a task. Each sequence is copied to an array
 * first, because the static methods take arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Zaldefen.Common.Threading;

public static class WaitHandleExtensions
{
    /// <summary>
    /// Blocks until every handle in the sequence is signalled; the timed overloads return false if
    /// the timeout passes first.
    /// </summary>
    public static bool WaitAll<C>(this C collection)
        where C : IEnumerable<WaitHandle> =>
        WaitHandle.WaitAll(collection.ToArray());

    public static bool WaitAll<C>(this C collection, int millisecondsTimeout)
        where C : IEnumerable<WaitHandle> =>
        WaitHandle.WaitAll(collection.ToArray(), millisecondsTimeout);

    public static bool WaitAll<C>(this C collection, int millisecondsTimeout, bool exitContext)
        where C : IEnumerable<WaitHandle> =>
        WaitHandle.WaitAll(collection.ToArray(), millisecondsTimeout, exitContext);

    public static bool WaitAll<C>(this C collection, TimeSpan timeout)
        where C : IEnumerable<WaitHandle> =>
        WaitHandle.WaitAll(collection.ToArray(), timeout);

    public static bool WaitAll<C>(this C collection, TimeSpan timeout, bool exitContext)
        where C : IEnumerable<WaitHandle> =>
        WaitHandle.WaitAll(collection.ToArray(), timeout, exitContext);

    /// <summary>
    /// Returns the signalled handle instead of its index; when several are signalled,
    /// WaitHandle.WaitAny reports the lowest index.
    /// </summary>
    public static H WaitAny<H, C>(this C collection)
        where H : WaitHandle
        where C : IEnumerable<H>
    {
        // The array is kept so the returned index can be mapped back to a handle.
        var arr = collection.ToArray();
        // An abandoned mutex in the set makes WaitAny throw AbandonedMutexException rather than
        // return.
        return arr[WaitHandle.WaitAny(arr)];
    }


    public static H? WaitAny<H, C>(this C collection, int millisecondsTimeout)
        where H : WaitHandle
        where C : IEnumerable<H>
    {
        var arr = collection.ToArray();
        var i = WaitHandle.WaitAny(arr, millisecondsTimeout);
        // WaitHandle.WaitTimeout marks an expired timeout and is mapped to null, so a null result
        // means no handle was signalled in time.
        return i != WaitHandle.WaitTimeout ? arr[i] : null;
    }

    public static H? WaitAny<H, C>(this C collection, int millisecondsTimeout, bool exitContext)
        where H : WaitHandle
        where C : IEnumerable<H>
    {
        var arr = collection.ToArray();
        var i = WaitHandle.WaitAny(arr, millisecondsTimeout, exitContext);
        return i != WaitHandle.WaitTimeout ? arr[i] : null;
    }

    public static H? WaitAny<H, C>(this C collection, TimeSpan timeout)
        where H : WaitHandle
        where C : IEnumerable<H>
    {
        var arr = collection.ToArray();
        var i = WaitHandle.WaitAny(arr, timeout);
        return i != WaitHandle.WaitTimeout ? arr[i] : null;
    }

    public static H? WaitAny<H, C>(this C collection, TimeSpan timeout, bool exitContext)
        where H : WaitHandle
        where C : IEnumerable<H>
    {
        var arr = collection.ToArray();
        var i = WaitHandle.WaitAny(arr, timeout, exitContext);
        return i != WaitHandle.WaitTimeout ? arr[i] : null;
    }

    /// <summary>
    /// Each WaitOneAsync overload blocks a thread-pool thread for the whole wait, so many pending
    /// waits tie up that many threads.
    /// </summary>
    public static async Task<bool> WaitOneAsync(this WaitHandle handle)
    {
        return await Task.Run(() => handle.WaitOne());
    }

    public static async Task<bool> WaitOneAsync(this WaitHandle handle, int millisecondsTimeout)
    {
        return await Task.Run(() => handle.WaitOne(millisecondsTimeout));
    }

    public static async Task<bool> WaitOneAsync(this WaitHandle handle, int millisecondsTimeout,
        bool exitContext)
    {
        return await Task.Run(() => handle.WaitOne(millisecondsTimeout, exitContext));
    }

    public static async Task<bool> WaitOneAsync(this WaitHandle handle, TimeSpan timeout)
    {
        return await Task.Run(() => handle.WaitOne(timeout));
    }

    public static async Task<bool> WaitOneAsync(this WaitHandle handle, TimeSpan timeout, bool exitContext)
    {
        return await Task.Run(() => handle.WaitOne(timeout, exitContext));
    }
}
