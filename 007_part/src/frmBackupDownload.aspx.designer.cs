public partial class frmBackupDownload
{
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A2;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A3;
    protected global::System.Web.UI.WebControls.Label lblStatus;
    protected global::System.Web.UI.WebControls.Label msgLabel;
    protected global::System.Web.UI.WebControls.TextBox txtServer;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
    protected global::System.Web.UI.WebControls.CheckBox chkBackupDownload;
    protected global::System.Web.UI.WebControls.ImageButton btnOk;
    protected global::System.Web.UI.WebControls.ImageButton btnCancel;
}
