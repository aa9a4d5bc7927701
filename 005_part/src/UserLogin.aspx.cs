/*
 * Runs the login page: each first load refills the user and password boxes from cookies, checks a
 * trial-expiry record kept in an XML file under the system directory, and signs in automatically
 * when it has not expired and a username was restored. Both the automatic path (Authentication)
 * and the button click go the same way. They require the Windows service "AD Interaction Service"
 * to be Running, ask Global.InteractionFacade for branches and for a credential check, then issue
 * the forms-authentication cookie and redirect, to AddFirstDomain.aspx while no branches exist.
 * Only the click path writes a ticket and one-day USERNAME/PASSWORD cookies that the next load
 * reads back.
 */
using SoldeVik.BEL;

using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ServiceProcess;
using ADInteractionFacade.Model;
using System.Collections.Generic;


public partial class UserLogin : System.Web.UI.Page
{

    /// <summary>
    /// Signs in with whatever the text boxes hold. Page_Load calls it after restoring them from
    /// cookies. It matches LoginImgBtn_Click except that it writes no ticket or USERNAME/PASSWORD
    /// cookies.
    /// </summary>
    private void Authentication()
    {
        try
        {
            string Service = "AD Interaction Service";
            string status = string.Empty;
            // Reading Status throws when no service of this name is installed, so that case lands
            // in the catch block rather than the "not started" branch.
            ServiceController sc = new ServiceController(Service);
            status = sc.Status.ToString();
            if (status == "Running")
            {  
                // Branches are fetched before the credential check, but their count is only used
                // after a successful login, to decide whether the first-domain setup page is
                // needed.
                IList<Branch> branchRecords = Global.InteractionFacade.GetBranches();

                string username = UserTxt.Text;
                string password = PwdTxt.Text;
                if (!Global.InteractionFacade.LoginToSystem(username, password))
                {
                    msgLabel.ForeColor = System.Drawing.Color.Red;
                    msgLabel.Text = "The username or password are incorrect";
                }
                else
                {
                    // The auth cookie is set before either redirect, so AddFirstDomain.aspx also
                    // receives an authenticated request.
                    FormsAuthentication.SetAuthCookie(username, false);
                    if (branchRecords.Count == 0)
                    {
                        // Response.Redirect(url) ends the response, so RedirectFromLoginPage below
                        // is only reached when at least one branch exists.
                        Response.Redirect("~/AddFirstDomain.aspx");


                    }


                    // Sends the user to the ReturnUrl or the default page, with a non-persistent
                    // cookie.
                    FormsAuthentication.RedirectFromLoginPage(username, false);
                }
            }
            else
            {
                msgLabel.ForeColor = System.Drawing.Color.Red;
                msgLabel.Text = "AD Interaction Service is not started";
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            // Any exception whose text mentions "Interaction", such as a missing service, gets the
            // not-found message. Every other failure points to the log.
            if (ex.ToString().Contains("Interaction"))
            {
                msgLabel.Text = "AD Interaction Service was not found on computer";
            }
            else
            {
                msgLabel.Text = "Error of login to system. Please see the application.log for details";
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // These three headers stop the browser from caching the page, so Back does not show a copy
        // with the password box filled.
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.AppendHeader("Pragma", "no-cache");

        UserTxt.Focus();
        // ReadOnly is reset on every load because the expired branch below sets it to true.
        UserTxt.ReadOnly = false;
        PwdTxt.ReadOnly = false;
        // The client-side fnCheckLogin runs first, and a false return from it cancels the
        // postback.
        LoginImgBtn.Attributes["onclick"] = "javascript:return fnCheckLogin();";

        // Cookie restore, expiry check and auto-login happen only on the first GET, not when the
        // button posts back.
        if (!IsPostBack)
        {
            if (Request.Cookies["USERNAME"] != null)
            {
                UserTxt.Text = Convert.ToString(Request.Cookies["USERNAME"].Value);
            }
            if (Request.Cookies["PASSWORD"] != null)
            {
                // An undecodable or tampered cookie comes back as an empty string, leaving the box
                // blank instead of throwing.
                string storedPassword = UnprotectCookieValue(Convert.ToString(Request.Cookies["PASSWORD"].Value));
                PwdTxt.Text = storedPassword;
            }

            // On first run IsExpired creates the expiry file and returns false, so the first visit
            // is never treated as expired.
            if (IsExpired())
            {
                UserTxt.ReadOnly = true;
                PwdTxt.ReadOnly = true;
                // The three scripts run in order in the browser: an alert, navigation to the
                // product page, then an attempt to close the window. Process.Start also launches a
                // browser on the machine running this code.
                this.Page.RegisterStartupScript("expire", "<script>javascript:alert('Active Directory Recovery Trial Version Expired. Please contact ExampleSoft at www.examplesoft.example.');</script>");
                this.Page.RegisterStartupScript("expire2", "<script>window.location='http://www.examplesoft.example/active-directory-recovery.php'</script>");
                System.Diagnostics.Process.Start("iexplore.exe", "http://www.examplesoft.example/active-directory-recovery.php");
                this.Page.RegisterStartupScript("close", "<script>window.opener=self; window.close();</script>");

            }
            else
                if (UserTxt.Text != "")
                {
                    // Auto-login happens only when a USERNAME cookie filled the box; it uses the
                    // password restored from the PASSWORD cookie.
                    Authentication();
                }
        }


    }
   
    /// <summary>
    /// Handles the login button. The checks are the same as in Authentication, and after a
    /// successful login it also writes the cookies that let later visits sign in automatically.
    /// </summary>
    protected void LoginImgBtn_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            string Service = "AD Interaction Service";
            string status = string.Empty;
            ServiceController sc = new ServiceController(Service);
            status = sc.Status.ToString();
            if (status == "Running")
            {
                IList<Branch> branchRecords = Global.InteractionFacade.GetBranches();
                 
                string username = UserTxt.Text;
                string password = PwdTxt.Text;
                if (!Global.InteractionFacade.LoginToSystem(username, password))
                {
                    msgLabel.ForeColor = System.Drawing.Color.Red;
                    msgLabel.Text = "The username or password are incorrect";
                }
                else
                {
                    FormsAuthentication.SetAuthCookie(username, false);
                    if (branchRecords.Count == 0)
                    {
                        Response.Redirect("~/AddFirstDomain.aspx");


                    }

                    // RedirectFromLoginPage does not end the request, so the lines below still run
                    // and their cookies go out with the redirect.
                    FormsAuthentication.RedirectFromLoginPage(username, false);

                    FormsAuthenticationTicket ticket1;
                    // The setting is in minutes; "30" gives a ticket valid until now plus 30
                    // minutes. A missing setting converts to 0, so the ticket expires at issue
                    // time.
                    Double iSessionExpTimeOut = Convert.ToDouble((ConfigurationManager.AppSettings["Session.ExpTimeOut"]));
                    // This is a version-1, persistent ticket whose user-data string is fixed and
                    // whose path is the configured forms cookie path.
                    ticket1 = new FormsAuthenticationTicket(1, UserTxt.Text, DateTime.Now, DateTime.Now.AddMinutes(iSessionExpTimeOut), true, "Active Directory Recovery Cookie", FormsAuthentication.FormsCookiePath);
                    string hashCookies = FormsAuthentication.Encrypt(ticket1);
                    // The encrypted ticket is added under the same forms cookie name that
                    // SetAuthCookie used above.
                    Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, hashCookies));

                    // Both cookies last one day from now; Page_Load reads them back by these exact
                    // names.
                    Response.Cookies["USERNAME"].Value = UserTxt.Text;
                    Response.Cookies["USERNAME"].Expires = System.DateTime.Now.AddDays(1);
                    // The password is stored only in its protected form and marked HttpOnly so
                    // page scripts cannot read it.
                    Response.Cookies["PASSWORD"].Value = ProtectCookieValue(PwdTxt.Text);
                    Response.Cookies["PASSWORD"].HttpOnly = true;
                    Response.Cookies["PASSWORD"].Expires = System.DateTime.Now.AddDays(1);
                }
            }
            else
            {
                msgLabel.ForeColor = System.Drawing.Color.Red;
                msgLabel.Text = "AD Interaction Service is not started";
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            if (ex.ToString().Contains("Interaction"))
            {
                msgLabel.Text = "AD Interaction Service was not found on computer";
            }
            else
            {
                msgLabel.Text = "Error of login to system. Please see the application.log for details";
            }
        }
    }

