public partial class EmailSettings
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor linkDomains;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
    protected global::System.Web.UI.WebControls.Label labelOperation;
    protected global::System.Web.UI.WebControls.Label msgLabel;
    protected global::System.Web.UI.WebControls.TextBox SMTPTxt;
    protected global::System.Web.UI.WebControls.TextBox FrmEmailTxt;
    protected global::System.Web.UI.WebControls.TextBox ToEmailTxt;
    protected global::System.Web.UI.WebControls.TextBox txtPortNumber;
    protected global::System.Web.UI.WebControls.CheckBox chkEnableSSLorTLS;
    protected global::System.Web.UI.WebControls.CheckBox chkBackupMail;
    protected global::System.Web.UI.WebControls.CheckBox chkDeleteMail;
    protected global::System.Web.UI.WebControls.CheckBox chkAuthentication;
    protected global::System.Web.UI.WebControls.TextBox Usernametxt;
    protected global::System.Web.UI.WebControls.TextBox PasswordTxt;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAuth;
    protected global::System.Web.UI.WebControls.ImageButton SaveDSettingsImgBtn;
    protected global::System.Web.UI.WebControls.ImageButton CancelImgBtn;
    protected global::System.Web.UI.UpdatePanel updtpnlDomian;
}
