/*
 * Runs an action again and again on a long-running task, pausing between runs, until a
 * cancellation token is signalled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PrilaZa
{

    static class Repeat
    {

        /// <summary>
        /// The action runs first, then the loop waits up to pollInterval; cancelling during the
        /// wait ends the loop at once. An exception thrown by the action ends the loop and faults
        /// the returned task.
        /// </summary>
        public static Task Interval(TimeSpan pollInterval, Action action, CancellationToken token)
        {

            return Task.Factory.StartNew(() =>
            {
                do
                {
                    action();
                } while (!token.WaitCancellationRequested(pollInterval));
            },
            token,
            TaskCreationOptions.LongRunning,
            TaskScheduler.Default);
        }
    }

    static class CancellationTokenExtensions
    {
        /// <summary>
        /// WaitOne returns true as soon as the token is cancelled, and false when the timeout
        /// passes first.
        /// </summary>
        public static bool WaitCancellationRequested(this CancellationToken token, TimeSpan timeout)
        {
            return token.WaitHandle.WaitOne(timeout);
        }
    }
}
