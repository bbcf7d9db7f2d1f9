// Stand-in for the iOS host's main thread: one thread that runs, in order, what it is handed.
// Awaits started on it resume on it, as they do on iOS's main thread.
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Xamarin.Forms.Platform.iOS
{
    static class MainThread
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly Thread thread = Start();

        public static bool IsCurrent => Thread.CurrentThread == thread;

        public static void BeginInvoke(Action action) => queue.Add(action);

        public static void Invoke(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    done.Set();
                });
                done.Wait();
            }
            error?.Throw();
        }

        static Thread Start()
        {
            var t = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new Context());
                foreach (var action in queue.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true, Name = "main" };
            t.Start();
            return t;
        }

        class Context : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => BeginInvoke(() => d(state));
        }
    }
}
