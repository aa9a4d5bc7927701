/*
 * Declares an empty class that has only a parameterless constructor and no other members.
 */
using System.Web;
using ADInteractionFacade;
using System.Security.Principal;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using System.DirectoryServices;
using System.Web.UI.WebControls;
using System.ServiceModel;
/// <summary>
/// Summary description for Removed
/// </summary>
public class Removed
{
	public Removed()
	{
	}
}
