/*
 * Runs ScheduledTasks from a one-shot timer. Start sorts the tasks and arms the timer for the
 * earliest Next time. Each callback runs every ready task under the list lock and then re-arms the
 * timer through ResetTimer. Add accepts only valid tasks and re-arms the timer while the scheduler
 * is running.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System;

namespace TORLAFEN
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Scheduler
	{
		private bool Running;
		private List<ScheduledTask> List = new List<ScheduledTask>();
		private Timer Timer;

		public void Start()
		{
			Running = true;

			if(List.Count == 0)
				return;

			List.Sort();

			ScheduledTask first = List[0];
			TimeSpan ts = first.Next - DateTime.Now;
			// An overdue first task waits five seconds instead of firing at once, and a wait under
			// one millisecond becomes one millisecond.
			if(ts.TotalMilliseconds < 0)
				ts = TimeSpan.FromMilliseconds(5000);
			else if(ts.TotalMilliseconds < 1)
				ts = TimeSpan.FromMilliseconds(1);
			// A period of zero makes the timer fire only once, so every run must re-arm it.
			Timer = new Timer(timerCallback, this, (long)ts.TotalMilliseconds, 0L);
		}

		public void Stop()
		{
			lock(List)
			{
				Running = false;
				if(Timer != null)
				{
					Timer.Dispose();
					Timer = null;
				}
			}
		}

		public void Add(ScheduledTask task)
		{
			if(task.IsValid)
			{
				lock(List)
				{
					List.Add(task);
					if(Running)
						ResetTimer();
				}
			}
		}

		public void ResetTimer()
		{
			Stop();
			Start();
		}

		private void timerCallback(object state)
		{
			lock(List)
			{
				// Stop may have run between the timer firing and this lock being taken.
				if(!Running)
					return;
				Run();
				ResetTimer();
			}
		}

		private void Run()
		{
			List.ForEach(delegate(ScheduledTask x)
			{
				if(x.IsReady)
				{
					try
					{
						x.Execute();
					}
					catch (Exception ex)
					{
						Log.WriteLine(Severity.Err,
							"Scheduled task exception: {0}",
							ex);
					}
				}
			});
			// Removes invalid tasks only from the end of the list and stops at the first valid
			// task found from the back.
			while(List.Count > 0 && !List[List.Count-1].IsValid)
				List.RemoveAt(List.Count-1);
		}
	}
}
