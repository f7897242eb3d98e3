using System;
using System.Threading;
using System.Threading.Tasks;

namespace FenraRo.Core
{
    /// <summary>
    /// Runs async work one call at a time per instance, through a semaphore with a single slot.
    /// </summary>
    public abstract class SemaphoreLocker
    {
        /// <summary>
        /// This only work on a single server and doesn't prevent on a multiple servers or mobile
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Waits for the slot, runs the worker and always releases in finally, so a throwing worker
        /// still lets the next caller in.
        /// </summary>
        public async Task LockAsync(Func<Task> worker)
        {
            await _semaphore.WaitAsync();
            try
            {
                await worker();
            }
            finally
            {
                //When we have locked LockAsync just allow to continue now
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Same as LockAsync above but returns the worker's result. A worker that calls LockAsync
        /// again on the same instance waits forever, because the semaphore is not re-entrant.
        /// </summary>
        public async Task<T> LockAsync<T>(Func<Task<T>> worker)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await worker();
            }
            finally
            {
                //When we have locked LockAsync just allow to continue now
                _semaphore.Release();
            }
        }
    }
}
