/*
 * Wraps an ADDomainAccount for the web layer by hiding the base DomainName, DomainController,
 * UserName and Password with versions whose setters reject blank text by throwing ADWebException.
 * Both the copy constructor and the field-wise constructor assign through these setters, so an
 * account with any blank field cannot be built. ToDisplayString formats the account for display.
 */
using System;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using SoldeVik.BEL;
using ADInteractionFacade.ActiveDirectory;
using ADInteractionFacade.ModelNew;

[Serializable]
public class ADWebDomainAccount : ADDomainAccount
{
	public ADWebDomainAccount()
	{
	}

  /// <summary>
  /// A null source leaves every field at its default. Otherwise a blank domain name, controller,
  /// user name or password in the source throws here.
  /// </summary>
  public ADWebDomainAccount(ADDomainAccount a)
	{
    if (a != null)
    {
      this.Id = a.Id;
      this.BranchId = a.BranchId;
      this.Description = a.Description;
      this.DomainName = a.DomainName;
      this.DomainController = a.DomainController;
      this.UserName = a.UserName;
      this.Password = a.Password;
    }
	}

  public ADWebDomainAccount(string domainName, string domainController, string userName, string password, string description)
  {
    this.DomainName = domainName;
    this.DomainController = domainController;
    this.UserName = userName;
    this.Password = password;
    this.Description = description;
  }

  public new string DomainName
  {
    get
    {
      return base.DomainName;
    }
    set
    {
      // Whitespace-only text counts as empty, while a null value fails at Trim with
      // NullReferenceException instead. Code that holds the object as an ADDomainAccount uses the
      // base property and skips this check.
      if (value.Trim() == "") throw new ADWebException("Empty domain name");
      base.DomainName = value;
    }
  }

  public new string DomainController
  {
    get
    {
      return base.DomainController;
    }
    set
    {
      if (value.Trim() == "") throw new ADWebException("Empty domain controller");
      base.DomainController = value;
    }
  }

  public new string UserName
  {
    get
    {
      return base.UserName;
    }
    set
    {
      if (value.Trim() == "") throw new ADWebException("Empty user name");
      base.UserName = value;
    }
  }


  public new string Password
  {
    get
    {
      return base.Password;
    }
    set
    {
      if (value.Trim() == "") throw new ADWebException("Empty password");
      base.Password = value;
    }
  }


  public string ToDisplayString()
  {
    // For domain "corp" and description "Main" this yields "corp(Main)".
    string result = DomainName + "(" + Description + ")";
    return result;
  }
}
