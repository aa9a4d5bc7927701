/*
 * Declares the WCF service contract whose operations start restore, backup and compare work on
 * backups or domains; every operation returns a string.
 */
using System.ServiceModel;
using System.Web;


[ServiceContract]
public interface IInteractionService
{

      [OperationContract]
       string  RestoreADObject(int backUpId, long entryID);

      [OperationContract]
       string BackUpDomain(long domainID);

      [OperationContract]
      string CompareBackUps(int backUpId, int backUpId2, int type);

      [OperationContract]
      string RestoreDelEntryFrmComp();

      [OperationContract]
      string RestoreAddedEntryFrmComp();

      [OperationContract]
      string RestoreModEntryFrmComp(long backUpID);

      [OperationContract]
      string RestoreDelObject(int domainID, string Name);
}
