/*
 * A serializable progress snapshot for a background worker: status, processed and total item
 * counts, the last item and its time, start and stop times, domain name, exception text and backup
 * id. GetWorkingTime formats the time elapsed since StartTime without fractional seconds.
 */
using System;
using System.Collections.Generic;

namespace ADInteractionFacade.Workers
{
	[Serializable]
	public class WorkerState
	{
		/// <summary>
		/// The aliases share the values of the nine base members, so Running, InProgress and
		/// PROCESSING all equal Processing and compare equal. ToString on such a value may print
		/// any of the names that share it.
		/// </summary>
		public enum WorkerStatus
		{
			None,
			Processing,
			Complete,
			CompleteWithWarnings,
			Error,
			Canceleld,
			Stopping,
			Pending,
			Closed,
			// the names the workers and pages use for the same states
			Running = Processing,
			InProgress = Processing,
			PROCESSING = Processing,
			WORKING = Processing,
			Completed = Complete,
			FINISHED = Complete,
			READY = Complete,
			FINISHED_EXCEPTION = CompleteWithWarnings,
			Faulted = Error,
			FAILED = Error,
			Canceled = Canceleld,
			CANCELED = Canceleld,
			Stopped = Canceleld,
			STOPPING = Stopping,
			WORKING_STARTED = Pending,
		}

		#region private properties
		private WorkerStatus status = WorkerStatus.None;
		private int itemsCount = 0;
		private int itemsTotalCount = 0;
		private string lastItem = "";
		/// <summary>
		/// Zero ticks, the same as DateTime.MinValue, stands for a time not yet set.
		/// </summary>
		private DateTime lastItemTime = new DateTime(0);
		private DateTime startTime = new DateTime(0);
		private DateTime stopTime = new DateTime(0);
		private string domainName = "";
		private string exception = "";
		private long backupId=0;
		#endregion

		#region public properties
		public WorkerStatus Status
		{
			get { return status; }
			set { status = value; }
		}
		public int ItemsCount
		{
			get { return itemsCount; }
			set { itemsCount = value; }
		}

		public int ItemsTotalCount
		{
			get { return itemsTotalCount; }
			set { itemsTotalCount = value; }
		}

		public string LastItem
		{
			get { return lastItem; }
			set { lastItem = value; }
		}

		public DateTime LastItemTime
		{
			get { return lastItemTime; }
			set { lastItemTime = value; }
		}

		public DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}

		public DateTime StopTime
		{
			get { return stopTime; }
			set { stopTime = value; }
		}

		/// <summary>
		/// For example, 1 hour 2 minutes 3.4567 seconds after the start formats as
		/// "01:02:03.4567000"; the first '.' after a ':' starts the fraction, so the result is
		/// "01:02:03". A span with days, such as "1.01:02:03.5", keeps the day dot, because it
		/// comes before the first ':'.
		/// </summary>
		public string GetWorkingTime(DateTime datetime)
		{
			string s = (datetime - startTime).ToString();
			int i = s.IndexOf('.', s.IndexOf(':'));
			if (i > 0)
			{
				s = s.Remove(i);
			}
			return s;
		}
		public string DomainName
		{
			get { return domainName; }
			set { domainName = value; }
		}
		public string Exception
		{
			get { return exception; }
			set { exception = value; }
		}
		public long BackupId
		{
			get { return backupId; }
			set { backupId = value; }
		}
		#endregion

	}

}
