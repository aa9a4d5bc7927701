public partial class BackupDomains
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A2;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A3;
    protected global::System.Web.UI.WebControls.LinkButton buttonEditSchedules;
    protected global::System.Web.UI.HtmlControls.HtmlInputImage createBtn;
    protected global::System.Web.UI.HtmlControls.HtmlInputImage stopBtn;
    protected global::System.Web.UI.HtmlControls.HtmlInputImage cancelBtn;
    protected global::System.Web.UI.WebControls.Label msgLabel;
    protected global::System.Web.UI.WebControls.CheckBoxList domainsList;
    protected global::AjaxControlToolkit.ModalPopupExtender ProgressBarModalPopupExtender;
    protected global::System.Web.UI.WebControls.Image Image1;
    protected global::System.Web.UI.WebControls.Label lblProcess;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.HiddenField hiddenField;
    protected global::System.Web.UI.Timer Timer;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
}
