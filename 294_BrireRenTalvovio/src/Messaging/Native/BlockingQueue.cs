/*
 * A thread-safe FIFO queue: producers call Enqueue and consumers call Dequeue, which blocks using
 * Monitor.Wait and Pulse on the backing queue's SyncRoot. Close clears the open flag and stores an
 * optional exception to rethrow. It then either purges the items or wakes every waiter. After
 * closing, producers are refused at once, but consumers are refused only when the queue is empty,
 * so a queue closed without a purge can still be drained.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;
using BrireRen.Talvovio.Messaging.SDT;

namespace BrireRen.Talvovio.Messaging.Native {
  internal class BlockingQueue<T> where T : class {
    private Queue<T> BackingQueue;
    private volatile bool open;
    private readonly Object SyncRoot;
    /// <summary>
    /// Both guards rethrow this once the queue is closed, so callers see the closing cause instead
    /// of the generic InvalidOperationException.
    /// </summary>
    private volatile Exception ClosedException;

    private void GuardAgainstClosedForProducers() {
      if (!open) {
        if (ClosedException != null) {
          throw ClosedException;
        }
        throw new InvalidOperationException("Queue is not open");
      }
    }

    private void GuardAgainstClosedForConsumers() {
      if (!open && (BackingQueue.Count == 0)) {
        if (ClosedException != null) {
          throw ClosedException;
        }
        throw new InvalidOperationException("Queue is not open");
      }
    }

    public BlockingQueue(int capacity) {
      BackingQueue = new Queue<T>(capacity);
      // All locking and signalling share the backing queue's own SyncRoot object.
      SyncRoot = ((System.Collections.ICollection)BackingQueue).SyncRoot;
      open = true;
    }

    public BlockingQueue() {
      BackingQueue = new Queue<T>();
      SyncRoot = ((System.Collections.ICollection)BackingQueue).SyncRoot;
      open = true;
    }

    ~BlockingQueue() {
      Close();
    }

    public void Clear() {
      lock (SyncRoot) {
        BackingQueue.Clear();
        Monitor.PulseAll(SyncRoot);
      }
    }
    public void Close() {
      Close(null, true);
    }

    public void Close(Exception closedException) {
      Close(closedException, true);
    }

    public void Close(Exception closedException, bool purgeQueueMessages) {
      lock (SyncRoot) {
        open = false;
        ClosedException = closedException;
        if (purgeQueueMessages) {
          // Clear takes the same monitor again, which Monitor allows, and its PulseAll wakes every
          // waiter.
          Clear();
        } else {
          Monitor.PulseAll(SyncRoot);
        }
      }
    }

    public T Dequeue(TimeSpan timeout) {
      // The timeout is clamped to Int32.MaxValue milliseconds; TimeSpan.Zero becomes 0, which
      // Dequeue(int) treats as wait forever.
      return Dequeue((int)Math.Min(timeout.TotalMilliseconds, Int32.MaxValue));
    }

    public T DequeueNoWait() {
      return Dequeue(-1);
    }

    /// <summary>
    /// A timeout of 0 waits until an item arrives or the queue closes, checking again after each
    /// wakeup. A positive timeout waits at most once, so a wakeup from Clear or an expiry falls
    /// through. A negative value does not wait.
    /// </summary>
    public T Dequeue(int timeout) {
      lock (SyncRoot) {
        if (timeout >= 0) {
          if (timeout == 0) {
            while (open && (BackingQueue.Count == 0)) {
              Monitor.Wait(SyncRoot);
            }
          } else {
            if (open && (BackingQueue.Count == 0)) {
              Monitor.Wait(SyncRoot, timeout);
            }
          }
        }
        GuardAgainstClosedForConsumers();
        try {
          // If the queue is open but empty, for example after a timed wait expires, Queue.Dequeue
          // throws and the catch turns that into null.
          return BackingQueue.Dequeue();
        } catch (InvalidOperationException) {
          return default(T);
        }
      }
    }



    public void Enqueue(T obj) {
      lock (SyncRoot) {
        GuardAgainstClosedForProducers();
        BackingQueue.Enqueue(obj);
        // Pulse wakes one waiting consumer, matching the one item added.
        Monitor.Pulse(SyncRoot);
      }
    }

    public bool HasMore() {
      lock (SyncRoot) {
        return BackingQueue.Count > 0;
      }
    }

    public int Count {
      get {
        lock (SyncRoot) {
          return BackingQueue.Count;
        }
      }
    }
  }
}
