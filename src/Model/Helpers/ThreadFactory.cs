/*
 * Runs parse over every item on threadCount lowest-priority threads that share one ConcurrentBag;
 * each thread takes items until the bag is empty or cancellation is requested, and Start blocks
 * until all threads finish. The bag gives no fixed order, and parse runs in parallel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SyriZa.Model.Helpers
{
	class ThreadFactory
	{
		public delegate void ParseInThread<in T>(T item);

		public static void Start<T>(int threadCount, IEnumerable<T> items, CancellationToken cancel, ParseInThread<T> parse) where T : class
		{
			using (var startEvent = new ManualResetEvent(false))
			{
				var queue = new ConcurrentBag<T>(items);

				var threads = Enumerable.Range(0, threadCount).AsParallel().Select(i => new Thread(o =>
				{
					// The last thread to start sets startEvent, which Start waits on before
					// joining.
					if (Interlocked.Decrement(ref threadCount) == 0) startEvent.Set();

					if (cancel.IsCancellationRequested) return;

					var data = default(T);
					while (queue.TryTake(out data))
					{
						if (cancel.IsCancellationRequested) return;
						parse?.Invoke(data);
					}
				})
				{
					Priority = ThreadPriority.Lowest
				}).ToList();
				foreach (var th in threads) th.Start();

				startEvent.WaitOne();
				foreach (var th in threads) th.Join();
			}
		}
	}
}
