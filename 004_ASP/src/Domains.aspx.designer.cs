public partial class Domains
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor linkDomains;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
    protected global::System.Web.UI.WebControls.Label msgLabel;
    protected global::System.Web.UI.WebControls.Label labelDescription;
    protected global::System.Web.UI.WebControls.Label labelPath;
    protected global::System.Web.UI.WebControls.ListBox listBoxDomains;
    protected global::System.Web.UI.WebControls.ImageButton buttonEditDomain;
    protected global::System.Web.UI.WebControls.ImageButton buttonDeleteDomain;
    protected global::AjaxControlToolkit.ConfirmButtonExtender buttonDeleteDomain_ConfirmButtonExtender;
    protected global::System.Web.UI.WebControls.ListBox listBoxBackups;
    protected global::System.Web.UI.WebControls.ImageButton buttonDeleteBackup;
    protected global::AjaxControlToolkit.ConfirmButtonExtender buttonDeleteBackup_ConfirmButtonExtender;
    protected global::System.Web.UI.WebControls.ImageButton buttonExportBackup;
    protected global::System.Web.UI.WebControls.ImageButton btnDownload;
    protected global::System.Web.UI.HtmlControls.HtmlInputFile fileBackupUpload;
    protected global::System.Web.UI.WebControls.ImageButton buttonImportBackup;
    protected global::System.Web.UI.WebControls.ListBox listBoxSchedules;
    protected global::System.Web.UI.WebControls.ImageButton buttonEditSchedules;
    protected global::System.Web.UI.Timer tmrPostBack;
    protected global::System.Web.UI.UpdatePanel updtpnlDomian;
}
