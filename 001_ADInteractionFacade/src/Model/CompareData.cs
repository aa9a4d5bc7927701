/*
 * A serializable record of a comparison between two backups, identified by id, with a type number,
 * a completion flag and start and end times, all held in public fields.
 */
using System;


namespace ADInteractionFacade.Model
{
    [Serializable]
    public class CompareData
    {
        public CompareData()
        {
        }

        public long backup1Id;
        public long backup2Id;
        public long backupType; 
        public bool IsComplete;
        public DateTime startDate;
        public DateTime endTime;
    }
}
