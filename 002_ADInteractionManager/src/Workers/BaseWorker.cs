/*
 * Common base for the service's workers: it keeps the hosting service, which subclasses reach
 * through Parent, and declares DoWork and RestoreEntry. It also offers a static helper that sets
 * the domain's principal policy and the calling thread's culture.
 */
using System.ServiceProcess;
using System.Security.Principal;
using System.Threading;

using ADInteractionFacade.Model;
using System;

namespace ADInteractionManager.Workers
{
    public abstract class BaseWorker : IWorker
    {
        ServiceBase parent;

        protected BaseWorker(ServiceBase parent)
        {
            this.parent = parent;
        }

        public abstract void DoWork();
        public abstract void RestoreEntry(Entry entry, string userName, string password);

        /// <summary>
        /// The principal policy applies to the whole app domain, but the culture is set only for
        /// the calling thread, so call this on the thread that does the work.
        /// </summary>
        public static void SetCultureAndIdentity()
        {
            System.AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsIdentity principal = (WindowsIdentity)((WindowsPrincipal)Thread.CurrentPrincipal).Identity;

            // take care of the threads culture info
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        }

        public ServiceBase Parent
        {
            get { return parent; }
            set { parent = value; }
        }
    }
}
