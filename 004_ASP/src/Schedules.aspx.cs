/*
 * Code-behind for a page that lists, adds, edits and deletes repeating schedules for one domain
 * account. On the first request it reads the domain id from the query string and loads the
 * account. It keeps the domain id, account and list selection in session state, because the button
 * and list handlers on later postbacks read them back from there. Every read and write of
 * schedules goes through one static processor object. The repeat interval lives in a hidden field
 * plus a pair of hour/day radio buttons, and day values are turned into hours on save.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ADInteractionFacade.ModelNew;
using System.Threading;


public partial class Schedules : System.Web.UI.Page
{
  #region Variables

  protected System.Web.Profile.DefaultProfile Profile
  {
    get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
  }

  new protected ASP.global_asax ApplicationInstance
  {
    get { return (ASP.global_asax)this.Context.ApplicationInstance; }
  }

  /// <summary>
  /// Set to "success" only when saveSchedule finishes; ValidateAndSaveSchedule checks it to decide
  /// whether to clear the form. Starts empty in each new page instance.
  /// </summary>
  private string str = string.Empty;
  /// <summary>
  /// Static, so one processor instance serves every request to this page.
  /// </summary>
  private static ADWebDomainProcessor Processor = new ADWebDomainProcessor();
  /// <summary>
  /// Stored under a page-prefixed session key so the selection survives postbacks; the getter never
  /// returns null because GetSessionItem creates the entry on first access.
  /// </summary>
  private ListBoxSelection scheduleSelected
  {
    get { return GetSessionItem<ListBoxSelection>("Schedules.scheduleSelected"); }
    set { Session["Schedules.scheduleSelected"] = value; }
  }
  private ListBoxPairIndexId scheduleEdited
  {
    get { return GetSessionItem<ListBoxPairIndexId>("Schedules.scheduleEdited"); }
    set { Session["Schedules.scheduleEdited"] = value; }
  }
  /// <summary>
  /// Returns -1 when the session holds no int under this key.
  /// </summary>
  private int domainId
  {
    get
    {
      object value = Session["Schedules.domainId"];
      return value is int ? (int)value : -1;
    }
    set { Session["Schedules.domainId"] = value; }
  }

  /// <summary>
  /// Stores the new instance back into session, so changes made through it, such as Reset or
  /// Select, are still there on the next request.
  /// </summary>
  private T GetSessionItem<T>(string key) where T : class, new()
  {
    T value = Session[key] as T;
    if (value == null)
    {
      value = new T();
      Session[key] = value;
    }
    return value;
  }
  protected int DomainId
  {
    get { return domainId; }
    set { domainId = value; }
  }

  private ADWebDomainAccount account
  {
    get { return Session["Schedules.account"] as ADWebDomainAccount; }
    set { Session["Schedules.account"] = value; }
  }
  protected ADWebDomainAccount Account
  {
    get { return account; }
    set { account = value; }
  }
  #endregion




  /// <summary>
  /// Stores the id, loads the account, resets the edit state and refreshes the list before checking
  /// the account. An Id of 0 blanks the labels and throws, and Page_Load's catch shows that
  /// message.
  /// </summary>
  protected void setCurrentDomainId(int domainId)
  {
    DomainId = domainId;
    Account = Processor.DomainAccountGetByDomainId(DomainId);
    txtCalendar.Text = DateTime.Today.ToShortDateString();
    scheduleEdited.Reset();
    updateSchedulesListBox();
    if (Account.Id == 0)
    {
      domainInfoLabel.Text = "";
      domainDescriptionLabel.Text = "";
      throw new ADWebException("Error domain selection. Please see the application.log for details");
    }
    domainInfoLabel.Text = Account.DomainName;
    domainDescriptionLabel.Text = Account.Description;
  }

  protected void updateSchedulesListBox()
  {
    // The processor fills the list box from the current session account and is given the session
    // selection object along with it.
    Processor.UpdateSchedulesListBox(schedulesListBox, Account, scheduleSelected);
  }

    /// <summary>
    /// Rebuilds the interval list in hour mode with values 1 to 23 and resets the hidden interval
    /// to 1.
    /// </summary>
    protected void FillHoursDropdown()
    {
        try
        {
            DropDownList1.Items.Clear();
            hdnInterval.Value = "1";
            rdbtnHour.Checked = true;
            rdbtnDays.Checked = false;
            for (int i = 1; i < 24; i++)
            {
                DropDownList1.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
        }
        catch (Exception ex)
        { Logger.LogException(ex); }
    }

    /// <summary>
    /// Offers values 1 to 31 but still sets hour mode; the caller sets the radio buttons
    /// afterwards.
    /// </summary>
    protected void FillDaysDropdown()
    {
        try
        {
            DropDownList1.Items.Clear();
            hdnInterval.Value = "1";
            rdbtnHour.Checked = true;
            rdbtnDays.Checked = false;
            for (int i = 1; i < 32; i++)
            {
                DropDownList1.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
        }
        catch (Exception ex) { Logger.LogException(ex); }
    }

    #region Overrides
  protected void Page_Load(object sender, EventArgs e)
  {
        try
        {
            // Setup runs only on the first GET; postbacks rely on the session state set here.
            if (!IsPostBack)
            {
                if (Request.QueryString["DomainId"] == null)
                {
                    Response.Redirect("~/Domains.aspx", true);
                }
                else
                {
                    int domainId;
                    // An empty or non-numeric value becomes 0 because TryParse leaves 0 on
                    // failure, e.g. "DomainId=abc" loads domain 0.
                    int.TryParse(String.IsNullOrEmpty(Request.QueryString["DomainId"]) ? "0" : Request.QueryString["DomainId"], out domainId);
                    FillHoursDropdown();
                    setCurrentDomainId(domainId);
                    // The pattern matches the current UI culture, the same culture
                    // ToShortDateString and Convert.ToDateTime use when filling and reading
                    // txtCalendar.
                    CalendarExtender1.Format = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern;
                }
            }
        }
        catch (ADWebException skd)
        {
            Logger.LogException(skd);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = skd.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of schedules. Please see the application.log for details";
        }
  }
  #endregion

  protected void schedulesListBox_SelectedIndexChanged(object sender, EventArgs e)
  {
        try
        {
            // Choosing a list entry loads it into the form, just as the edit button does.
            editScheduleButton_Click(sender, e);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
  }

    protected void editScheduleButton_Click(object sender, EventArgs e)
    {
        try
        {
            msgLabel.Text = "";
            hdnDate.Value = "";
            // Copies the list box's current selection into the session object; a negative Id means
            // nothing is selected, and then the form is left untouched.
            scheduleSelected.Select(schedulesListBox);
            long selectedScheduleId = scheduleSelected.Id;
            if (selectedScheduleId >= 0)
            {
                ADWebScheduleEntry schedule = Processor.ScheduleGet(selectedScheduleId);
                descriptionTextBox.Text = schedule.Description;
                startHoursTextBox.Text = schedule.StartTime.Date.Hour.ToString();
                startMinutesTextBox.Text = schedule.StartTime.Date.Minute.ToString();
                txtCalendar.Text = schedule.StartTime.Date.ToShortDateString();
                hdnDate.Value = txtCalendar.Text;

                // Intervals of 24 hours or more are shown as days, e.g. 72 hours gives "3" in day
                // mode. A value missing from the dropdown makes setting SelectedValue throw, which
                // the general catch reports as a save error.
                if (schedule.RepeatIntervalHours > 23)
                {
                    FillDaysDropdown();
                    String days = Convert.ToInt32(schedule.RepeatIntervalHours / 24).ToString();
                    DropDownList1.SelectedValue = days;
                    hdnInterval.Value = days;
                    rdbtnDays.Checked = true;
                    rdbtnHour.Checked = false;
                }
                else
                {
                    FillHoursDropdown();
                    DropDownList1.SelectedValue = schedule.RepeatIntervalHours.ToString();
                    hdnInterval.Value = schedule.RepeatIntervalHours.ToString();
                    rdbtnHour.Checked = true;
                    rdbtnDays.Checked = false;
                }

                descriptionTextBox.Text = schedule.Description;
                // The edited key now holds the selected entry, and saveButton_Click reads its Id
                // to decide which schedule to update.
                scheduleEdited = scheduleSelected;
                updateSchedulesListBox();
            }
        }
        catch (ADWebException skd)
        {
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = skd.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error save. Please see the application.log for details";

        }
    }

  protected void saveSchedule(long id)
  {
        try
        {
            // Parsed with the current culture, matching the calendar format set in Page_Load.
            DateTime date = Convert.ToDateTime(txtCalendar.Text);
            string intervalInHours = string.Empty;
            if (rdbtnDays.Checked)
            {
                // Day mode stores hours, e.g. a hidden value of "3" becomes "72"; hour mode passes
                // the value through unchanged.
                intervalInHours = Convert.ToInt32(Convert.ToInt32(hdnInterval.Value) * 24).ToString();
            }
            else
            {
                intervalInHours = hdnInterval.Value;
            }
            ADWebScheduleEntry schedule = new ADWebScheduleEntry(Account, descriptionTextBox.Text, date.Year, date.Month, date.Day, startHoursTextBox.Text, startMinutesTextBox.Text, "0", intervalInHours); //0 for RepeatCount by default
            // 0 creates a new schedule; any other id updates that existing entry.
            schedule.Id = id;
            Processor.ScheduleSaveOrUpdate(schedule);
            scheduleEdited.Reset();
            updateSchedulesListBox();
            // Not reached if either catch runs, so on failure str stays empty and the error
            // message remains visible.
            str = "success";
        }
        catch (ADWebException skd)
        {
            Logger.LogException(skd);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = skd.Message;
            // Exact message text match; only this error moves focus back to the hours box.
            if (skd.Message == "Wrong hours")
                startHoursTextBox.Focus();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error save. Please see the application.log for details";
        }
  }

    /// <summary>
    /// Returns the form to its defaults: today, 12:00, hour mode with interval 1. FillHoursDropdown
    /// rebuilds the items after the index is set.
    /// </summary>
    protected void ClearFunction()
    {
        this.msgLabel.ForeColor = System.Drawing.Color.Red;
        txtCalendar.Text = System.DateTime.Today.ToShortDateString();
        DropDownList1.SelectedIndex = 0;
        FillHoursDropdown();
        rdbtnHour.Checked = true;
        rdbtnDays.Checked = false;
        descriptionTextBox.Text = "";
        startHoursTextBox.Text = (12).ToString();
        startMinutesTextBox.Text = (0).ToString();
        hdnInterval.Value = "1";
    }

  protected void addScheduleButton_Click(object sender, EventArgs e)
  {
        try
        {
            ValidateAndSaveSchedule(0); //0 for add new schedule
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error save. Please see the application.log for details";
        }
  }

    /// <summary>
    /// Blanks the inputs; after a delete, ClearFunction then replaces the hour and minute fields
    /// with 12 and 0.
    /// </summary>
    public void fnResetControls()
    {
        this.descriptionTextBox.Text = string.Empty;
        this.startHoursTextBox.Text = string.Empty;
        this.startMinutesTextBox.Text = string.Empty;
        this.txtCalendar.Text = System.DateTime.Today.ToShortDateString();
    }

    protected void deleteScheduleButton_Click(object sender, EventArgs e)
    {
        try
        {
            // With no selection the Id is negative and the handler does nothing, showing no
            // message.
            long id = scheduleSelected.Id;
            if (id >= 0)
            {
                Processor.ScheduleDelete(id);
                scheduleEdited.Reset();
                scheduleSelected.Reset();
                updateSchedulesListBox();
                fnResetControls();
                ClearFunction();
                msgLabel.Text = "Schedule successfully deleted";
            }
        }
        catch (ADWebException skd)
        {
            Logger.LogException(skd);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = skd.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error delete. Please see the application.log for details";
        }
  }

  protected void saveButton_Click(object sender, EventArgs e)
  {
        msgLabel.Text = "";
        try
        {
            // Only an entry loaded through the list or edit button has a positive Id here; after a
            // save or delete the edited entry is reset.
            if (scheduleEdited.Id > 0)
            {
                ValidateAndSaveSchedule(scheduleEdited.Id);
            }
            else
            {
                msgLabel.ForeColor = System.Drawing.Color.Red;
                msgLabel.Text = "Please select schedule to save.";
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error save. Please see the application.log for details";
        }
  }
    protected void doneButton_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Domains.aspx");
    }

  protected void startDateCalendar_SelectionChanged(object sender, EventArgs e)
  {
  }
    protected void txtCalendar_PreRender(object sender, EventArgs e)
    {
        // Set on every render so users choose the date through the calendar extender rather than
        // typing it.
        txtCalendar.Attributes["readonly"] = "readonly";
    }

    /// <summary>
    /// True only when the entered date and time is strictly later than the server's current local
    /// time, e.g. 09:30 today is rejected at 10:00. Non-numeric or out-of-range hours or minutes
    /// throw here, before saveSchedule runs, and the click handler's catch reports them.
    /// </summary>
    public Boolean IsValidScheduleDate()
    {
        DateTime strDate = Convert.ToDateTime(txtCalendar.Text);
        DateTime srtDateTime = new DateTime(strDate.Year, strDate.Month, strDate.Day, Convert.ToInt32(startHoursTextBox.Text), Convert.ToInt32(startMinutesTextBox.Text), 0);
        if (DateTime.Compare(DateTime.Now, srtDateTime) < 0)
        {
            return true;
        }
        else { return false; }
    }

    /// <summary>
    /// A failed save leaves the message set by saveSchedule and keeps the form as entered; only a
    /// success clears it back to the defaults.
    /// </summary>
    public void ValidateAndSaveSchedule(long scheduleId)
    {
        if (IsValidScheduleDate())
        {
            saveSchedule(scheduleId);
            if (str == "success") //if successfully saved
            {
                descriptionTextBox.Text = "";
                startHoursTextBox.Text = (12).ToString();
                startMinutesTextBox.Text = (0).ToString();
                txtCalendar.Text = System.DateTime.Today.ToShortDateString();
                DropDownList1.SelectedIndex = 0;
                FillHoursDropdown();
                msgLabel.Text = "Successfully Saved";
            }
        }
        else { msgLabel.Text = "Please provide valid date & time"; }
    }
}
