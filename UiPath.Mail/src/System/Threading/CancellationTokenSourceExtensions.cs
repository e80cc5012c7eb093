/*
 * Cancels and then disposes a CancellationTokenSource on the thread pool, swallowing any
 * exception. The source must not be used afterwards.
 */
using System.Threading;
using System.Threading.Tasks;

namespace System.Threading
{
    public static class CancellationTokenSourceExtensions
    {
        public static Task CancelAwaitableAsync(this CancellationTokenSource source)
        {
            return Task.Run(() => {
                try
                {
                    source?.Cancel();
                    source?.Dispose();
                }
                catch { }
            });
        }

        /// <summary>
        /// Fire-and-forget: starts the background cancel and does not wait for it.
        /// </summary>
        public static void CancelAsync(this CancellationTokenSource source)
        {
            if(source != null)
            {
                source.CancelAwaitableAsync();
            }
        }
    }
}
