/*
 * Builds a list of web schedule entries from an ADSchedules collection, one wrapper per element
 * and in order; null yields an empty list.
 */
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionFacade.ActiveDirectory;
using SoldeVik.BEL;
using System.Collections.Generic;

public class ADWebSchedules : List<ADWebScheduleEntry>
{
	public ADWebSchedules()
	{
	}

  public ADWebSchedules(ADSchedules schedules)
  {
    if (schedules != null)
    {
      foreach (ADScheduleEntry schedule in schedules)
      {
        Add(new ADWebScheduleEntry(schedule));
      }
    }
  }
}
