/*
 * Code-behind for a page that adds a new domain account or edits an existing one. On the first
 * request, Page_Load reads DomainId from the query string. setCurrentDomainId then loads the
 * matching account through the shared processor, fills the form, and stores both the id and the
 * account in session state. On postback, the save handler copies the form into that session-held
 * account, or into a new one when its Id is 0. It then persists the account and redirects to the
 * schedules page when branches exist. Errors are logged or shown in msgLabel in red.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using ADInteractionFacade.Model;
using System.Web.SessionState;
using ADInteractionFacade.ModelNew;

public partial class AddDomain : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Static, so one instance serves every request and user of this page.
    /// </summary>
    private static ADWebDomainProcessor Processor = new ADWebDomainProcessor();                             
    private int domainId
    {
        // Session-backed so the value survives postbacks; it is -1 when nothing has been stored
        // for this session yet.
        get { object value = Session["AddDomain.domainId"]; return value is int ? (int)value : -1; }
        set { Session["AddDomain.domainId"] = value; }
    }
    private ADWebDomainAccount account
    {
        // Null until setCurrentDomainId has stored an account in this session.
        get { return Session["AddDomain.account"] as ADWebDomainAccount; }
        set { Session["AddDomain.account"] = value; }
    }
         
      
    protected int DomainId
    {
        get { return domainId; }
        set { domainId = value; }
    }

    protected ADWebDomainAccount Account
    {
        get { return account; }
        set { account = value; }
    }

    
    protected void setCurrentDomainId(int domainId)
    {
        try
        {
            this.DomainId = domainId;

            // The fetched account is kept in session so the later save postback works on the same
            // object.
            this.Account = Processor.DomainAccountGetByDomainId(DomainId);
            // An Id of 0 means no stored account matched. That is the add case when the requested
            // id is 0, and an error for any other id.
            if (Account.Id == 0)
            {                
                if (domainId == 0)
                {
                    labelOperation.Text = "Add Domain";
                    domainNameTxt.Focus();
                }
                else
                {
                    // Caught by this method's own catch below and logged, so it does not reach
                    // Page_Load's ADWebException handler.
                    throw new ADWebException("Error domain selection. Please see the application.log for details");
                }
            }
            else
            {
                labelOperation.Text = "Edit Domain";
                domainNameTxt.Text = Account.DomainName;
                DomainControllerTxt.Text = Account.DomainController;
                userNameTxt.Text = Account.UserName;
                passwordTxt.Text = Account.Password;
                backupDescriptionTxt.Text = Account.Description;
                passwordTxt.Focus();
            }
        }
        catch(Exception ex)
        {
            Logger.LogException(ex);           
        }     
    }    
    protected void Page_Load(object sender, EventArgs e)
    {        
        try
        {            
            if (!IsPostBack)
            {
                try
                {                                        
                    int domainid;
                    // A missing, empty or non-numeric DomainId yields 0, the add case. For
                    // example, ?DomainId=abc parses to 0, while ?DomainId=7 looks up account 7.
                    int.TryParse((String.IsNullOrEmpty(Request.QueryString["DomainId"])) ? "0" : Request.QueryString["DomainId"], out domainid);
                    setCurrentDomainId(domainid);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);                    
                }
            }
        }
        catch (ADWebException adwExc)
        {                        
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = adwExc.Message;
        }
        catch(Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = "Error of domain. Please see the application.log for details";
        }
    }
    protected void SaveDSettingsImgBtn_Click(object sender, ImageClickEventArgs e)
    {   
                
       try
       {
            String UserName = userNameTxt.Text.Trim();        

            if(UserName.Contains("\\"))
            {
                UserName = UserName.Split(new char[] {'\\'})[1];
            }
        
            
           bool domainExist = false;        

           // The duplicate check runs only for new accounts and matches on the domain controller
           // text; edits skip it.
           if (Account.Id == 0)
            {
            domainExist = Processor.IsDomainExist(DomainControllerTxt.Text.Trim());
            }

           if (!domainExist)
           {
               //Save new domain to db   
               if (Account.Id == 0)
               {
                   // New accounts get a fresh object; existing ones are updated in place below, so
                   // the session entry holds the edited values.
                   Account = new ADWebDomainAccount(domainNameTxt.Text.Trim(), DomainControllerTxt.Text.Trim(), userNameTxt.Text.Trim(), passwordTxt.Text.Trim(), backupDescriptionTxt.Text.Trim());
               }
               else
               {
                   Account.DomainName = domainNameTxt.Text.Trim();
                   Account.DomainController = DomainControllerTxt.Text.Trim();
                   Account.UserName = userNameTxt.Text.Trim();
                   Account.Password = passwordTxt.Text.Trim(); 
                   Account.Description = backupDescriptionTxt.Text.Trim(); 
               
               }


           
               // account and Account read the same session entry, so this saves the object built
               // or updated above.
               Processor.DomainAccountSaveOrUpdate(account);
               Logger.LogMessage("Domain added", System.Reflection.MethodBase.GetCurrentMethod());

            
               // With no branches, the user stays on this page after saving.
               if(Global.InteractionFacade.GetBranches().Count > 0)
               {               
                   Response.Redirect("~/Schedules.aspx?DomainId=" + account.Id.ToString());

               }
           }
           else
           {
               // The typed name is HTML-encoded because Label.Text is written to the page without
               // encoding.
               this.msgLabel.Text = "Domain " + HttpUtility.HtmlEncode(domainNameTxt.Text) + " already exists.";
           }

        }
       catch (ADWebException adwExc)
       {
           msgLabel.ForeColor = Color.Red;
           msgLabel.Text = adwExc.Message;
           // Focus is chosen by phrases in the exception message. If several match, the Focus call
           // made last is the one applied.
           if (adwExc.Message.Contains("domain name"))
           {
               domainNameTxt.Focus();
           }
           if (adwExc.Message.Contains("controller"))
           {
               DomainControllerTxt.Focus();
           }
           if (adwExc.Message.Contains("user name"))
           {
               userNameTxt.Focus();
           }
           if (adwExc.Message.Contains("password"))
           {
               passwordTxt.Focus();
           }
           
       }
       catch(Exception ex)
       {
           Logger.LogException(ex);
           msgLabel.ForeColor = Color.Red;
           msgLabel.Text = "Error of adding domain. Please see the application.log for details";        
       }
    }
    protected void CancelImgBtn_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("~/Domains.aspx");
    }   
}
