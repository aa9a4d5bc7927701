/*
 * Adapts an ADScheduleEntry for form input. The properties ending in S parse text into the start
 * hour, minute, repeat count and repeat interval, and throw ADWebException on bad input. The full
 * constructor parses the time parts before it composes the start date from them.
 */
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;

public class ADWebScheduleEntry : ADScheduleEntry
{
	public ADWebScheduleEntry()
	{
	}

  /// <summary>
  /// Unlike the account wrapper there is no null check, so a null source throws
  /// NullReferenceException.
  /// </summary>
  public ADWebScheduleEntry(ADScheduleEntry a)
  {
    this.Id = a.Id;
    this.BranchId = a.BranchId;
    this.Description = a.Description;
    this.StartTime.Date = a.StartTime.Date;
    this.RepeatCount = a.RepeatCount;
    this.RepeatIntervalHours = a.RepeatIntervalHours;
  }

  public ADWebScheduleEntry(ADWebDomainAccount a)
  {
    this.BranchId = a.BranchId;
  }

  public ADWebScheduleEntry(ADWebDomainAccount a, string description, int year, int month, int day, string hours, string minutes, string repeatCount, string repeatIntervalHours)
  {
    this.BranchId = a.BranchId;
    this.Description = description;
    // Hours and minutes must be set before the StartTime.Date line, which reads them back. For
    // example, "7" and "30" give 07:30:00 on the given day, and an invalid day throws
    // ArgumentOutOfRangeException.
    this.HoursS = hours;
    this.MinutesS = minutes;
    this.RepeatCountS = repeatCount;
    this.RepeatIntervalHoursS = repeatIntervalHours;
    this.StartTime.Date = new System.DateTime(year, month, day, StartTime.Hours, StartTime.Minutes, 0);
  }

  public string HoursS
  {
    get
    {
      return this.StartTime.Hours.ToString();
    }
    set
    {
      int i;
      // Accepts 0 to 23; "24", "-1" or non-numeric text throw.
      if (!int.TryParse(value, out i) || i > 23 || i < 0) throw new ADWebException("Wrong hours");
      this.StartTime.Hours = i;
    }
  }

  public string MinutesS
  {
    get
    {
      return this.StartTime.Minutes.ToString();
    }
    set
    {
      int i;
      if (!int.TryParse(value, out i) || i > 59 || i < 0) throw new ADWebException("Wrong minutes");
      this.StartTime.Minutes = i;
    }
  }


  public string RepeatCountS
  {
    get
    {
      return this.RepeatCount.ToString();
    }
    set
    {
      int i;
      // Any integer parses, including zero and negatives. Only non-numeric text or text outside
      // the int range throws.
      if (!int.TryParse(value, out i)) throw new ADWebException("Wrong repeat count");
      this.RepeatCount = i;
    }
  }

  public string RepeatIntervalHoursS
  {
    get
    {
      return this.RepeatIntervalHours.ToString();
    }
    set
    {
      int i;
      if (!int.TryParse(value, out i)) throw new ADWebException("Wrong repeat interval hours");
      this.RepeatIntervalHours = i;
    }
  }
}
