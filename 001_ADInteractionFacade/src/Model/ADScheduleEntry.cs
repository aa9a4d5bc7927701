/*
 * Schedule data. CustomDateTime pairs a DateTime with separate hour and minute numbers.
 * ADScheduleEntry describes, for one branch, a start time, a repeat count, a repeat interval in
 * hours and an enabled flag. ADSchedules.GetIntervalMs reads StartTime.Date, RepeatCount,
 * RepeatIntervalHours and Enabled from these entries to find the next run.
 */
using System;

namespace ADInteractionFacade.Model
{
    [Serializable]
    public class CustomDateTime
    {
        /// <summary>
        /// Each instance takes the current local time when it is created. Building a new DateTime
        /// from the ticks leaves its Kind as Unspecified.
        /// </summary>
        private DateTime date = new DateTime(DateTime.Now.Ticks);
        /// <summary>
        /// Hours and Minutes are independent of Date. GetIntervalMs reads only Date, so these two
        /// values do not change its result.
        /// </summary>
        private int minutes = 0;
        private int hours = 0;
        public int Minutes
        {
            get
            {
                return minutes;
            }
            set
            {
                minutes = value;
            }
        }
        public int Hours
        {
            get
            {
                return hours;
            }
            set
            {
                hours = value;
            }
        }
        public DateTime Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
            }
        }
    }

    [Serializable]
    public class ADScheduleEntry
    {
        public ADScheduleEntry()
        {

        }

        /// <summary>
        /// Only BranchId is set here; Id stays 0.
        /// </summary>
        public ADScheduleEntry(long branchId)
        {
            BranchId = branchId;
        }

        #region private members
        private long id;
        private long branchId;
        /// <summary>
        /// Each entry gets its own CustomDateTime, so StartTime is not null unless a caller assigns
        /// null.
        /// </summary>
        private CustomDateTime startTime = new CustomDateTime();
        /// <summary>
        /// A value of zero or less makes GetIntervalMs use 1000 repeats when it computes the end of
        /// the schedule.
        /// </summary>
        private int repeatCount;
        /// <summary>
        /// With 0 hours the end equals the start, so GetIntervalMs considers the entry only up to
        /// and including its start time.
        /// </summary>
        private int repeatIntervalHours;
        /// <summary>
        /// New entries are enabled; GetIntervalMs skips disabled ones.
        /// </summary>
        private bool enabled = true;
        private string description;
        #endregion

        #region public properties
        public long Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public long BranchId
        {
            get
            {
                return branchId;
            }
            set
            {
                branchId = value;
            }
        }

        public CustomDateTime StartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                startTime = value;
            }
        }

        public int RepeatCount
        {
            get
            {
                return repeatCount;
            }
            set
            {
                repeatCount = value;
            }
        }

        public int RepeatIntervalHours
        {
            get
            {
                return repeatIntervalHours;
            }
            set
            {
                repeatIntervalHours = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        #endregion
    }
}
