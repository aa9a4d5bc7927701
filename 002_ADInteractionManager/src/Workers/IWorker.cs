/*
 * Contract for a worker that runs its job and restores an Entry using credentials.
 */
using ADInteractionFacade.Model;

namespace ADInteractionManager.Workers
{
    public interface IWorker
    {
        void DoWork();

        void RestoreEntry(Entry entry, string userName, string password);
    }
}
