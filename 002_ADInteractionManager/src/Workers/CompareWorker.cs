/*
 * Runs a comparison of two backups as a single database call. DoWork marks the state Running, asks
 * the backup DAO to update statistics for the two backup ids and the backup type, then marks it
 * Completed and flags compareData complete. GetCompareResults reads the results in a separate DAO
 * call.
 */
using ADInteractionFacade.Model;
using ADInteractionFacade.Workers;
using ADInteractionManager.Dao;
using System;

namespace ADInteractionManager.Workers
{
    class CompareWorker
    {
        private WorkerState state = new WorkerState();

        private string entryDn;

        private CompareData compareData;
        bool canceled;

        public CompareWorker(CompareData compareData)
        {
            this.compareData = compareData;
        }

        /// <summary>
        /// Only sets the flag and status; DoWork makes one database call without checking the flag,
        /// so a running comparison is not interrupted.
        /// </summary>
        public void Cancel()
        {
            canceled = true;
            state.Status = WorkerState.WorkerStatus.Canceled;
            logMessage("Backup is canceled...");
        }

        public WorkerState State
        {
            get { return state; }
        }
        protected void logMessage(string message)
        {
            DAOFactory.Instance.LogDataDao.Add(new LogData(message));
        }
        public void DoWork()
        {
            try
            {
                state.StartTime = DateTime.Now;
                state.Status = WorkerState.WorkerStatus.Running;

                DAOFactory.LazyInstance.BackupDataDao.UpdateStatistics(compareData.backup1Id, compareData.backup2Id, compareData.backupType);

                state.StopTime = DateTime.Now;
                state.Status = WorkerState.WorkerStatus.Completed;
                compareData.IsComplete = true;
            }
            catch (Exception ex)
            {
                // A failure is logged, recorded as Faulted with a stop time and rethrown, so the
                // caller sees it and compareData stays incomplete.
                Logger.LogException(ex);
                // a failed database call ends the comparison as Faulted, not left Running
                state.StopTime = DateTime.Now;
                state.Status = WorkerState.WorkerStatus.Faulted;
                throw;
            }
        }

        /// <summary>
        /// Independent of DoWork and passes no backup ids; it returns whatever the DAO reports.
        /// </summary>
        public CompareData GetCompareResults()
        {
            return DAOFactory.LazyInstance.BackupDataDao.GetCompareResults();
        }
    }
}
