using System.ServiceProcess;

namespace ADInteractionManager
{
    static class Program
    {
        /// <summary>
        /// Runs the service under the service host (mono-service here).
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new ADInteractionService() });
        }
    }
}