    /// <summary>
    /// Turns a null value into an empty string, encodes it as UTF-8 and protects it with the
    /// machine key. UrlTokenEncode then makes it cookie-safe. The purpose string must match the one
    /// in UnprotectCookieValue or unprotection fails.
    /// </summary>
    private static string ProtectCookieValue(string value)
    {
        byte[] data = MachineKey.Protect(System.Text.Encoding.UTF8.GetBytes(value ?? string.Empty), "UserLogin.PASSWORD");
        return HttpServerUtility.UrlTokenEncode(data);
    }

    /// <summary>
    /// Reverses ProtectCookieValue. Empty input, text that does not decode, or data protected under
    /// a different key or purpose all yield an empty string instead of an exception.
    /// </summary>
    private static string UnprotectCookieValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }
        try
        {
            byte[] data = HttpServerUtility.UrlTokenDecode(value);
            // UrlTokenDecode can return null for an input it cannot decode, which counts as no
            // stored password.
            if (data == null)
            {
                return string.Empty;
            }
            byte[] plain = MachineKey.Unprotect(data, "UserLogin.PASSWORD");
            return plain == null ? string.Empty : System.Text.Encoding.UTF8.GetString(plain);
        }
        catch (FormatException)
        {
            return string.Empty;
        }
        catch (System.Security.Cryptography.CryptographicException)
        {
            return string.Empty;
        }
    }

    #region IsExpired

    /// <summary>
    /// Returns true only when the expiry file exists and the current UTC file time has reached its
    /// stored DATE. A missing file is created with a 30-day trial and gives false.
    /// </summary>
    private bool IsExpired()
    {
        bCrypt objCrypt = new bCrypt();
        string strXmlFullName = System.Environment.SystemDirectory;
        // The file sits in the Windows system directory, so creating it on first run needs write
        // access there.
        strXmlFullName = strXmlFullName + "\\awinr_dfax_rnew 1.2.30.xml";
        //If file exists 
        if (System.IO.File.Exists(strXmlFullName))
        {
            System.Data.DataSet dsExpiryInfo = new System.Data.DataSet();
            dsExpiryInfo.ReadXml(strXmlFullName);
            // DATE holds the expiry as a UTC file-time count, decrypted and then parsed as a
            // 64-bit integer. INSTALLDATE holds an invariant-culture date string.
            long num = System.Convert.ToInt64(objCrypt.Decrypt(dsExpiryInfo.Tables["ExpiryTable"].Rows[0]["DATE"].ToString(), "<encryption-key>"));
            string strConvertDateTime = objCrypt.Decrypt(dsExpiryInfo.Tables["ExpiryTable"].Rows[0]["INSTALLDATE"].ToString(), "<encryption-key>");
            DateTime dtInstallDate = System.DateTime.Parse(strConvertDateTime, System.Globalization.CultureInfo.InvariantCulture);
            //get current date
            DateTime dt = System.DateTime.Now;
            string strCurrentSysDateTime = dt.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Formatting with the invariant culture and parsing back drops fractions of a second,
            // so 10:15:30.750 becomes 10:15:30 before the comparison below.
            DateTime dtCurrentDate = System.DateTime.Parse(strCurrentSysDateTime, System.Globalization.CultureInfo.InvariantCulture);

            // An install date later than now means the clock was set back. The warning scripts are
            // registered and false is returned, so this method does not report the trial as
            // expired.
            if (dtInstallDate > dtCurrentDate)
            {
                string strMessage = "Unauthorized Date Interrupt Occurred. Trial Expired! Would you like to Buy Now";
                this.Page.RegisterStartupScript("expire", "<Script>alert('" + strMessage + "')</Script>");
                this.Page.RegisterStartupScript("expire2", "<Script>window.location='http://www.examplesoft.example/active-directory-recovery.php'</Script>");
                System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.examplesoft.example/active-directory-recovery.php");
                this.Page.RegisterStartupScript("close", "<Script>window.opener=self; window.close();</Script>");
                return false;
            }

            System.DateTime t = System.DateTime.Now;
            // For example, with an expiry written 30 days after install, every load until then has
            // a smaller file time and returns false.
            if (t.ToFileTimeUtc() < num)
            {
                return false;
            }
            return true;
        }
        else
        {
            //create Expiry Info
            System.DateTime expirydate = System.DateTime.Now.AddDays(30);
            System.DateTime t = System.DateTime.Now;
            string strDateAndTime = t.ToString(System.Globalization.CultureInfo.InvariantCulture);
            System.Data.DataSet dsExpiryInfo = new System.Data.DataSet("ToolExpiry");
            System.Data.DataTable dtExpiryTable = new System.Data.DataTable("ExpiryTable");
            dtExpiryTable.Columns.Add("DATE", typeof(string));
            dtExpiryTable.Columns.Add("INSTALLDATE", typeof(string));
            dtExpiryTable.Columns.Add("BUILDTYPE", typeof(string));
            System.Data.DataRow dr = dtExpiryTable.NewRow();
            // Expiry is stored as UTC file time, the same unit that the comparison above reads
            // back.
            dr["DATE"] = objCrypt.Encrypt(expirydate.ToFileTimeUtc().ToString(), "<encryption-key>");
            dr["INSTALLDATE"] = objCrypt.Encrypt(strDateAndTime, "<encryption-key>");
            // TRIAL marks this record as the trial build; IsFullExpired checks this column for
            // FULL.
            dr["BUILDTYPE"] = objCrypt.Encrypt("TRIAL", "<encryption-key>");
            dtExpiryTable.Rows.Add(dr);
            dsExpiryInfo.Tables.Add(dtExpiryTable);
            dsExpiryInfo.WriteXml(strXmlFullName);
            return false;
        }
    }
    #endregion

    #region IsFullExpired

    /// <summary>
    /// Works like IsExpired but for the FULL build type. When the file is missing, or its BUILDTYPE
    /// is anything other than FULL, it rewrites the file as FULL with a 13-month expiry and returns
    /// false.
    /// </summary>
    private bool IsFullExpired()
    {
        bCrypt objCrypt = new bCrypt();
        string strXmlFullName = System.Environment.SystemDirectory;
        strXmlFullName = strXmlFullName + "\\awinr_dfax_rnew 1.2.30.xml";
        //If file exists 
        if (System.IO.File.Exists(strXmlFullName))
        {
            System.Data.DataSet dsExpiryInfo = new System.Data.DataSet();
            dsExpiryInfo.ReadXml(strXmlFullName);
            long num = System.Convert.ToInt64(objCrypt.Decrypt(dsExpiryInfo.Tables["ExpiryTable"].Rows[0]["DATE"].ToString(), "<encryption-key>"));
            string strConvertDateTime = objCrypt.Decrypt(dsExpiryInfo.Tables["ExpiryTable"].Rows[0]["INSTALLDATE"].ToString(), "<encryption-key>");
            DateTime dtInstallDate = System.DateTime.Parse(strConvertDateTime, System.Globalization.CultureInfo.InvariantCulture);
            string strBuildType = objCrypt.Decrypt(dsExpiryInfo.Tables["ExpiryTable"].Rows[0]["BUILDTYPE"].ToString(), "<encryption-key>");
            //get current date
            System.DateTime t = System.DateTime.Now;
            string strCurrentSysDateTime = t.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DateTime dtCurrentDate = System.DateTime.Parse(strCurrentSysDateTime, System.Globalization.CultureInfo.InvariantCulture);
            // Expiry is enforced only for a FULL record; any other build type falls through to the
            // rewrite branch.
            if (strBuildType == "FULL")
            {
                if (dtInstallDate > dtCurrentDate)
                {
                    string strMessage = "Unauthorized Date Interrupt Occurred. Trial Expired! Would you like to Buy Now";
                    this.Page.RegisterStartupScript("expire", "<Script>alert('" + strMessage + "')</Script>");
                    this.Page.RegisterStartupScript("expire2", "<Script>window.location='http://www.examplesoft.example/active-directory-recovery.php'</Script>");
                    System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.examplesoft.example/active-directory-recovery.php");
                    this.Page.RegisterStartupScript("close", "<Script>window.opener=self; window.close();</Script>");
                    return false;
                }

                t = System.DateTime.Now;
                if (t.ToFileTimeUtc() < num)
                {
                    return false;
                }
                return true;

            }
            else
            {
                //create Expiry Info
                System.DateTime t1 = System.DateTime.Now;
                string strDateAndTime = t1.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The new record counts 13 months from now, replacing any trial date that was
                // stored before.
                System.DateTime expirydate = System.DateTime.Now.AddMonths(13);
                System.Data.DataSet dsExpiryInfo1 = new System.Data.DataSet("ToolExpiry");
                System.Data.DataTable dtExpiryTable = new System.Data.DataTable("ExpiryTable");
                dtExpiryTable.Columns.Add("DATE", typeof(string));
                dtExpiryTable.Columns.Add("INSTALLDATE", typeof(string));
                dtExpiryTable.Columns.Add("BUILDTYPE", typeof(string));
                System.Data.DataRow dr = dtExpiryTable.NewRow();
                dr["DATE"] = objCrypt.Encrypt(expirydate.ToFileTimeUtc().ToString(), "<encryption-key>");
                dr["INSTALLDATE"] = objCrypt.Encrypt(strDateAndTime, "<encryption-key>");
                dr["BUILDTYPE"] = objCrypt.Encrypt("FULL", "<encryption-key>");
                dtExpiryTable.Rows.Add(dr);
                dsExpiryInfo1.Tables.Add(dtExpiryTable);
                dsExpiryInfo1.WriteXml(strXmlFullName);
                return false;

            }
        }
        else
        {
            //create Expiry Info
            System.DateTime currentdate = System.DateTime.Now;
            string strDateAndTime = currentdate.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // A missing file gets the same 13-month FULL record as the rewrite branch above.
            System.DateTime expirydate = System.DateTime.Now.AddMonths(13);
            System.Data.DataSet dsExpiryInfo1 = new System.Data.DataSet("ToolExpiry");
            System.Data.DataTable dtExpiryTable = new System.Data.DataTable("ExpiryTable");
            dtExpiryTable.Columns.Add("DATE", typeof(string));
            dtExpiryTable.Columns.Add("INSTALLDATE", typeof(string));
            dtExpiryTable.Columns.Add("BUILDTYPE", typeof(string));
            System.Data.DataRow dr = dtExpiryTable.NewRow();
            dr["DATE"] = objCrypt.Encrypt(expirydate.ToFileTimeUtc().ToString(), "<encryption-key>");
            dr["INSTALLDATE"] = objCrypt.Encrypt(strDateAndTime, "<encryption-key>");
            dr["BUILDTYPE"] = objCrypt.Encrypt("FULL", "<encryption-key>");
            dtExpiryTable.Rows.Add(dr);
            dsExpiryInfo1.Tables.Add(dtExpiryTable);
            dsExpiryInfo1.WriteXml(strXmlFullName);
            return false;
        }
    }

    #endregion

}   
