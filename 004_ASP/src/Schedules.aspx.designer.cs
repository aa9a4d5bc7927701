public partial class Schedules
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected System.Web.UI.HtmlControls.HtmlAnchor linkDomains;
    protected System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;
    protected System.Web.UI.HtmlControls.HtmlAnchor A1;
    protected System.Web.UI.WebControls.Label domainInfoLabel;
    protected System.Web.UI.WebControls.Label domainDescriptionLabel;
    protected System.Web.UI.WebControls.Label msgLabel;
    protected System.Web.UI.WebControls.TextBox descriptionTextBox;
    protected System.Web.UI.WebControls.TextBox startHoursTextBox;
    protected System.Web.UI.WebControls.TextBox startMinutesTextBox;
    protected System.Web.UI.WebControls.TextBox txtCalendar;
    protected System.Web.UI.WebControls.Image ImgCalender;
    protected System.Web.UI.WebControls.RadioButton rdbtnDays;
    protected System.Web.UI.WebControls.RadioButton rdbtnHour;
    protected System.Web.UI.WebControls.DropDownList DropDownList1;
    protected System.Web.UI.WebControls.ImageButton addScheduleButton;
    protected System.Web.UI.WebControls.ImageButton saveButton;
    protected System.Web.UI.WebControls.ListBox schedulesListBox;
    protected System.Web.UI.WebControls.ImageButton deleteScheduleButton;
    protected System.Web.UI.WebControls.ImageButton doneButton;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnInterval;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnDate;
}
