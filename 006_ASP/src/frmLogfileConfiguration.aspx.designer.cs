public partial class frmLogfileConfiguration
{
    protected global::System.Web.UI.WebControls.TextBox txtDays;
    protected global::System.Web.UI.WebControls.Label lblStatus;
}
