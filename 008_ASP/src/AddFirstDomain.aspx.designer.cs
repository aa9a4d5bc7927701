public partial class AddFirstDomain
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Label msgLabel;
    protected global::System.Web.UI.WebControls.TextBox domainNameTxt;
    protected global::System.Web.UI.WebControls.TextBox DomainControllerTxt;
    protected global::System.Web.UI.WebControls.TextBox userNameTxt;
    protected global::System.Web.UI.WebControls.TextBox passwordTxt;
    protected global::System.Web.UI.WebControls.TextBox backupDescriptionTxt;
    protected global::System.Web.UI.WebControls.ImageButton SaveDSettingsImgBtn;
    protected global::System.Web.UI.WebControls.ImageButton CancelImgBtn;
    protected global::AjaxControlToolkit.ModalPopupExtender ProgressBarModalPopupExtender;
    protected global::System.Web.UI.WebControls.Image imageProcess;
    protected global::System.Web.UI.WebControls.Label lblProcess;
    protected global::System.Web.UI.WebControls.Panel pnlProcess;
    protected global::System.Web.UI.WebControls.HiddenField hiddenField;
    protected global::System.Web.UI.UpdatePanel updtpnlDomian;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
