using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace LorbeRen.Tests
{
	// Runs test code on a single-threaded apartment thread, as a Windows Forms program runs, and
	// hands its failure (or a hang) back to the test.
	public static class Sta
	{
		public static void Run(Action action)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try
				{
					action();
				}
				catch (Exception ex)
				{
					failure = ex;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			if (!thread.Join(TimeSpan.FromMinutes(2)))
			{
				throw new TimeoutException("The window's test did not end: a dialog is left open.");
			}
			if (failure != null)
			{
				ExceptionDispatchInfo.Capture(failure).Throw();
			}
		}
	}
}
