// Replaces the per-domain rate limiter of the Abot crawler fork (Abot.Util): the politeness delay
// between two requests to one host, shared by all crawl threads.
using System;
using System.Collections.Generic;

namespace Abot.Util
{
	internal class DomainRateLimiter
	{
		private readonly Dictionary<string, DateTime> nextAllowed = new Dictionary<string, DateTime>();

		/// <summary>
		/// Reserves the next request slot for the host and returns how long to wait for it; the slot
		/// after it lies delayMilliseconds later.
		/// </summary>
		public TimeSpan Reserve(string host, int delayMilliseconds)
		{
			lock (nextAllowed)
			{
				DateTime now = DateTime.UtcNow;
				DateTime slot = (nextAllowed.TryGetValue(host, out DateTime next) && next > now) ? next : now;
				nextAllowed[host] = slot.AddMilliseconds(Math.Max(0, delayMilliseconds));
				return slot - now;
			}
		}
	}
}
