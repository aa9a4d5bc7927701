/*
 * Exposes the same operations as InteractionService as ASMX web methods with identical bodies.
 * Each request builds its own ADWebDomainProcessor or uses the shared Global.InteractionFacade,
 * and each failure is logged and returned as the message text rather than raised as a SOAP fault.
 * Success is "Successfully Restored" for RestoreADObject and an empty string everywhere else. A
 * change to one class's behaviour has to be made in both to keep the two endpoints consistent.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using ADInteractionFacade;
using ADInteractionFacade.ActiveDirectory;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class InteractionWedService : System.Web.Services.WebService {
    public InteractionWedService () {
    }

    /// <summary>
    /// Restore BackUp object
    /// </summary>
  
    [WebMethod]
   
    public string RestoreADObject(int backUpId, long entryID)
    {
        string result=string.Empty;
        try
        {
            // Prepare, tree selection and work run in this order on one processor. The entry is
            // chosen by entryID, while the work step receives backUpId.
            ADWebDomainProcessor AdIn = new ADWebDomainProcessor();
            AdIn.RestoreBackupPrepare(0);
            AdIn.RestoreEntryTree(entryID);
            AdIn.RestoreBackupDoWork(backUpId);
            result = "Successfully Restored";
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            result = ex.Message.ToString();
        }
        return result;
               
    }
      [WebMethod]
      public string RestoreDelObject(int domainID, string Name)
      {
          string result = string.Empty;
          try
          {
              ADWebDomainProcessor AdIn = new ADWebDomainProcessor();
            

              // This is a single call with the domain id and name, without the prepare and work
              // steps used elsewhere.
              AdIn.RestoreEntryTombstone(domainID, Name, null, true);
              

          }
          catch (Exception ex)
          {
              Logger.LogException(ex);
              result = ex.Message.ToString();
          }
          return result;
          

      }
    
      [WebMethod]
      public string BackUpDomain(long domainID)
      {
          string result = string.Empty;
          try
          {
        // If Global.InteractionFacade is null because Application_Start has not assigned it, the
        // call surfaces as a returned NullReferenceException message.
        Global.InteractionFacade.BackupBranch(domainID);




          }
          catch (Exception ex)
          {
              Logger.LogException(ex);
              result = ex.Message.ToString();
          }
          return result;

          

      }

      [WebMethod]
      public string CompareBackUps(int backUpId, int backUpId2, int type)
      {
          string result = string.Empty;
          try
          {


              // The type code is passed through unchanged, and an unreachable remoting endpoint
              // shows up as the caught exception's message.
              Global.InteractionFacade.FilterBackupApply(backUpId, backUpId2, type);


          }
          catch (Exception ex)
          {
              Logger.LogException(ex);
              result = ex.Message.ToString();
          }
          return result;
         

      }

      [WebMethod]
      public string RestoreDelEntryFrmComp()
      {
          string result = string.Empty;
          try
          {
              ADWebDomainProcessor AdIn = new ADWebDomainProcessor();
              AdIn.RestoreBackupPrepare(0);


              // Uses code 3 with no id and runs the work step on backup 0. The added-entry and
              // modified-entry methods below change only these two values.
              AdIn.RestoreCompareObjects(3, null);
              AdIn.RestoreBackupDoWork(0);

          }
          catch (Exception ex)
          {
              Logger.LogException(ex);
              result = ex.Message.ToString();
          }
          return result;


      }

      [WebMethod]
      public string RestoreAddedEntryFrmComp()
      {
          string result = string.Empty;
          try
          {
              ADWebDomainProcessor AdIn = new ADWebDomainProcessor();
              AdIn.RestoreBackupPrepare(0);


              AdIn.RestoreCompareObjects(2, null);

              AdIn.RestoreBackupDoWork(0);

          }
          catch (Exception ex)
          {
              // The message is read before logging here, the reverse of most other methods; either
              // order returns the same text.
              result = ex.Message.ToString();
              Logger.LogException(ex);
          }
          return result;


      }


      [WebMethod]
      public string RestoreModEntryFrmComp(long backUpID)
      {
          string result = string.Empty;
          try
          {
              ADWebDomainProcessor AdIn = new ADWebDomainProcessor();
              AdIn.RestoreBackupPrepare(0);


              // The same backUpID both selects the comparison and drives the work step, unlike the
              // delete and add variants, which pass null and 0.
              AdIn.RestoreCompareObjects(4, backUpID);

              AdIn.RestoreBackupDoWork(backUpID);

          }
          catch (Exception ex)
          {
              result = ex.Message.ToString();
              Logger.LogException(ex);
          }
          return result;
    }

   
}
