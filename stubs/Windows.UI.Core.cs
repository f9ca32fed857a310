// Stand-in for the Windows Runtime's Windows.UI.Core: the app's one UI thread (CoreDispatcher).
// A single-threaded dispatcher runs posted work in order; its SynchronizationContext counts the
// async void operations in flight, so that Run - each thing a host does - returns only when all
// the work it started (async void handlers, their awaits, RunAsync callbacks) has finished.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace Windows.UI.Core
{
    public enum CoreDispatcherPriority { Idle = -2, Low = -1, Normal = 0, High = 1 }

    public delegate void DispatchedHandler();

    public sealed class VisibilityChangedEventArgs
    {
        public bool Visible { get; internal set; }
    }

    public sealed class CoreDispatcher
    {
        private readonly object gate = new object();
        private readonly Queue<Action> pending = new Queue<Action>();
        private readonly Thread thread;
        private bool running;
        private int operations;
        private Exception error;

        public CoreDispatcher()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "UI thread" };
            thread.Start();
        }

        public bool HasThreadAccess
        {
            get { return Thread.CurrentThread == thread; }
        }

        public Task RunAsync(CoreDispatcherPriority priority, DispatchedHandler agileCallback)
        {
            var done = new TaskCompletionSource<bool>();
            // The priority is ignored: every callback joins the one queue and runs in posting
            // order. The Windows Runtime dispatcher runs higher-priority work first.
            Post(() =>
            {
                try { agileCallback(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task;
        }

        /// <summary>Host: runs the action on the UI thread and returns when all the work it started has finished.</summary>
        public void Run(Action action)
        {
            if (HasThreadAccess)
            {
                action();
                return;
            }
            lock (gate)
            {
                pending.Enqueue(action);
                Monitor.PulseAll(gate);
                while (pending.Count > 0 || running || operations > 0)
                    Monitor.Wait(gate);
                Exception e = error;
                error = null;
                if (e != null) ExceptionDispatchInfo.Capture(e).Throw();
            }
        }

        private void Post(Action action)
        {
            lock (gate)
            {
                pending.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UIContext(this));
            while (true)
            {
                Action next;
                lock (gate)
                {
                    while (pending.Count == 0) Monitor.Wait(gate);
                    next = pending.Dequeue();
                    running = true;
                }
                try { next(); }
                catch (Exception e) { lock (gate) { if (error == null) error = e; } }
                lock (gate)
                {
                    running = false;
                    Monitor.PulseAll(gate);
                }
            }
        }

        private sealed class UIContext : SynchronizationContext
        {
            private readonly CoreDispatcher dispatcher;

            public UIContext(CoreDispatcher dispatcher) { this.dispatcher = dispatcher; }

            public override void Post(SendOrPostCallback d, object state) { dispatcher.Post(() => d(state)); }

            public override SynchronizationContext CreateCopy() { return this; }

            public override void OperationStarted()
            {
                lock (dispatcher.gate) dispatcher.operations++;
            }

            public override void OperationCompleted()
            {
                lock (dispatcher.gate)
                {
                    dispatcher.operations--;
                    Monitor.PulseAll(dispatcher.gate);
                }
            }
        }
    }
}
