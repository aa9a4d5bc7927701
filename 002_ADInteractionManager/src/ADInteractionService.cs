/*
 * Runs a Windows service that backs up each configured branch on its own schedule using one-shot
 * timers. It also offers methods that start, query and cancel backup, compare, restore, download
 * and upload jobs, each on its own thread. OnStart records the instance, initialises helpers,
 * waits a minute, calls SetAllCompleteFlag and then ReloadConfig, which reads every branch and
 * starts one timer per branch from its schedule. When a timer fires, timer_Elapsed waits out any
 * import, asks BackupBranch for a backup thread, and then schedules the next run, or a retry one
 * minute later if the start was refused. Backup, compare and restore each allow one job at a time,
 * judged by whether that job's last thread is alive. ConfigParams supplies fixed setup values that
 * DatabaseInstaller uses to build connection strings, create or update the database from GO-split
 * scripts, write the connection string into config files, and add or remove IIS parts.
 */
#region Using Directives
using System;
using System.ServiceProcess;
using System.Timers;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionManager.Dao;
using ADInteractionManager.Workers;
using ADInteractionFacade.Workers;
using System.Diagnostics;
using ADInteractionManager.MsSql;
using System.Configuration;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Text;
using System.Xml;
using System.DirectoryServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Timer = System.Timers.Timer;
#endregion

namespace ADInteractionManager
{
    /// <summary>
    /// Windows service which manages timers and workers on them
    /// </summary>
    class ADInteractionService : ServiceBase
    {
        #region Public Constants

        /// <summary>
        /// Service version
        /// </summary>
        public static string Version = "1.0.1";

        #endregion

        #region Protected Constants

        /// <summary>
        /// Set to the running service as the first step of OnStart and reachable through
        /// DefaultInstance; it stays null until then, and the setter lets other code replace it.
        /// </summary>
        private static ADInteractionService defaultInstance;

        #endregion

        #region Private Fields

        /// <summary>
        /// Branch timers
        /// </summary>
        private readonly IDictionary<Timer, Branch> branchTimers = new Dictionary<Timer, Branch>();
        /// <summary>
        /// Branches keyed by UID, filled by ReloadConfig. The dictionary is also the lock object
        /// that ReloadConfig and BackupBranch share; ReloadConfig takes the branchTimers lock
        /// inside it, so code needing both locks must take them in that order.
        /// </summary>
        private readonly IDictionary<string, Branch> serviceBranches = new Dictionary<string, Branch>();
        /// <summary>
        /// Thread of the most recently started backup; IsBackupLocked treats a live thread here as
        /// a running backup, so this reference is the only record of whether one runs.
        /// </summary>
        private Thread backupThread;
        /// <summary>
        /// Thread of the most recent restore, read the same way by IsRestoreLocked.
        /// </summary>
        private Thread restoreThread;
        private WorkerState state=new WorkerState();
        /// <summary>
        /// Worker of the latest backup; BackupWorkThread, GetBackupState and BackupStop all act on
        /// whichever worker this field holds at the time they run.
        /// </summary>
        BackupWorker backupWorker;
        RestoringWorker restoringWorker;
        /// <summary>
        /// Static, so DownloadBackupStatus and IsImportLocked follow the worker most recently made
        /// by DownLoadBackup or UploadBackup, across every instance of the service.
        /// </summary>
        static DownloadWorker downloadWorker;

        private CompareWorker compareWorker;
        /// <summary>
        /// Thread of the latest compare; IsCompareLocked reads its liveness.
        /// </summary>
        private Thread compareThread;

        /// <summary>
        /// The download and upload threads are only stored; no lock check in this class reads them.
        /// </summary>
        private Thread DownloadThread;
        private Thread UploadThread;

        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ADInteractionService"/> class.
        /// </summary>
        public ADInteractionService()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the latest download worker's status, or 0 before any download or upload has been
        /// started; IsImportLocked treats the value 2 as an import in progress.
        /// </summary>
        public int DownloadBackupStatus
        {
            get
            {
                if (downloadWorker != null)
                    return downloadWorker.DownLoadBackupStatus;
                return 0;
            }
        }

        public static ADInteractionService DefaultInstance
        {
            get { return defaultInstance; }
            set { defaultInstance = value; }
        }
        

