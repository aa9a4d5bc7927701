/*
 * Holds two shared sets of data access objects: one built with lazy loading off, reached through
 * Instance, and one built with it on, reached through LazyInstance. Each set is created once when
 * the type is first used, and its constructor hands the same flag to every data access object it
 * builds. Callers pick a set and then fetch a particular data access object from its properties,
 * so everything taken from one set shares one loading mode.
 */
using ADInteractionManager.MsSql;

namespace ADInteractionManager.Dao {

	public class DAOFactory {
		/// <summary>
		/// Built with lazyLoad false; EntryDAO.FillEntity reaches into this set to load an entry's
		/// attributes when lazy loading is off.
		/// </summary>
		private static DAOFactory instance	   = new DAOFactory(false);
		/// <summary>
		/// Built with lazyLoad true, so entries read through this set's EntryDAO come back without
		/// their attributes.
		/// </summary>
		private static DAOFactory lazyInstance = new DAOFactory(true);
		private AutomationDAO			automationDAo;
		private AttributeDAO			attributeDao;
		private AttributeValueDAO		attributeValueDao;
		private BackupDataDAO			backupDataDao;
		private EntryDAO				entryDao;
		private BranchDAO				branchDao;
		private UserDAO					userDao;
		private PwdConfigDAO			pwdConfigDao;
		private MailConfigDAO			mailConfigDao;
		private ScheduleDAO				scheduleDao;
		private DomainAccountDAO		domainAccountDao;
		private RestoreItemDAO			restoreItemDao;
		private RestoreItemAttributeDAO restoreItemAttributeDao;
		private RestoreItemGuidDAO		restoreItemGuidDao;
		private LogDataDAO				logDataDao;
		private FilterDataDAO			filterDataDao;

		/// <summary>
		/// Private, so the two static fields are the only instances; the flag passed here sets the
		/// loading mode of all sixteen objects it creates.
		/// </summary>
		private DAOFactory(bool lazyLoad)
		{
			attributeDao	= new AttributeDAO(lazyLoad);
			attributeValueDao	= new AttributeValueDAO(lazyLoad);
			backupDataDao		= new BackupDataDAO(lazyLoad);
			entryDao			= new EntryDAO(lazyLoad);
			branchDao			= new BranchDAO(lazyLoad);
			userDao				= new UserDAO(lazyLoad);
			pwdConfigDao		= new PwdConfigDAO(lazyLoad);
			mailConfigDao		= new MailConfigDAO(lazyLoad);
			scheduleDao			= new ScheduleDAO(lazyLoad);
			domainAccountDao	= new DomainAccountDAO(lazyLoad);
			restoreItemDao		= new RestoreItemDAO(lazyLoad);
			restoreItemAttributeDao = new RestoreItemAttributeDAO(lazyLoad);
			restoreItemGuidDao	= new RestoreItemGuidDAO(lazyLoad);
			logDataDao			= new LogDataDAO(lazyLoad);
			filterDataDao		= new FilterDataDAO(lazyLoad);
			automationDAo		= new AutomationDAO(lazyLoad);
		}
		public AutomationDAO Automation { get { return automationDAo; } }
		public static DAOFactory Instance {
			get
			{
				return instance;
			}
		}
		public static DAOFactory LazyInstance { get { return lazyInstance; } }

		public AttributeDAO AttributeDao {
			get
			{
				return attributeDao;
			}
		}

		public AttributeValueDAO AttributeValueDao {
			get
			{
				return attributeValueDao;
			}
		}

		public BackupDataDAO BackupDataDao {
			get
			{
				return backupDataDao;
			}
		}

		public EntryDAO EntryDao {
			get
			{
				return entryDao;
			}
		}

		public BranchDAO BranchDao {
			get
			{
				return branchDao;
			}
		}

		/// <summary>
		/// Setters like this one replace the object on a shared static instance, so every later
		/// caller of that set sees the new object; properties with only a getter cannot be swapped.
		/// </summary>
		public UserDAO UserDao {
			get
			{
				return userDao;
			}
			set
			{
				userDao = value;
			}
		}

		public MailConfigDAO MailConfigDao {
			get
			{
				return mailConfigDao;
			}
			set
			{
				mailConfigDao = value;
			}
		}

		public PwdConfigDAO PwdConfigDao {
			get
			{
				return pwdConfigDao;
			}
			set
			{
				pwdConfigDao = value;
			}
		}

		public ScheduleDAO ScheduleDao {
			get
			{
				return scheduleDao;
			}
			set
			{
				scheduleDao = value;
			}
		}

		public DomainAccountDAO DomainAccountDao {
			get
			{
				return domainAccountDao;
			}
			set
			{
				domainAccountDao = value;
			}
		}

		public RestoreItemDAO RestoreItemDao {
			get
			{
				return restoreItemDao;
			}
			set
			{
				restoreItemDao = value;
			}
		}

		public RestoreItemAttributeDAO RestoreItemAttributeDao {
			get
			{
				return restoreItemAttributeDao;
			}
			set
			{
				restoreItemAttributeDao = value;
			}
		}

		public RestoreItemGuidDAO RestoreItemGuidDao {
			get
			{
				return restoreItemGuidDao;
			}
			set
			{
				restoreItemGuidDao = value;
			}
		}

		public LogDataDAO LogDataDao {
			get {
				return logDataDao;
			}
			set {
				logDataDao = value;
			}
		}

		public FilterDataDAO FilterDataDao {
			get
			{
				return filterDataDao;
			}
			set
			{
				filterDataDao = value;
			}
		}
	}
}
