/*
 * Lets a Superadmin add, edit and delete replication schedules for the domain held in session.
 * Page_Load fills the domain labels and uses the query string "type" to choose between edit mode,
 * filled from the '&'-separated record in Session["schedules"], and add mode, which resets the
 * form. Save builds a minute value from the hours and minutes boxes, the dropdown index and the
 * calendar date, checks it against the current time, and passes it to the ADInteractor held in
 * session. Delete rewrites replicationSchedule.conf under Application["SERVICES_PATH"] and then
 * tells the interactor to refresh. Success text is carried across redirects in Session["success"],
 * and the hidden field hdnInterval switches between the "m" branches and the calendar branches.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ADInteractionLibrary;
using ADLibrary;
using System.IO;

public partial class Schedules : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any role other than "Superadmin", including null, is sent away, and
        // Response.Redirect(string) ends the response there.
        if (((ASP.MasterPage)this.Master).Userrole != "Superadmin")
        {
            Response.Redirect("Default.aspx");
        }

        if (!IsPostBack)
        {
            // The session value's text is split at '?' and its first two parts fill the labels, so
            // text with no '?' throws here.
            string[] info = Session["SELECTED_DOMAIN"].ToString().Split('?');
            domainDescriptionLabel.Text = info[0];
            domainInfoLabel.Text= info[1];

            // "d" selects the calendar branches; only "m" selects the minute branches in the add
            // and save handlers.
            this.hdnInterval.Value = "d";

            DropDownList1.Items.Add("day");
            DropDownList1.Items.Add("week");
            DropDownList1.Items.Add("23 days");
            if (Request.QueryString["type"] != null)
                if (Request.QueryString["type"].ToString() == "edit")
                {
                    // The record holds '&'-separated fields: number, description, start time in
                    // minutes, and a day value.
                    string edit = Session["schedules"].ToString();
                    string[] edit2 = edit.Split('&');
                    int num = Convert.ToInt32(edit2[0]);
                    descriptionTextBox.Text =edit2[1];
                    string hours = edit2[2].ToString();
                    try
                    {
                        // For example, "135" gives 2 hours and 15 minutes; a non-numeric value
                        // leaves both boxes unchanged.
                        int newhours = Convert.ToInt32(hours);
                        startHoursTextBox.Text = (newhours / 60).ToString();
                        startMinutesTextBox.Text=(newhours %60).ToString();
                    }
                    catch (Exception ex) { }
                    string day = edit2[3].ToString();
                    // Only "0" picks the first entry and any other value picks the second; the raw
                    // value goes into hdnInterval, so a stored "m" makes save use the minute
                    // branch.
                    if (day == "0")
                        DropDownList1.SelectedIndex = 0;
                    else
                        DropDownList1.SelectedIndex = 1;
                    hdnInterval.Value = day;
                }
                else if (Request.QueryString["type"].ToString() == "add")
                {
                    // Add mode replaces the three entries with five, selects the first and clears
                    // the text fields.
                    DropDownList1.Items.Clear();
                    DropDownList1.Items.Add("* * * * *");
                    DropDownList1.Items.Add("*/2 * * * *");
                    DropDownList1.Items.Add("30 * * * *");
                    DropDownList1.Items.Add("0 3 * * *");
                    DropDownList1.Items.Add("0 14 * * 2,5");
                    DropDownList1.SelectedIndex = 0;
                    descriptionTextBox.Text="";
                    startHoursTextBox.Text = "";
                    startMinutesTextBox.Text="";
                }
        }
    }

    protected void doneButton_Click(object sender, ImageClickEventArgs e)
    {
        msgLabel.Text = "";
        // Add mode on the fresh request resets the form.
        Response.Redirect("Schedules.aspx?type=add");
    }

    protected void addScheduleButton_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The list box index is used against the master page's schedules array, so it is
            // checked against that array's length first.
            if (schedulesListBox.SelectedIndex >= 0 && schedulesListBox.SelectedIndex < ((ASP.MasterPage)this.Master).schedules.Length)
            {
                string[] LTime = ((ASP.MasterPage)this.Master).schedules[schedulesListBox.SelectedIndex].Split('&');
                if (LTime.Length > 0)
                {
                    double diffTime = 0.0;
                    double anticipationInMinutes;
                    // Here the anticipation is hours plus minutes as entered, and diffTime stays
                    // 0, so the later comparison is skipped.
                    if (this.hdnInterval.Value == "m")
                        anticipationInMinutes = Convert.ToDouble(this.startHoursTextBox.Text) + Convert.ToDouble(startMinutesTextBox.Text);
                    else
                    {
                        if (txtCalendar.Text == "")
                        {
                            msgLabel.Text = "";
                            return;
                        }
                        DateTime date = DateTime.Parse(this.txtCalendar.Text).Add(new TimeSpan(Convert.ToInt32(this.startHoursTextBox.Text), Convert.ToInt32(startMinutesTextBox.Text), 0));
                        // Positive when the chosen date and time lie in the past.
                        diffTime = ((TimeSpan)(DateTime.Now - date)).TotalMinutes;
                        // For example, fields "7" and "2" give 7 % 5 = 2, times 2, times 1440 =
                        // 5760 minutes.
                        anticipationInMinutes = Convert.ToDouble(LTime[2]) % 5 * Convert.ToDouble(LTime[3]) * 24.0 * 60.0;
                    }
                    // A difference of exactly zero means no comparison is made.
                    if (anticipationInMinutes > diffTime && diffTime != 0.0)
                    {
                        Session["MSG"] = "What has happened is prior to the time set for the anticipation period.";
                        if (schedulesListBox.ClientID == "0")
                            return;
                        else
                            Response.Redirect("Schedules.aspx?type=add");
                    }
                }
            }
            if (schedulesListBox.SelectedIndex == -1)
                msgLabel.Text = "";
            else
            {
                Response.Redirect("Schedules.aspx?type=edit");
            }
        }
        catch (Exception ex)
        {
            // A parse or index failure anywhere above sends the user back to add mode.
            Response.Redirect("Schedules.aspx?type=add");
        }
    }
    protected void saveButton_Click(object sender, ImageClickEventArgs e)
    {
        // An empty minutes box counts as zero; an empty hours box still fails conversion and ends
        // in the catch message.
        if (startMinutesTextBox.Text == "")
        {
            startMinutesTextBox.Text = "0";
        }
        int minutes;
        try
        {
            if (hdnInterval.Value == "m")
            {
                // The dropdown index adds whole hours: index 2, hours 1, minutes 30 gives 3*60 +
                // 60 + 30 = 270.
                int hours = Convert.ToInt32(DropDownList1.SelectedIndex + 1) * 60 + Convert.ToInt32(startHoursTextBox.Text) * 60 + Convert.ToInt32(startMinutesTextBox.Text);
                minutes = hours;                
            }
            else
            {
                // Calendar mode needs a date; without one the click ends with an empty message and
                // nothing saved.
                if (txtCalendar.Text == "")
                {
                    msgLabel.Text = "";
                    return;
                }
                DateTime date = DateTime.Parse(this.txtCalendar.Text).Add(new TimeSpan(Convert.ToInt32(this.startHoursTextBox.Text), Convert.ToInt32(startMinutesTextBox.Text), 0));
                // Minutes from now until the chosen moment, negative for a past date.
                double diffTime = ((TimeSpan)date.Subtract(DateTime.Now)).TotalMinutes;
                // With index 0 the day term is 0, so the limit is just the entered time: 2 hours
                // 15 minutes gives 135, and a moment less than 135 minutes ahead is refused. With
                // index 1 the day term is 1 * (2 - 5) * 1440 = -4320.
                double recoveryPointMinutes = DropDownList1.SelectedIndex % 5 * (DropDownList1.SelectedIndex + 1 - DropDownList1.SelectedIndex % 5 * 5) * 24 * 60 + Convert.ToInt32(startHoursTextBox.Text) * 60 + Convert.ToInt32(startMinutesTextBox.Text);
                // Only the time of day of the chosen moment is passed on, not its date.
                minutes = date.Hour * 60 + date.Minute;
                if (diffTime < recoveryPointMinutes)
                {
                    msgLabel.Text = "What has happended is prior to the time set for recovery point objective.";
                    return;
                }                
            }


            if (Request.QueryString["type"] != null)
                if (Request.QueryString["type"].ToString() == "add")
                {

                    ADInteractor interactor = (ADInteractor)Session["INTERACTOR"];
                    DomainInfo domain = (DomainInfo)Session["SELECTED_DOMAIN"];
                    // The third argument is the raw index in "m" mode and index % 7 otherwise; the
                    // fourth is 1 for index 0 and otherwise the same day factor as the limit
                    // above.
                    string ret = interactor.SetReplicationSchedule(descriptionTextBox.Text, minutes, Convert.ToInt32(hdnInterval.Value == "m" ? DropDownList1.SelectedIndex : DropDownList1.SelectedIndex % 7), DropDownList1.SelectedIndex == 0 ? 1 : DropDownList1.SelectedIndex % 5 * (DropDownList1.SelectedIndex + 1 - DropDownList1.SelectedIndex % 5 * 5), domain);
                    msgLabel.Text = ret;
                    // Only this exact text counts as success; it is kept in Session["success"] so
                    // the add page shows it after the redirect.
                    if (ret == "Schedule added successfully")
                    {
                        Session["success"] = msgLabel.Text;
                        Response.Redirect("Schedules.aspx?type=add");
                    }
                }
                else if (Request.QueryString["type"].ToString() == "edit")
                {
                    // The record number is read again from Session["schedules"], as in Page_Load,
                    // so the update targets the record that was loaded.
                    string val = Session["schedules"].ToString();
                    string[] edit2 = val.Split('&');
                    int num = Convert.ToInt32(edit2[0]);
                    ADInteractor interactor = (ADInteractor)Session["INTERACTOR"];
                    DomainInfo domain = (DomainInfo)Session["SELECTED_DOMAIN"];
                    string ret = interactor.UpdateReplicationSchedule(Convert.ToInt32(num), descriptionTextBox.Text, minutes, Convert.ToInt32(hdnInterval.Value == "m" ? DropDownList1.SelectedIndex : DropDownList1.SelectedIndex % 7), DropDownList1.SelectedIndex == 0 ? 1 : DropDownList1.SelectedIndex % 5 * (DropDownList1.SelectedIndex + 1 - DropDownList1.SelectedIndex % 5 * 5), domain);
                    msgLabel.Text = ret;
                    if (ret == "Schedule updated successfully")
                    {
                        Session["success"] = msgLabel.Text;
                        Response.Redirect("Schedules.aspx?type=add");
                    }
                }
        }
        catch (Exception ex)
        {
            // Any conversion, date parse or session cast failure above ends here.
            msgLabel.Text = "Details incomplete, please complete.";
        }        
    }
    protected void deleteScheduleButton_Click(object sender, ImageClickEventArgs e)
    {
        if (schedulesListBox.SelectedItem == null)
            return;
        // The item's value is the record number compared with the first '&' field of each file
        // line.
        int num = Convert.ToInt32(schedulesListBox.SelectedItem.Value);
        bool flag = false;
        int renumbered = 0;
        try
        {
            // The schedule file is rewritten through test.conf, which is opened for append on each
            // write. It is made empty first, so that it exists even when no schedule is left.
            File.WriteAllText(Application["SERVICES_PATH"] + "//test.conf", string.Empty);
            System.IO.StreamReader file = new System.IO.StreamReader(Application["SERVICES_PATH"] + "//replicationSchedule.conf");
            string line;
            string linetotest;
            while ((line = file.ReadLine()) != null)
            {
                // A first field that is not numeric throws, and the catch leaves
                // replicationSchedule.conf as it was, because it is deleted only after the loop.
                linetotest = line.Split('&')[0];
                // Every line but the one that matches num is copied. Each line after the match is
                // renumbered one down, as two digits plus the text after its first two characters,
                // so the first of them takes num.
                string writefile = line;
                if (flag)
                {
                    // For example, deleting 03 from lines numbered 01 to 05 writes 01, 02, 03, 04,
                    // the last two from the old 04 and 05.
                    writefile = string.Format("{0:00}{1}", num + renumbered++, line.Substring(2).ToString());
                }
                else if ((linetotest.StartsWith("0") && Convert.ToInt32(linetotest.Substring(1)) == num) || (Convert.ToInt32(linetotest) == num))
                {
                    flag = true;
                    continue;
                }
                StreamWriter str = new StreamWriter(Application["SERVICES_PATH"] + "//test.conf", true);
                str.WriteLine(writefile);
                str.Close();
            }
            file.Close();
            // If no line matched, the copy equals the old file, yet the list box item below is
            // still removed.
            File.Delete(Application["SERVICES_PATH"] + "//replicationSchedule.conf");
            File.Move(Application["SERVICES_PATH"] + "//test.conf", Application["SERVICES_PATH"] + "//replicationSchedule.conf");
            ADInteractor interactor = (ADInteractor)Session["INTERACTOR"];
            // The interactor in session is told to refresh its schedules once the file has been
            // replaced.
            interactor.RefreshSchedules();
            // The list box loses the item directly, without being reloaded.
            schedulesListBox.Items.RemoveAt(this.schedulesListBox.SelectedIndex);            
        }
        catch (Exception ex)
        {
            // The error goes to the console while the user sees only a generic message.
            Console.WriteLine("Could not remove " + num.ToString() + ": " + ex.Message);
            msgLabel.Text = "Sorry, something wrong with connection. Please try later.";
        }        
    }
    protected void schedulesListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Any selection switches to edit mode, where Page_Load fills the form from
        // Session["schedules"].
        Response.Redirect("Schedules.aspx?type=edit");
    }
    protected void txtCalendar_PreRender(object sender, EventArgs e)
    {
        // A message stored before a redirect is shown once and then cleared, so later postbacks
        // don't repeat it.
        if (Session["success"] != null && ((string)Session["success"]).Length > 0)
        {
            this.msgLabel.Text = (string)Session["success"];
            Session["success"] = (string)null;
        }
    }
}
