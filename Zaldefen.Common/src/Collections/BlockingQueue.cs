/*
 * Thread-safe FIFO queue whose consumers block until an item arrives or a timeout elapses. The
 * inner queue serves as the Monitor lock, and Enqueue pulses one waiter per item added.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Zaldefen.Common.Collections;

public sealed class BlockingQueue<T>
{
    private readonly Queue<T> buffer = new();

    public bool TryDequeue(out T value, int timeout)
    {
        value = default;

        lock (buffer)
        {
            // A loop rather than an if, because a woken thread may find the item already taken by
            // another consumer. Each Wait is given the full timeout again.
            while (buffer.Count < 1)
            {
                if (!Monitor.Wait(buffer, timeout))
                {
                    return false;
                }
            }

            value = buffer.Dequeue();
            return true;
        }
    }

    public bool TryDequeue(out T value, TimeSpan timeout)
    {
        // The cast drops fractional milliseconds. An infinite TimeSpan becomes -1, which makes
        // Monitor.Wait block indefinitely.
        return TryDequeue(out value, (int) timeout.TotalMilliseconds);
    }

    public void Enqueue(T value)
    {
        lock (buffer)
        {
            buffer.Enqueue(value);
            Monitor.Pulse(buffer);
        }
    }
}
