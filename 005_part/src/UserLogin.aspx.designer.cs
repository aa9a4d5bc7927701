public partial class UserLogin
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Label msgLabel;
    protected global::System.Web.UI.WebControls.TextBox UserTxt;
    protected global::System.Web.UI.WebControls.TextBox PwdTxt;
    protected global::System.Web.UI.WebControls.ImageButton LoginImgBtn;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
