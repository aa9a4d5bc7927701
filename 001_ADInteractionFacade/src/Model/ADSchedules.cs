/*
 * A list of schedule entries whose GetIntervalMs computes how long to wait after a given time
 * until the earliest next run among enabled entries. A positive wait is returned in milliseconds,
 * rounded up to whole seconds plus 30 seconds. It returns -1 when no enabled entry has a run
 * ahead, and 0 when a run falls exactly on the given time.
 */
using System;
using System.Collections.Generic;
using ADInteractionFacade.Model;

namespace ADInteractionFacade.Model
{
	/// <summary>
	/// Collection of ADScheduleEntry
	/// </summary>
	[Serializable]
	public class ADSchedules : List<ADScheduleEntry>
	{
		public ADSchedules()
        {

        }

        public ADSchedules(IList<ADScheduleEntry> list)
        {
            foreach (ADScheduleEntry entry in list)
            {
                this.Add(entry);
            }
        }

		public double GetIntervalMs(DateTime dateTime)
		{
			double backupStartOffset = -1;
			long maxDate, minDate, now;
			

			DateTime date = DateTime.MinValue;
			minDate = date.Ticks;
			date = DateTime.MaxValue;
			maxDate = date.Ticks;

			//get now
			now = dateTime.Ticks;

			//calculate offset for all entries
			foreach (ADScheduleEntry entry in this)
			{
				if (!entry.Enabled) continue;

				long offset;
				// One hour in ticks: 3600 seconds × 10,000,000 ticks per second = 36,000,000,000.
				long hour = 36000000000;
				long start = entry.StartTime.Date.Ticks;
				// Length of the whole schedule window. For example, a 6-hour interval with 4
				// repeats from 08:00 ends 24 hours later, at 08:00 the next day.
				long interval = hour * entry.RepeatIntervalHours * (entry.RepeatCount > 0 ? entry.RepeatCount : 1000);
				long end = start + interval;

				long delta = end - start;

				//normalize values
				if (start < minDate) start = minDate;
				if (start > maxDate) start = maxDate;
				if (end < minDate) end = minDate;
				if (end > maxDate) end = maxDate;

				// Entries whose window closed before now are skipped, as are negative intervals,
				// which put end before start. Both bounds were first clamped to the DateTime
				// range.
				if (end < now || start > end) continue;

				//calculate offset 
				if (now < start)
				{
					// Before the window opens, the wait is simply the time until the first run.
					offset = start - now;
				}
				else
				{
					// Inside the window, the wait is the time to the end modulo the interval. For
					// example, with runs every 6 hours from 08:00 ending at 08:00 the next day and
					// now at 13:00, nowOffset is 19 hours; 3 whole intervals fit, so the offset is
					// 19 − 18 = 1 hour, which is the 14:00 run.
					long nowOffset = end - now;
					double intervalsLeft = (double)nowOffset / (double)(hour * entry.RepeatIntervalHours);
					long intervalsLeftLong;
					// The floor goes through its string form. If parsing fails, intervalsLeftLong
					// stays 0 and the offset becomes the whole time to the window's end.
					long.TryParse(Math.Floor(intervalsLeft).ToString(), out intervalsLeftLong);
					offset = nowOffset - (intervalsLeftLong * hour * entry.RepeatIntervalHours);
				}

				//store short offset
				if (backupStartOffset != -1)
				{
					// Keeps the smallest offset across all entries, so the earliest run wins.
					if (offset < backupStartOffset) backupStartOffset = offset;
				}
				else
				{
					backupStartOffset = offset;
				}
			}
			// Ticks are converted to milliseconds by dividing by 10,000, then rounded up to whole
			// seconds with 30 seconds added. For example, 1 hour is 3,600,000 ms, which becomes
			// 3630 s; 1500.4 ms becomes 2 s + 30 = 32 s.
			if (backupStartOffset > 0)
			{
				//convert value to milliseconds 
				backupStartOffset /= 10000;

				//round offset to the nearest few seconds
				double roundOffset = Math.Ceiling(backupStartOffset / 1000) + 30;
				// Converts the rounded seconds back to milliseconds.
				return roundOffset * 1000;
			}
			return backupStartOffset;
		}
	}
}
