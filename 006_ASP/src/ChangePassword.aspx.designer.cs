public partial class ChangePassword
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A2;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A3;
    protected global::System.Web.UI.WebControls.Label msgLabel;
    protected global::System.Web.UI.WebControls.TextBox txtOldPwd;
    protected global::System.Web.UI.WebControls.TextBox txtNewPwd;
    protected global::System.Web.UI.WebControls.TextBox txtConfirmPwd;
    protected global::System.Web.UI.WebControls.ImageButton btnOk;
    protected global::System.Web.UI.WebControls.ImageButton btnCancel;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
}