        /// <summary>
        /// Exposes the live dictionary, not a copy; ReloadConfig clears and refills it under a lock
        /// on the same object.
        /// </summary>
        public IDictionary<string, Branch> ServiceBranches
        {
            get { return serviceBranches; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Disposes the component container only when called through Dispose, not from a finalizer,
        /// then lets ServiceBase release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ServiceName is the name the service runs under.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "ADInteractionService";
        }

        /// <summary>
        /// Finish timers and clear branchTimers list
        /// </summary>
        protected void stopTimers()
        {
            // The lock keeps timer_Elapsed from removing an entry while the keys are enumerated;
            // changing a Dictionary during its foreach would throw.
            lock (branchTimers)
            {
                foreach (Timer timer in branchTimers.Keys)
                {
                    stopTimer(timer);
                }
                // Clearing drops every pending timer, so a timer that fires after this finds no
                // entry in timer_Elapsed and returns at once.
                branchTimers.Clear();
            }
        }

        /// <summary>
        /// Stop timer
        /// </summary>
        /// <param name="timer">Timer instance</param>
        protected void stopTimer(Timer timer)
        {
            // Stop only disables the timer; it is not disposed here.
            timer.Stop();
        }

        /// <summary>
        /// Start timer for specific branch
        /// </summary>
        /// <param name="branch">Branch instance</param>
        /// <param name="dateTime"></param>
        protected void startBranchTimer(Branch branch, DateTime dateTime)
        {
            // Schedules are read through the DAO on each call, so a changed schedule takes effect
            // the next time this branch's timer is started.
            ADSchedules adSchedules = new ADSchedules(DAOFactory.Instance.ScheduleDao.GetByBranchId(branch.Id));

            // The wait until the branch's next run as computed from dateTime; startTimer makes no
            // timer when it is negative, so such a branch stays unscheduled until the next reload.
            double interval = adSchedules.GetIntervalMs(dateTime);

            startTimer(interval, branch);
        }

        /// <summary>
        /// Start timer with user interval
        /// </summary>
        /// <param name="interval">Interval in milliseconds</param>
        /// <param name="branch">branch</param>
        protected void startTimer(double interval, Branch branch)
        {
            // A negative interval leaves the branch with no timer at all; zero and positive values
            // schedule a run.
            if (interval >= 0)
            {
                Timer timer = new Timer();
                // System.Timers.Timer rejects an Interval of zero or less, so a run due right now
                // is set to 0.001 ms and fires almost at once. Example: interval 0 becomes 0.001;
                // interval 90000 fires after a minute and a half.
                timer.Interval = interval > 0 ? interval : 0.001;
                // Every timer shares one handler; the timer itself, passed as sender, is the key
                // that maps back to its branch.
                timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                // The timer is put in the map before Start, so when it fires the handler can find
                // its branch.
                lock (branchTimers)
                {
                    branchTimers.Add(timer, branch);
                }
                timer.Start();
            }
        }

        /// <summary>
        /// Reload timers configuration
        /// </summary>
        public void ReloadConfig()
        {
            // Timers are stopped before branches are cleared and reread, so no old timer fires for
            // a branch no longer in the maps. Add throws on a duplicate branch UID. The branch table
            // is locked, so a backup starting meanwhile finds it whole.
            lock (serviceBranches)
            {
                stopTimers();
                ServiceBranches.Clear();

                IList<Branch> branches = DAOFactory.Instance.BranchDao.RetrieveAll();
                // One moment is taken for the whole loop, so every branch's first interval is
                // measured from the same time.
                DateTime now = DateTime.Now;
                foreach (Branch branch in branches)
                {
                    ServiceBranches.Add(branch.UID, branch);
                    startBranchTimer(branch, now);
                }
            }
        }

        /// <summary>
        /// Event which handled when Start() of service is performed
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Failures in the start-up steps are logged and do not stop the service: ReloadConfig
            // still runs after the catch.
            try
            {
                // Set first, so DefaultInstance is valid even if a later start-up step throws.
                defaultInstance = this;
                MsSqlHelper.Init(); 

                Process process = System.Diagnostics.Process.GetCurrentProcess();
                // Jobs run at normal priority, so long backups and compares do not starve other
                // processes on the machine.
                process.PriorityClass = ProcessPriorityClass.Normal;

                // A relative logDatabasePath setting is resolved against the service's base
                // directory; when the setting is absent or empty, Logger.LogDatabasePath is left
                // unchanged.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("logDatabasePath")))
                {
                    Logger.LogDatabasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings.Get("logDatabasePath"));
                }
                // Remoting channels and objects are configured from
                // ADInteractionManager.exe.config in the base directory.
                RemotingConfiguration.Configure(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ADInteractionManager.exe.config"), false);
                // OnStart blocks here for 60 seconds before SetAllCompleteFlag runs and the
                // branches are scheduled.
                Thread.Sleep(60000);
                // Calls SetAllCompleteFlag on the backup data DAO before any branch is scheduled,
                // so no backup from this run can start first.
                DAOFactory.LazyInstance.BackupDataDao.SetAllCompleteFlag();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                EventLog.WriteEntry(ex.StackTrace, EventLogEntryType.Error);
            }
            // Branches are loaded and their timers started last, so the first backup can only
            // begin after the rest of start-up.
            ReloadConfig();
        }

        /// <summary>
        /// Method handling timer events
        /// </summary>
        /// <param name="sender">timer</param>
        /// <param name="e">elapsed arguments</param>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // sender is the Timer that fired, which is also its key in branchTimers.
            Timer timer = (Timer)sender;
            // The branch is looked up and the timer removed before waiting, so each timer fires
            // once; a new timer is made for the next run. A timer a reload has already dropped
            // does nothing: the reload started its branch's new timer.
            Branch branch;
            lock (branchTimers)
            {
                if (!branchTimers.TryGetValue(timer, out branch))
                    return;
                stopTimer(timer);
                branchTimers.Remove(timer);
            }
            // While an import runs, this thread checks once a minute; the timer is already
            // removed, so nothing else schedules the branch meanwhile. Example: an import lasting
            // 150 seconds is checked at 0, 60 and 120 seconds and clears at 180, delaying the
            // backup about three minutes.
            while (IsImportLocked())
            {
                Thread.Sleep(new TimeSpan(0, 1, 0));
            }

            EventLog.WriteEntry("Start backing up of " + branch.Url, EventLogEntryType.Information);

