// Part of the host: a stand-in for the phone platform head (headless Xamarin.Forms) that starts the app here.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace DrPrescription.Host
{
    /// <summary>
    /// The main loop of the stand-in platform: a SynchronizationContext over a queue. Posts from
    /// any thread (BeginInvokeOnMainThread, timers, await continuations) wait in the queue until
    /// the thread that owns the loop pumps it; an exception thrown by a posted callback (an async
    /// void handler's exception among them) comes out of Pump. Async void methods started on the
    /// loop are counted, so Pump knows when work is still under way.
    /// </summary>
    public sealed class HostMainLoop : SynchronizationContext
    {
        readonly Queue<KeyValuePair<SendOrPostCallback, object>> queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();
        readonly object gate = new object();
        int operations;

        public int ThreadId { get; private set; }

        /// <summary>
        /// Async void methods started on the loop and not yet ended.
        /// </summary>
        public int PendingOperations
        {
            get { return Volatile.Read(ref operations); }
        }

        public bool IsOnLoopThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == ThreadId; }
        }

        /// <summary>
        /// Makes the calling thread the main thread and installs the loop as its context.
        /// </summary>
        public void Attach()
        {
            ThreadId = Thread.CurrentThread.ManagedThreadId;
            SetSynchronizationContext(this);
        }

        /// <summary>
        /// Drops whatever a previous run left in the queue.
        /// </summary>
        public void Reset()
        {
            lock (gate)
            {
                queue.Clear();
                operations = 0;
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (gate)
            {
                queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
                Monitor.PulseAll(gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsOnLoopThread)
            {
                d(state);
                return;
            }

            using (var done = new ManualResetEventSlim())
            {
                ExceptionDispatchInfo error = null;
                Post(s =>
                {
                    try
                    {
                        d(s);
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    done.Set();
                }, state);
                done.Wait();
                error?.Throw();
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref operations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
            lock (gate)
            {
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>
        /// Runs the queued callbacks on the calling thread until the loop is idle: the queue is
        /// empty and nothing new arrives within a short grace time (longer while async void work
        /// is still pending, unless <paramref name="waitingForUser"/> says that work waits for an
        /// answer from the user). Gives up after <paramref name="timeout"/>.
        /// </summary>
        public void Pump(TimeSpan timeout, Func<bool> waitingForUser)
        {
            Attach();
            DateTime end = DateTime.UtcNow + timeout;
            DateTime lastActivity = DateTime.UtcNow;
            while (true)
            {
                KeyValuePair<SendOrPostCallback, object> next;
                lock (gate)
                {
                    while (queue.Count == 0)
                    {
                        int pending = PendingOperations;
                        int grace = (pending > 0 && !waitingForUser()) ? 1000 : 50;
                        DateTime now = DateTime.UtcNow;
                        TimeSpan idle = now - lastActivity;
                        if (now >= end || idle.TotalMilliseconds >= grace)
                        {
                            return;
                        }
                        Monitor.Wait(gate, TimeSpan.FromMilliseconds(grace) - idle);
                        if (PendingOperations != pending)
                        {
                            lastActivity = DateTime.UtcNow;
                        }
                    }
                    next = queue.Dequeue();
                }
                next.Key(next.Value);
                lastActivity = DateTime.UtcNow;
            }
        }
    }
}
