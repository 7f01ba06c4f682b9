using System;
using Xamarin.Forms;

namespace LiveTrace.Data
{
	/// <summary>
	/// Runs the callback after each interval on the platform's timer, until stopped.
	/// </summary>
	public class SyncTimer
	{
		readonly TimeSpan interval;
		readonly Action callback;
		bool running;

		public SyncTimer(TimeSpan interval, Action callback)
		{
			this.interval = interval;
			this.callback = callback;
		}

		/// <summary>
		/// With repeat false the callback runs once.
		/// </summary>
		public void Start(bool repeat)
		{
			running = true;
			Device.StartTimer(interval, () =>
			{
				if (running) callback();
				running = running && repeat;
				return running;
			});
		}

		public void Stop()
		{
			running = false;
		}
	}
}