            try
            {
                // BackupBranch returns false only when a backup thread is alive or an import runs;
                // it does not wait for the backup to finish.
                if (BackupBranch(branch))
                {
                    EventLog.WriteEntry("Start FirstBackup " + branch.Url, EventLogEntryType.Information);

                    // After a six-second pause, the next timer for this branch is built from its
                    // schedule relative to the current time.
                    Thread.Sleep(6000);
                    startBranchTimer(branch, DateTime.Now);
                }
                else
                {
                    EventLog.WriteEntry("Start SecondBackup " + branch.Url, EventLogEntryType.Information);
                    // When the start was refused, the branch is retried in 60000 ms, one minute,
                    // instead of waiting for its next scheduled time.
                    startTimer(60000,branch);
                }
            }
            catch (Exception e1)
            {
                // Errors are logged and the handler goes on; if the throw came before a new timer
                // was started, the branch stays unscheduled until ReloadConfig runs.
                EventLog.WriteEntry(e1.StackTrace, EventLogEntryType.Error);
                Logger.LogException(e1);
            }

            EventLog.WriteEntry("Backing up of " + branch.Url + " completed successfully", EventLogEntryType.Information);
        }

        /// <summary>
        /// Event which handled when Stop() of service is performed
        /// </summary>
        protected override void OnStop()
        {
            // Only pending timers are stopped; threads already running a backup, compare, restore
            // or transfer are left as they are.
            stopTimers();
        }
        
