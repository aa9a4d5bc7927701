/*
 * Saves server connection settings entered on the page into an XML file under the application's
 * Scripts folder. The OK click handler calls WriteXML and logs any exception. WriteXML writes the
 * server, user name, an encrypted Base64 password and a YES/NO shared-download flag, then reports
 * success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Xml;
using System.Security.AccessControl;
using System.Security;
using System.Text;

public partial class frmBackupDownload : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnOk_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // On an exception the status label is not set, so no success message appears.
            WriteXML();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
    }
    public void WriteXML()
    {
        var doc = new XmlDocument();
        string exepath = AppDomain.CurrentDomain.BaseDirectory + "//Scripts//ServerSettings.XML";
        // This creates or overwrites the file.
        XmlTextWriter writer = new XmlTextWriter(exepath, null);
        writer.Formatting = Formatting.Indented;
        writer.WriteStartElement("Settings");
        writer.WriteElementString("SererName", txtServer.Text);
        writer.WriteElementString("UserName", txtUserName.Text);
        // encryptString returns an empty string if protection fails, so Password can be written
        // empty.
        string psw = encryptString(txtPassword.Text);
        writer.WriteElementString("Password", psw);
        if (chkBackupDownload.Checked)
        {
            writer.WriteElementString("DownloadToShared", "YES");
        }
        else {
            writer.WriteElementString("DownloadToShared", "NO");
        }
        writer.WriteEndElement();
        writer.Flush();
        writer.Close();
        lblStatus.Text = "Saved Successfully.";
    }

    public string encryptString(string sData)
    {
        string sEncryptedData = string.Empty;
        try
        {
            byte[] encbuff = new byte[sData.Length];
            // Reading the password back needs Unprotect with this same purpose string and the same
            // machine key.
            encbuff = MachineKey.Protect(System.Text.Encoding.UTF8.GetBytes(sData), "ServerSettings.Password");
            sEncryptedData = Convert.ToBase64String(encbuff);
        }
        catch (Exception)
        {
        }
        return sEncryptedData;
    }
}
