/*
 * Small task helpers. DoNotAwait discards a task, EmptyIfNull turns a null task into a completed
 * default result, and StartNew queues work on the default scheduler.
 */
using System.Threading.Tasks;

namespace System.Threading.Tasks
{
    internal static class TaskExtensions
    {
        /// <summary>
        /// Does nothing with the task, so any exception it raises goes unobserved.
        /// </summary>
        public static void DoNotAwait(this Task task) { }

        public static Task<T> EmptyIfNull<T>(this Task<T> task) => task ?? Task.FromResult(default(T));
    }

    public static class TaskUtilities
    {
        /// <summary>
        /// Passing TaskScheduler.Default runs the work on the thread pool even when called from
        /// code running under another scheduler. A token cancelled before start keeps the work from
        /// running.
        /// </summary>
        public static Task StartNew(Action action) => Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        public static Task<TResult> StartNew<TResult>(Func<TResult> func) => Task.Factory.StartNew(func, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        public static Task StartNew(Action action, CancellationToken ct) => Task.Factory.StartNew(action, ct, TaskCreationOptions.None, TaskScheduler.Default);
        public static Task<TResult> StartNew<TResult>(Func<TResult> func, CancellationToken ct) => Task.Factory.StartNew(func, ct, TaskCreationOptions.None, TaskScheduler.Default);
    }
}