        /// <summary>
        /// Start backup of the branch on a worker thread
        /// </summary>
        /// <param name="branch">branch instance</param>
        public bool BackupBranch(Branch branch)
        {
            // Only one backup runs at a time, and none during an import; the check and the start
            // are made under one lock, so of two callers at once only one starts a backup.
            lock (serviceBranches)
            {
                // A backup is refused while the last backup thread is still alive or while the
                // download status reports an import.
                if (IsBackupLocked() || IsImportLocked())
                    return false;
                try
                {
                    // The worker is stored in the field before the thread starts, because
                    // BackupWorkThread runs the worker from that field rather than from its
                    // argument.
                    backupWorker = new BackupWorker(this, branch);
                    backupThread = new Thread(BackupWorkThread);
                    backupThread.Start(branch);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
            }
            // Reached after any start attempt: an exception while creating or starting the thread
            // is logged, and the caller still gets true.
            return true;
        }
        public void BackupWorkThread(object o)
        {
            // The branch argument is only cast; the work itself uses the BackupWorker built in
            // BackupBranch.
            Branch branch = (Branch)o;
            try
            {
                // An exception from the worker is logged and ends the thread, after which
                // IsBackupLocked returns false.
                backupWorker.DoWork();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Starts a compare on its own thread unless the previous compare thread is still alive; it
        /// does not check the import state. Start errors are logged and true is still returned.
        /// </summary>
        public bool CompareBranch(CompareData compareData)
        {
            if (IsCompareLocked())
                return false;
            try
            {
                // Same order as in BackupBranch: the field is set first because CompareWorkThread
                // runs compareWorker.
                compareWorker = new CompareWorker(compareData);
                compareThread = new Thread(CompareWorkThread);
                compareThread.Start(compareData);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            return true;
        }
        public void CompareWorkThread(object o)
        {
            CompareData compareData = (CompareData)o;
            try
            {
                compareWorker.DoWork();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// True only while the thread from the last BackupBranch is alive; before the first backup
        /// the field is null and this returns false.
        /// </summary>
        public bool IsBackupLocked()
        {
            if (backupThread == null)
                return false;
            return backupThread.IsAlive;
        }

        /// <summary>
        /// Is Import locks
        /// </summary>
        /// <returns>Boolean value</returns>
        public bool IsImportLocked()
        {
            // Compares the status to 2 only; any other value, including the 0 returned when no
            // download worker exists, counts as unlocked.
            return DownloadBackupStatus == 2;
        }

        public CompareData GetCompareResults()
        {
            // Reads stored compare results through the DAO, whether or not a compare thread is
            // running now.
            return DAOFactory.LazyInstance.BackupDataDao.GetCompareResults();
        }

        public bool IsCompareLocked()
        {
            if (compareThread == null)
                return false;
            return compareThread.IsAlive;
        }
        /// <summary>
        /// Returns null until the first backup has been started; after that it keeps returning the
        /// last worker's state, even once that thread has ended.
        /// </summary>
        public WorkerState GetBackupState()
        {
            if (backupWorker == null)
                return null;
          return backupWorker.State;
        }
        public WorkerState GetCompareState()
        {
            if (compareWorker == null)
                return null;
            return compareWorker.State;
        }
        /// <summary>
        /// Cancels the current backup worker only if one has been made; how and when the work stops
        /// is left to BackupWorker.Cancel.
        /// </summary>
        public void BackupStop()
        {
            if (backupWorker != null)
            backupWorker.Cancel();
           
        }
        public void CompareStop()
        {
            if (compareWorker != null)
                compareWorker.Cancel();

        }
        #endregion

        #region Restore Methods
        /// <summary>
        /// Allows one restore at a time, judged by whether the previous restore thread is alive;
        /// the worker is built with this service.
        /// </summary>
        public bool RestoreBackupDoWork(long backupId, bool isRestoreAll)
        {

            if (IsRestoreLocked())
                return false;
            try
            {
                restoringWorker = new RestoringWorker(this);
                restoreThread = new Thread(RestoreWorkThread);
                // A thread start takes one object, so both values travel as an Int64 array, with
                // the flag as 1 or 0. Example: backupId 42 with isRestoreAll true starts the
                // thread with {42, 1}.
                restoreThread.Start(new Int64[]{ backupId,Convert.ToInt64(isRestoreAll)});
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            return true;
        }
        public void RestoreWorkThread(object o)
        {
            Int64[] values = (Int64[])o;
            long backupId = values[0];
            // Converts the second slot back: any non-zero value reads as true.
            bool isRestoreAll = Convert.ToBoolean(values[1]);
            
            try
            {
                restoringWorker.DoWork(backupId, isRestoreAll);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }
        /// <summary>
        /// True only while the last restore thread is alive; null before the first restore gives
        /// false.
        /// </summary>
        public bool IsRestoreLocked()
        {
            if (restoreThread == null)
                return false;
            return restoreThread.IsAlive;
        }
        public WorkerState GetRestoreState()
        {
            if (restoringWorker == null)
                return null;
            return restoringWorker.State;
        }
        public void RestoreStop()
        {
            if (restoringWorker != null)
                restoringWorker.Cancel();
        }
        #endregion

        #region DownloadBackup Methods

        /// <summary>
        /// Starts a download with no lock check; it replaces the shared downloadWorker, so from
        /// then on DownloadBackupStatus and IsImportLocked follow this new worker.
        /// </summary>
        public void DownLoadBackup(long backupID, int DomainId)
        {
            downloadWorker = new DownloadWorker(DomainId);
            // The thread runs DoDownloadBackup on the worker, with backupID boxed as its single
            // argument.
            DownloadThread = new Thread(downloadWorker.DoDownloadBackup);
            DownloadThread.Start(backupID);
        }

        public void UploadBackup(long backupID)
        {
            // The upload is skipped silently, with nothing returned, while a backup thread is
            // alive or an import runs.
            if (IsBackupLocked() || IsImportLocked())
                return;
            // Unlike DownLoadBackup, the worker is made without a domain id.
            downloadWorker = new DownloadWorker();
            UploadThread = new Thread(downloadWorker.UploadBackUp);
            UploadThread.Start(backupID);
        }        
        #endregion
    }

    #region configParams class
    /// <summary>
    /// Fixed setup defaults that ConfigurationParameters copies into a single MsiSetupParameter.
    /// </summary>
    public class ConfigParams
    {
        private string _appPoolName = "SoldeVikADR";
        private string _virtualDirName = "ADRecoverySetup";
        private string _dbName = "ldap";
        private string _dbScriptFileName = "ADRecovery_Script.txt";
        private string _dbScriptAdminFilePath = "user_preset_custom.txt";
        private string _dbScriptUpdateAdminFilePath = "user_update_custom.txt";
        private string _dbSmtpUpdateCustom = "smtp_update_custom.txt";
        private string _loginUserName = "admin";
        private string _loginPassword = "admin";
        private string _frameworkVersionForAppPool = "v4.0";
        private string _buildVersion = @"\Microsoft.NET\Framework64\v4.0.30319\aspnet_regiis.exe";
        private string _scriptRegisterVersion = @"Microsoft.NET\Framework64\v4.0.30319\aspnet_regiis.exe";
        private string _appPoolRootPath = "IIS://Localhost/W3SVC/AppPools";
        private string _virtualDirRootPath = "IIS://localhost/W3SVC/1/Root";
        private string _dbConnectionStringKey = "ConnectionString";
        private string _dbProviderName = "System.Data.SqlClient";
        /// <summary>
        /// These paths are relative; applicationConfigFiles prefixes them with the target directory
        /// in place.
        /// </summary>
        private List<string> _serviceConfigFile = new List<string> { @"ADInteractionManager\ADInteractionManager.exe" };
        private List<string> windowsServices = new List<string>() { "ADInteractionManager" };

        private MsiSetupParameter _msiSetupParameter;
        /// <summary>
        /// Builds the parameter object on first read and returns that same instance afterwards, so
        /// values set on it later are seen through every reference to it. The two lists are handed
        /// over by reference, not copied.
        /// </summary>
        public MsiSetupParameter ConfigurationParameters
        {
            get
            {
                if (_msiSetupParameter == null)
                {
                    _msiSetupParameter = new MsiSetupParameter();
                    _msiSetupParameter.AppPoolName = _appPoolName;
                    _msiSetupParameter.AppPoolRootPath = _appPoolRootPath;
                    _msiSetupParameter.BuildVersion = _buildVersion;
                    _msiSetupParameter.DatabaseName = _dbName;
                    _msiSetupParameter.DBConnectionStringKey = _dbConnectionStringKey;
                    _msiSetupParameter.DBProviderName = _dbProviderName;
                    _msiSetupParameter.FrameworkVersionToAppPool = _frameworkVersionForAppPool;
                    _msiSetupParameter.ScriptRegisterVersion = _scriptRegisterVersion;
                    _msiSetupParameter.VirtualDirectoryName = _virtualDirName;
                    _msiSetupParameter.VirtualDirectoryRootPath = _virtualDirRootPath;
                    _msiSetupParameter.DBScriptFileName = _dbScriptFileName;
                    _msiSetupParameter.DBScriptAdminFilePath = _dbScriptAdminFilePath;
                    _msiSetupParameter.DBScriptUpdateAdminFilePath = _dbScriptUpdateAdminFilePath;
                    _msiSetupParameter.SmtpUpdateCustom = _dbSmtpUpdateCustom;
                    _msiSetupParameter.ServiceConfigurationFiles = _serviceConfigFile;
                    _msiSetupParameter.WindowsServices = windowsServices;
                    _msiSetupParameter.LoginUserName = _loginUserName;
                    _msiSetupParameter.LoginPassword = _loginPassword;
                }

                return _msiSetupParameter;
            }
        }
    }
    #endregion

    #region DatabaseInstaller class
    /// <summary>
    /// Carries out setup work from an MsiSetupParameter: it builds and tests connection strings,
    /// creates, drops or updates the database from script files, writes the connection string into
    /// config files, and adds or removes IIS parts. The con and cmd fields are reused by each call
    /// and reset to null afterwards, so calls on one instance must not overlap.
    /// </summary>
    public class DatabaseInstaller
    {
        private SqlConnection con;
        private SqlCommand cmd;
        private MsiSetupParameter _msiParameter;
        public DatabaseInstaller(MsiSetupParameter msiSetupParameter)
        {
            this._msiParameter = msiSetupParameter;
        }

        #region Prepare connection string
        /// <summary>
        /// Overload without a database: the string names no Initial Catalog, so the login's default
        /// database is used. CreateAppWithNewDatabase calls this before its database exists.
        /// </summary>
        public string PrepareConnectionString(String server, int authType, String uid, String pwd, String portno)
        {
            return PrepareConnectionString(server, authType, uid, pwd, null, portno);
        }

        public string PrepareConnectionString(String server, int authType, String uid, String pwd, String database, String portno)
        {
            try
            {
                string conString = string.Empty;
                // authType 0 selects Windows authentication (Integrated Security=true); any other
                // value uses the SQL user id and password.
                string integratedSecurity = (authType == 0) ? "true" : "false";
                if (string.IsNullOrEmpty(database))
                {
                    // The first form targets server,port over TCP (DBMSSOCN). Example: server db1,
                    // port 1433 and database ldap give Data Source=db1,1433 with Initial
                    // Catalog=ldap.
                    conString = "Persist Security Info=False;Data Source=" + server + "," + portno + "; Network Library=DBMSSOCN;User ID=" + uid + ";Password=" + pwd + ";Integrated Security=" + integratedSecurity ?? "";
                }
                else
                {
                    conString = "Persist Security Info=False;Data Source=" + server + "," + portno + "; Network Library=DBMSSOCN;User ID=" + uid + ";Password=" + pwd + ";Initial Catalog=" + database + ";Integrated Security=" + integratedSecurity ?? "";
                }
                try
                {
                    // TestConnection throws rather than returning false, so a failed open sends
                    // control to the fallback form below.
                    TestConnection(conString);
                }

                catch (Exception)
                {
                    if (string.IsNullOrEmpty(database))
                    {
                        // The fallback form leaves out the port and uses the server name alone. If
                        // this string also fails to open, the exception leaves the method.
                        conString = "SERVER=" + server + ";UID=" + uid + ";PWD=" + pwd + ";Integrated Security=" + integratedSecurity ?? "";
                    }
                    else
                    {
                        conString = "SERVER=" + server + ";UID=" + uid + ";PWD=" + pwd + ";DATABASE=" + database + ";Integrated Security=" + integratedSecurity ?? "";
                    }
                    TestConnection(conString);
                }
                return conString;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Test Database Connection
        /// <summary>
        /// Opens and closes one connection to prove the string works; it returns true or throws,
        /// never false.
        /// </summary>
        public bool TestConnection(string connectionString)
        {
            try
            {
                con = new SqlConnection(connectionString);
                con.Open();
                con.Close();
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                con = null;
            }
        }
        #endregion

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket, so it reads as one
        /// identifier in the built SQL. Example: a]b becomes [a]]b]; null becomes [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        #region create database
        public void CreateDB(string conString, string dbName)
        {
            try
            {
                con = new SqlConnection(conString);
                // CREATE DATABASE cannot take a parameter for its name, so the name is built into
                // the text as a quoted identifier.
                string dbQuery = "CREATE DATABASE " + QuoteIdentifier(dbName);
                cmd = new SqlCommand(dbQuery, con);
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                // The error is shown in a message box and then thrown on to the caller.
                MessageBox.Show(ex.Message);
                throw ex;
            }
            finally
            {
                con = null;
                cmd = null;
            }
        }
        #endregion

        #region Create tables
        /// <summary>
        /// Runs the whole script text as a single command with a 600-second timeout; errors are
        /// shown in a message box and not rethrown, so the caller continues.
        /// </summary>
        public void CreateTables(string conString, string script)
        {
            try
            {
                con = new SqlConnection(conString);
                cmd = new SqlCommand(script, con);
                con.Open();
                cmd.CommandTimeout = 600;
                cmd.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DBError");
            }
            finally
            {
                con = null;
                cmd = null;
            }
        }
        #endregion

        #region Create Script
        /// <summary>
        /// Reads the whole file into one string; exceptions from opening or reading reach the
        /// caller.
        /// </summary>
        public string GetScript(string path)
        {
            try
            {
                StringBuilder script = new StringBuilder();
                StreamReader sr = new StreamReader(path);
                string query = sr.ReadToEnd();
                sr.Close();
                return query;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Runs a script file in batches split on GO lines, since GO is a separator used by SQL
        /// tools and not a statement the server accepts. Example: the lines CREATE TABLE t(...),
        /// GO, INSERT ... run as two commands.
        /// </summary>
        public void ExecuteScript(string conString, string path)
        {
            try
            {
                con = new SqlConnection(conString);
                con.Open();
                cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandTimeout = 600;
                cmd.CommandType = CommandType.Text;
                using (StreamReader sr = new StreamReader(path))
                {
                    while (!sr.EndOfStream)
                    {
                        StringBuilder sqlCommand = new StringBuilder();
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            // A line counts as a separator when, trimmed, it equals GO in any
                            // letter case; the GO line itself is not sent.
                            if (line != null && line.ToUpper().Trim().Equals("GO"))
                            {
                                break;
                            }
                            sqlCommand.AppendLine(line);

                        }
                        // One command object is reused on one open connection, and only its text
                        // changes. Each batch runs as soon as it is read, so an error stops the
                        // script with the earlier batches already applied.
                        cmd.CommandText = sqlCommand.ToString();
                        cmd.ExecuteNonQuery();
                    }
                }
                con.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DBError");
                throw;
            }
            finally
            {
                con = null;
                cmd = null;
            }
        }

        /// <summary>
        /// Splits on GO lines exactly as ExecuteScript does; errors are shown in a message box and
        /// rethrown.
        /// </summary>
        public void ExecuteScriptAddAdminDetail(string conString, string path)
        {
            try
            {
                con = new SqlConnection(conString);
                con.Open();
                cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandTimeout = 600;
                cmd.CommandType = CommandType.Text;
                using (StreamReader sr = new StreamReader(path))
                {
                    while (!sr.EndOfStream)
                    {
                        StringBuilder sqlCommand = new StringBuilder();
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            if (line != null && line.ToUpper().Trim().Equals("GO"))
                            {
                                break;
                            }
                            sqlCommand.AppendLine(line);

                        }
                        // The script text carries placeholder tokens; each batch has them swapped
                        // for the configured login name and the hash of the configured password
                        // before execution.
                        cmd.CommandText = sqlCommand.ToString().Replace("USERNAME", _msiParameter.LoginUserName).Replace("UEFTU1dPUkQ=", Security.Encrypt.hashString(_msiParameter.LoginPassword));

                        cmd.ExecuteNonQuery();
                    }
                }

                con.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DBError");
                throw;
            }
            finally
            {
                con = null;
                cmd = null;
            }
        }


        /// <summary>
        /// Returns the Base64 form of the UTF-8 bytes of sData; any exception, such as a null
        /// sData, yields an empty string.
        /// </summary>
        public string encryptString(string sData)
        {
            string curEncrypted = string.Empty;


            try
            {
                byte[] decstr;
                decstr = new byte[sData.Length];
                curEncrypted = Convert.ToBase64String((new System.Text.UTF8Encoding()).GetBytes(sData));
            }
            catch (Exception ex)
            {

            }

            return curEncrypted;
        }

        #region Register ASP.net script with IIS
        /// <summary>
        /// Starts the tool at the Windows directory combined with buildVersion, passing -s for the
        /// given site and virtual directory, and does not wait for it to exit or check its result.
        /// Example: site W3SVC/1 and directory App give the argument -s W3SVC/1/ROOT/App.
        /// </summary>
        public void RegisterScriptMaps(string targetSite, string targetVDir, string buildVersion)
        {
            string winDirPath = Environment.GetEnvironmentVariable("SystemRoot");
            string path = Path.Combine(winDirPath, buildVersion);
            string argument = string.Format("-s {0}/ROOT/{1}", targetSite, targetVDir);


            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            psi.FileName = path;
            psi.Arguments = argument;
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            System.Diagnostics.Process.Start(psi);
        }
        #endregion

        #region Configure Database Connection
        /// <summary>
        /// Writes the connection string first into the web application's external appSettings file
        /// and then into each listed executable's config; every failure is swallowed, so a path
        /// that cannot be updated is skipped.
        /// </summary>
        public void ConfigureDatabase(string targetSite, string targetVDir, string connectionKey, string connectionString, string providerName, List<string> appConfigPaths)
        {
            try
            {
                DirectoryEntry virtualDir = new DirectoryEntry("IIS://LocalHost/" + targetSite);
                // The site's ServerComment, its display name, is passed as the site to
                // OpenWebConfiguration.
                string vDirPath = virtualDir.Properties["ServerComment"].Value.ToString();

                System.Configuration.Configuration configFile = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("/" + targetVDir, vDirPath);
                // Gets the path of the file named by the appSettings file attribute by swapping it
                // in for WEB.CONFIG in the config's path; the whole path is upper-cased, which
                // Windows file names tolerate.
                string path = configFile.FilePath.ToUpper().Replace("WEB.CONFIG", configFile.AppSettings.File.ToUpper());

                UpdateAppConfig(path, "appSettings", connectionString);
            }
            catch
            {

            }
            try
            {
                foreach (string path in appConfigPaths)
                {
                    try
                    {
                        // OpenExeConfiguration takes the executable's path and opens the .config
                        // file beside it.
                        System.Configuration.Configuration configFile = ConfigurationManager.OpenExeConfiguration(path);

                        UpdateAppConfig(configFile.FilePath, "appSettings", connectionString);
                    }
                    catch (Exception e1)
                    {

                    }
                }
            }
            catch
            {

            }
        }
        #endregion

        #region Check database Existence
        /// <summary>
        /// A parameterised lookup in master.sys.databases, true when a row with that name exists.
        /// Fill opens and closes the connection itself.
        /// </summary>
        public bool CheckDatabaseExistence(string conString, string dbName)
        {
            bool dbFlag = false;
            DataSet ds = new DataSet();
            con = new SqlConnection(conString);
            SqlDataAdapter adpt = new SqlDataAdapter(" SELECT name FROM master.sys.databases WHERE name = @dbName", con);
            adpt.SelectCommand.Parameters.AddWithValue("@dbName", (object)dbName ?? DBNull.Value);
            adpt.Fill(ds, "Databases");
            if (ds.Tables[0].Rows.Count > 0)
            {
                dbFlag = true;
            }
            return dbFlag;

        }
        #endregion

        #region Delete Database
        public void DeleteDatabase(string conString, string dbName)
        {
            con = new SqlConnection(conString);
            // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects other sessions, which
            // would otherwise make the DROP fail while the database is in use.
            cmd = new SqlCommand("ALTER DATABASE " + QuoteIdentifier(dbName) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE;" + "drop database " + QuoteIdentifier(dbName) + ";", con);
            con.Open();
            cmd.ExecuteNonQuery();
            con.Close();
        }
        #endregion

        #region Update Appsetting.config for database updation
        /// <summary>
        /// Sets the value attribute of the ConnectionString key under every element named nodeName,
        /// and rewrites the file only when such a key was found.
        /// </summary>
        public void UpdateAppConfig(string filePath, String nodeName, string connectingString)
        {
            bool found = false;
            XmlDocument xmlDoc = null;

            try
            {
                xmlDoc = new XmlDocument();
                // With no resolver, external resources such as DTDs are not fetched while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filePath);
            }
            catch (XmlException ex)
            {
                // Load errors reach the caller as a plain Exception carrying the XmlException
                // text.
                throw new Exception(ex.ToString());
            }

            foreach (XmlNode node in xmlDoc.GetElementsByTagName(nodeName))
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (!(child is XmlComment))
                    {
                        XmlNode aNode = child;
                        // Each non-comment child is read for key and value attributes; the key
                        // must match ConnectionString exactly, letter case included.
                        string token = aNode.Attributes["key"].Value;
                        string str3 = aNode.Attributes["value"].Value;
                        if (token.Equals("ConnectionString"))
                        {
                            aNode.Attributes["value"].Value = connectingString;
                            found = true;
                        }
                    }
                }
            }

            if (found)
            {
                try
                {
                    // The document is written back, indented, to the same path; failures while
                    // writing are swallowed.
                    XmlTextWriter xtw = new XmlTextWriter(filePath, null);
                    xtw.Formatting = Formatting.Indented;
                    try
                    {
                        xmlDoc.WriteTo(xtw);
                    }
                    finally
                    {
                        xtw.Flush();
                        xtw.Close();
                    }
                }
                catch (Exception)
                { }
            }
        }
        #endregion

        /// <summary>
        /// Updates an existing database in place. It connects to the named database, runs the
        /// update script with placeholder substitution, runs the script at smtpUpdateScriptPath,
        /// and then writes the connection string into the service's config. Paths are joined by
        /// plain concatenation, so TargetDirectory must end with a separator.
        /// </summary>
        public void UpdateExistDatabase()
        {
            string conString = PrepareConnectionString(_msiParameter.SQLServerName, _msiParameter.SQLAuthenticationType, _msiParameter.SQLUserId, _msiParameter.SQLPassword, _msiParameter.DatabaseName, _msiParameter.SQLPortNumber);

            _msiParameter.DBUpdateScriptPath = _msiParameter.TargetDirectory + _msiParameter.DBScriptUpdateAdminFilePath;
            _msiParameter.smtpUpdateScriptPath = _msiParameter.TargetDirectory + _msiParameter.SmtpUpdateCustom;

            ExecuteScriptAddAdminDetail(conString, _msiParameter.DBUpdateScriptPath);
            ExecuteScript(conString, _msiParameter.smtpUpdateScriptPath);
            configureExeConfig(_msiParameter.TargetDirectory, conString);

        }

        /// <summary>
        /// Method to Configure Database
        /// </summary>
        public void CreateAppWithNewDatabase()
        {


            // Server-level connection with no catalog, because the database may not exist yet.
            string conString = PrepareConnectionString(_msiParameter.SQLServerName, _msiParameter.SQLAuthenticationType, _msiParameter.SQLUserId, _msiParameter.SQLPassword, _msiParameter.SQLPortNumber);
            //Create database
            if (CheckDatabaseExistence(conString, _msiParameter.DatabaseName))
            {
                // An existing database of the same name is dropped first, so its data does not
                // carry over into the new install.
                DeleteDatabase(conString, _msiParameter.DatabaseName);
            }
            CreateDB(conString, _msiParameter.DatabaseName);

            // Rebuilt with the database name now that the database exists, so the scripts run
            // inside it.
            conString = PrepareConnectionString(_msiParameter.SQLServerName, _msiParameter.SQLAuthenticationType, _msiParameter.SQLUserId, _msiParameter.SQLPassword, _msiParameter.DatabaseName, _msiParameter.SQLPortNumber);
            _msiParameter.DBScriptFilePath = _msiParameter.TargetDirectory + _msiParameter.DBScriptFileName;
            _msiParameter.DBScriptAdminFilePath1 = _msiParameter.TargetDirectory + _msiParameter.DBScriptAdminFilePath;
            //Create tables
            ExecuteScript(conString, _msiParameter.DBScriptFilePath);
            // Runs after the main script, on the same connection string, with placeholder
            // substitution.
            ExecuteScriptAddAdminDetail(conString, _msiParameter.DBScriptAdminFilePath1);
            configureExeConfig(_msiParameter.TargetDirectory, conString);
        }

        /// <summary>
        /// Opens the config of ADInteractionManager.exe in the ADInteractionManager folder under
        /// targetDir, sets the connection string section and saves the file.
        /// </summary>
        private void configureExeConfig(string targetDir, string connectionString)
        {
            string appConfigFile = Path.Combine(targetDir, "ADInteractionManager", "ADInteractionManager.exe");

            System.Configuration.Configuration configManager = ConfigurationManager.OpenExeConfiguration(appConfigFile);

            addConnectionStringAttribute(configManager, connectionString);

            configManager.Save();
        }

        private void addConnectionStringAttribute(System.Configuration.Configuration config, String connectionStringValue)
        {
            // Builds a new section: the configuration holds a DatabaseConfig, whose
            // ConnectionString carries the value. This is used only when the file has no such
            // section yet.
            ADInteractionManager.Configuration.DirectoryProcessorConfiguration directoryProcessorConfiguration = new ADInteractionManager.Configuration.DirectoryProcessorConfiguration();

            ADInteractionManager.Configuration.DatabaseConfig databaseConfig = new ADInteractionManager.Configuration.DatabaseConfig();

            ADInteractionManager.Configuration.ConnectionString connectionString = new ADInteractionManager.Configuration.ConnectionString();
            connectionString.Value = connectionStringValue;
            databaseConfig.ConnectionString = connectionString;
            directoryProcessorConfiguration.DatabaseConfig = databaseConfig;
            // Mono keeps the declaration of a removed section, so a section already in the file is
            // updated in place; otherwise it is added.
            ADInteractionManager.Configuration.DirectoryProcessorConfiguration existing = config.GetSection("directoryProcessorConfiguration") as ADInteractionManager.Configuration.DirectoryProcessorConfiguration;
            if (existing != null)
            {
                existing.DatabaseConfig.ConnectionString.Value = connectionStringValue;
                return;
            }
            // Removing first keeps Add from failing on a name that is already declared.
            config.Sections.Remove("directoryProcessorConfiguration");
            config.Sections.Add("directoryProcessorConfiguration", directoryProcessorConfiguration);
        }



        /// <summary>
        /// Prefixes each service config path with TargetDirectory by writing back into the
        /// parameter object's own list, so the change is seen through every reference to that list.
        /// </summary>
        private List<string> applicationConfigFiles()
        {
            for (int i = 0; i < _msiParameter.ServiceConfigurationFiles.Count; i++)
            {
                _msiParameter.ServiceConfigurationFiles[i] = _msiParameter.TargetDirectory + _msiParameter.ServiceConfigurationFiles[i];
            }
            return _msiParameter.ServiceConfigurationFiles;
        }

        #region Check IIS exist or not
        /// <summary>
        /// Method to check IIS is present in the machine or not
        /// </summary>
        /// <returns></returns>
        public bool IsIISExist()
        {
            bool isExist = false;
            try
            {
                // IIS counts as present when the registry reports a non-zero major version; any
                // exception reads as absent.
                if (GetIisVersion().Major != 0)
                {
                    isExist = true;
                }
            }
            catch (Exception e)
            {
            }
            return isExist;
        }

        /// <summary>
        /// Method to get IIS version
        /// </summary>
        /// <returns></returns>
        private static Version GetIisVersion()
        {
            // The key is opened read-only; if it is missing, the method returns version 0.0.
            using (RegistryKey componentsKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\InetStp", false))
            {
                if (componentsKey != null)
                {
                    // A missing value falls back to -1, and both values must be present to build a
                    // version. Example: MajorVersion 10 and MinorVersion 0 give 10.0, so
                    // IsIISExist returns true.
                    int majorVersion = (int)componentsKey.GetValue("MajorVersion", -1);
                    int minorVersion = (int)componentsKey.GetValue("MinorVersion", -1);

                    if (majorVersion != -1 && minorVersion != -1)
                    {
                        return new Version(majorVersion, minorVersion);
                    }
                }
                return new Version(0, 0);
            }
        }
        #endregion
        /// <summary>
        /// Removes the virtual directory under the first site's root and commits that change, then
        /// removes the application pool from the pools collection. A message box reports each
        /// stage, and any error is shown rather than thrown.
        /// </summary>
        public void rollbackmethod()
        {
            try
            {
                MessageBox.Show("am in uninstall...");
                DirectoryEntry root = new DirectoryEntry("IIS://localhost/W3SVC/1/Root");
                // Children.Find locates the virtual directory by name, using the root's schema
                // class.
                DirectoryEntry site = root.Children.Find("ADRecoverySetup", root.SchemaClassName);
                //delete the vdir
                root.Children.Remove(site);
                //save changes
                root.CommitChanges();
                root.Close();
                MessageBox.Show("am in uninstall stage1...");
                using (DirectoryEntry newpool = new DirectoryEntry("IIS://Localhost/W3SVC/AppPools/SoldeVikADR"))
                {
                    
                    MessageBox.Show("am in uninstall stage2...");
                    using (DirectoryEntry appPools = new DirectoryEntry("IIS://Localhost/W3SVC/AppPools"))
                    {
                        appPools.Children.Remove(newpool);
                        appPools.CommitChanges();
                    }

                }
                MessageBox.Show("am in uninstall stage3...");
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }
    }
    #endregion
}
