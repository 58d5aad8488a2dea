/*
 * Runs delegates on the Avalonia UI thread. If the caller already has dispatcher access, the
 * delegate runs inline; otherwise it is handed to the dispatcher. Overloads whose receiver is an
 * object or the delegate itself ignore that receiver and always use Dispatcher.UIThread, so any
 * object can call them as an extension.
 */
using Avalonia.Threading;

using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Zaldefen.Avalonia.Util;

public static class ThreadingUtils
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void SafeInvoke(this IDispatcher dispatcher, Action task)
    {
        // Off the UI thread, Post queues the action without waiting, so the caller may carry on
        // before it has run.
        if (dispatcher.CheckAccess())
            task?.Invoke();
        else
            dispatcher.Post(task);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void SafeInvoke(this object obj, Action task) => SafeInvoke(Dispatcher.UIThread, task);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void SafeInvoke(this Action method) => SafeInvoke(Dispatcher.UIThread, method);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Task SafeInvokeAsync(this Dispatcher dispatcher, Func<Task> method)
    {
        // On the UI thread the delegate's own task is returned, and a null method yields a null
        // task instead of one.
        if (dispatcher.CheckAccess())
            return method?.Invoke();
        else
            return dispatcher.InvokeAsync(method);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Task SafeInvokeAsync(this object obj, Func<Task> method) => SafeInvokeAsync(Dispatcher.UIThread, method);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Task SafeInvokeAsync(this Func<Task> method) => SafeInvokeAsync(Dispatcher.UIThread, method);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Task<T> SafeInvokeAsync<T>(this Dispatcher dispatcher, Func<Task<T>> method)
    {
        // Same pattern as the non-generic overload, with the delegate's result of type T passed
        // through.
        if (dispatcher.CheckAccess())
            return method?.Invoke();
        else
            return dispatcher.InvokeAsync(method);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Task<T> SafeInvokeAsync<T>(this object obj, Func<Task<T>> method) => SafeInvokeAsync(Dispatcher.UIThread, method);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Task<T> SafeInvokeAsync<T>(this Func<Task<T>> method) => SafeInvokeAsync(Dispatcher.UIThread, method);
}
