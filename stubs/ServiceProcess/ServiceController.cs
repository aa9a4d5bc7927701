// Stand-in for System.ServiceProcess.ServiceController (Mono's throws NotImplementedException on Linux),
// compiled into the web assembly. It reports the real state of a service run by mono-service: the
// lock file named by appSettings "ServiceLock.<service name>" holds the PID of the running service.
using System.Configuration;
using System.IO;

namespace System.ServiceProcess
{
	public enum ServiceControllerStatus
	{
		Stopped = 1,
		StartPending = 2,
		StopPending = 3,
		Running = 4,
		ContinuePending = 5,
		PausePending = 6,
		Paused = 7,
	}

	public class ServiceController
	{
		private readonly string lockFile;

		public ServiceController(string name)
		{
			lockFile = ConfigurationManager.AppSettings["ServiceLock." + name];
			if (String.IsNullOrEmpty(lockFile))
				throw new InvalidOperationException("Service " + name + " was not found on computer '.'.");
		}

		public ServiceControllerStatus Status
		{
			get
			{
				string pid;
				try
				{
					pid = File.ReadAllText(lockFile).Trim();
				}
				catch (IOException)
				{
					return ServiceControllerStatus.Stopped;
				}
				int n;
				if (!Int32.TryParse(pid, out n) || n <= 0)
					return ServiceControllerStatus.Stopped;
				string cmdline = "/proc/" + n + "/cmdline";
				try
				{
					// a stale lock names a dead (or reused) process id
					return File.ReadAllText(cmdline).Contains("mono-service") ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
				}
				catch (IOException)
				{
					return ServiceControllerStatus.Stopped;
				}
			}
		}
	}
}
