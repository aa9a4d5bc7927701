/*
 * Builds a list of validating web accounts from an ADDomainAccounts collection, one per element
 * and in order; a null collection yields an empty list.
 */
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionFacade.ActiveDirectory;
using SoldeVik.BEL;
using System.Collections.Generic;

public class ADWebDomainAccounts : List<ADWebDomainAccount>
{
	public ADWebDomainAccounts()
	{
	}

  public ADWebDomainAccounts(ADDomainAccounts accounts)
  {
    if (accounts != null)
    {
      foreach (ADDomainAccount account in accounts)
      {
        Add(new ADWebDomainAccount(account));
      }
    }
  }
}
