using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.DirectoryServices;
using Microsoft.ActiveDirectory;
using System.IO;

/// <summary>
/// Default Page for Backups
/// </summary>
public partial class _Default : System.Web.UI.Page
{
    string mDomainFQDN = clsConstants.default_usermode;
    string mDomainNetBIOSName = "";
    string query = "";
   
    /// <summary>
    /// Page Load function. Used to fill the domain tree.
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">Event Arguments</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //Check to see if a new domain has been selected.
      if ((Session[clsConstants.session_IsValidUser] == null) || (!Convert.ToBoolean(Session[clsConstants.session_IsValidUser])))
            Response.Redirect("login.aspx");
        if (Session["dcflag"]!= null)
            if (Convert.ToBoolean(Session["dcflag"]) == true) 
            {
                // When dcflag is set, the session domain overrides the field default. If there is
                // still no domain, or it is the default user mode, the user is sent to Notes.aspx
                // before any tree work happens.
                if ((Session[clsConstants.session_DomainSelectedforBackup] != null) && (Session[clsConstants.session_DomainSelectedforBackup].ToString().Length > 0))
                {
                    mDomainFQDN = Session[clsConstants.session_DomainSelectedforBackup].ToString();
                    // This assumes the NetBIOS name session key is set whenever the FQDN key is
                    // set; if it is not, ToString throws on null.
                    mDomainNetBIOSName = Session[clsConstants.session_DomainSelectedNETBIOSNameforBackups].ToString();
                   
                }
                if ((mDomainFQDN.Length == 0) || (mDomainFQDN == clsConstants.default_usermode))
                {

                    Response.Redirect("Notes.aspx");
                }
            }
        if (!IsPostBack)
        {
            msgLabel.Text = clsConstants.label_Empty;
           
                //The domain to use has been filled in the session variable. Use the same, if it is already 
                //set. Otherwise, it will be null.
                if ((Session[clsConstants.session_DomainSelectedforBackup] != null) && (Session[clsConstants.session_DomainSelectedforBackup].ToString().Length > 0))
                {
                    mDomainFQDN = Session[clsConstants.session_DomainSelectedforBackup].ToString();
                    mDomainNetBIOSName = Session[clsConstants.session_DomainSelectedNETBIOSNameforBackups].ToString();
                    
                    
                }


                //Check again, to make sure that the session is not empty.
                Session["TombstoneSession"] = "tombstoneTree";
                // The tree is built only on the first request. Postbacks depend on view state and
                // on-demand population to bring it back.
                if (mDomainFQDN != clsConstants.default_usermode)
                {


                    //Populate the tree view.
                    populateTree();
                }
                else
                {
                    // If the domain is still the default user mode, the tree is never filled and a
                    // no-active-user message is shown instead.
                    msgLabel.Text = clsConstants.error_NoActiveUser;
                    HideProgressBar();
                    return;
                }
            
        }
        else
        {
            // On postback the domain is read from the session without a null check. A postback
            // after that session key is lost throws here.
            mDomainFQDN = Session[clsConstants.session_DomainSelectedforBackup].ToString();
            mDomainNetBIOSName = Session[clsConstants.session_DomainSelectedNETBIOSNameforBackups].ToString();
        }
        HideProgressBar();
        
    }

    /// <summary>
    /// Hides the progress bar.
    /// </summary>
    private void HideProgressBar()
    {
        pnlProcess.Visible = false;
        // The popup is hidden on every path that finishes a request, so a failed load does not
        // leave the modal showing.
        ProgressBarModalPopupExtender.Hide();
    }

    /// <summary>
    /// Binds the Tree View Data on Page load to hierarchical structure of Top Level Objects
    /// Starts with the Root Node which is the domain and then its child nodes which is again an collection
    /// of child/s which can be either a object, organizational unit ,container or any combination of these.
    /// </summary>
    private void populateTree()
    {
               
        //Create a new tree node.
        TreeNode RootNode = new TreeNode();
        try{
            
            Backups selectedBackups = new Backups();
            selectedBackups.DomainToUse = mDomainFQDN;
            selectedBackups.DomainNetBIOSName = mDomainNetBIOSName;


            //Set the root node's properties
            RootNode.Value = selectedBackups.DomainFQDN.ToUpper();
            RootNode.Text = HttpUtility.HtmlEncode(selectedBackups.DomainFQDN.ToUpper());
            // The node ID comes from the transformed upper-cased FQDN, so it stays the same across
            // repopulations of the tree.
            RootNode.ID = clsConstants.TransformNameToID(selectedBackups.DomainFQDN.ToUpper());
            RootNode.ShowCheckBox = true;
            
            //Populate the child nodes and set their properties.
            populateSubTree(RootNode);

            //See if the root node has children. If not, display an error.
            if (RootNode.ChildNodes.Count > 0) 
            { 
                // The root is added only when it has at least one child. An empty domain shows a
                // message instead of a lone root.
                tombstoneTree.Nodes.Add(RootNode); 
                // ExpandDepth=1 shows the root's direct children, matching the children loaded
                // eagerly for the root.
                tombstoneTree.ExpandDepth=1;
            } 
            else
            {
                msgLabel.Text = clsConstants.error_NoObjectsToDisplay;
                HideProgressBar();
                return;
            }
            
        }
        catch (Exception e)
        {
            
            //Error retrieving children.
            msgLabel.Text = clsConstants.error_Retrieving + HttpUtility.HtmlEncode(RootNode.Value) + clsConstants.label_Space + clsConstants.text_Error + clsConstants.label_Space + HttpUtility.HtmlEncode(e.Message);
            HideProgressBar();
            return;
            
        }    
    }


    /// <summary>
    /// Populates the child tree nodes.
    /// </summary>
    /// <param name="parentNode">Parent tree node to which this node should be assigned.</param>
    private void populateSubTree(TreeNode parentNode)
    {
        //1. Create Child Nodes
        //2. Assign properties to the child nodes.

        try{
            Backups bkp = new Backups();
            //Create a new DirectoryEntry for the parent node.
            DirectoryEntry parentNodeEntry = null;
            //Create a logical node.
            TreeNode childNode;

            //Tombstone objects do not have an LDAP path and should be referenced by their GUIDs.
            //Check to see if the GUID is empty, then get the DirectoryEntry by ADsPath, else
            //get it using the GUID.
            String guid = parentNode.Value;

            // The root node's Value is the upper-cased domain FQDN, which this case-insensitive
            // compare relies on. Every other node is looked up through DirectoryEntryByGUID using
            // the GUID at the end of its tooltip.
            if (String.Compare(parentNode.Value, bkp.DomainFQDN.ToUpper(), true) == 0)
            {
                //Root node. Get directory entry by its full path.
                parentNodeEntry = bkp.DirectoryEntryBySearchRoot();
            }
            else
            {
                //Not a root note. Get Directory Entry by its GUID. A child node's Value holds its
                //name, so the GUID is read from its tooltip, after the GUID label.
                guid = parentNode.ToolTip.Substring(parentNode.ToolTip.LastIndexOf(clsConstants.label_GUID) + clsConstants.label_GUID.Length);
                parentNodeEntry = bkp.DirectoryEntryByGUID(guid);
            }
            // Children are never enumerated for an entry whose schema class is "computer", so a
            // computer node gets no child nodes.
            if(parentNodeEntry.SchemaEntry.Name!= "computer")
            foreach (DirectoryEntry childEntry in parentNodeEntry.Children)
            {

                //Check if the child is empty. If so, display a message to the user.
                if ( (childEntry.Name == null) || (childEntry.Name.ToString().Length == 0) || (childEntry.SchemaClassName =="computer"))
                {
                    if(childEntry.Name == null )
                        msgLabel.Text = clsConstants.error_EmptyObjectName;
                }

                //For core, do not display container, unless it is the boot image container and out of the checkbox.(5/8/08)
                if (mDomainFQDN.ToUpper().StartsWith("CORE") == true)
                {
                    if (childEntry.SchemaClassName == "container" )
                    {
                        // This throws if the container has no "name" value. The outer catch then
                        // ends population for this parent, and no further siblings are added.
                        if (childEntry.Properties["name"].Value.ToString().Equals(clsConstants.container_EmbeddedBootImages) == true)
                        {
                            childNode = new TreeNode();
                            childNode.Value = childEntry.Guid.ToString().ToUpper();
                            childNode.Text = HttpUtility.HtmlEncode(childEntry.Name.ToString());
                            childNode.ShowCheckBox = false;
                            childNode.SelectAction = TreeNodeSelectAction.None;
                            parentNode.ChildNodes.Add(childNode);
                        }
                        continue;
                    }
                }


                //Create a child node.
                childNode = new TreeNode();
                //Assign properties to the node.
                childNode.ToolTip = clsConstants.label_ADSPATH + childEntry.Path.ToString();
                childNode.ToolTip += clsConstants.label_GUID + childEntry.Guid.ToString().ToUpper();
                // For non-root nodes, Value holds the entry name, not a GUID; the GUID is read back
                // from the tooltip. Only the boot images node stores its GUID in Value.
                childNode.Value = childEntry.Name.ToString();
                childNode.Text = HttpUtility.HtmlEncode(childEntry.Name.ToString());

                //Set whether this should be parent node or not.


                if (childEntry.Children.GetEnumerator().MoveNext())
                {
                    //Object that has children.

                    if ((childEntry.Name.ToString().Equals(clsConstants.container_TombStonedObjects) == false) && 
                                ( 
                                  (childEntry.Properties["systemflags"].Value==null) || (Convert.ToInt32(childEntry.Properties["systemflags"].Value) != 167772160)
                                )
                       )
                        childNode.SelectAction = TreeNodeSelectAction.Expand;
                    else
                        childNode.SelectAction = TreeNodeSelectAction.None;
                    childNode.PopulateOnDemand = true;
                }
                else
                {
                    //Set the select action as None.
                    childNode.SelectAction = TreeNodeSelectAction.None;
                    childNode.PopulateOnDemand = false;
                }

                //Assign the child to the parent.
                parentNode.ChildNodes.Add(childNode);

                //Release the current child node.
                childNode = null;
            }

        }
        catch (Exception eCatch)
        {
            //Error retriving children. Display error on the screen.
            msgLabel.Text = clsConstants.error_Retrieving + HttpUtility.HtmlEncode(parentNode.Value) + clsConstants.label_Space + clsConstants.text_Error + clsConstants.label_Space + HttpUtility.HtmlEncode(eCatch.Message);
            HideProgressBar();            
            return;
        }
    }




    /// <summary>
    /// Event handler to handle sub tree population when a parent node with children is expanded.
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">Event arguments.</param>
    protected void tombstoneTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        // Called by the TreeView when a node with PopulateOnDemand is expanded. It adds that
        // node's children on the server.
        populateSubTree(e.Node);
        HideProgressBar();
    }



    /// <summary>
    ///   Selected Node changed .    
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void tombstoneTree_SelectedNodeChanged(Object sender, EventArgs e)
    {
        msgLabel.Text = clsConstants.label_Empty;
        // Only the first checked node is used. The client script can check several nodes at once,
        // and only CheckedNodes[0] drives the redirect.
        if (tombstoneTree.CheckedNodes.Count == 0)
        {
            msgLabel.Text = clsConstants.error_NoObjectSelected;
            return;
        }
        String selectedValue = tombstoneTree.CheckedNodes[0].ValuePath;
        // Every "°" in the value path is turned into a backslash before splitting. This makes both
        // characters act as segment separators.
        selectedValue=selectedValue.Replace("°", "\\");

        string[] arr = selectedValue.Split('\\');
        string dname="";
        string s1="";
        for (int i = 1; i < arr.Length - 1; i++)
        {

            s1 = arr[i].Substring(arr[i].IndexOf("=") + 1);
          
            dname += s1 + "\\";
            
        }

       
        // Builds the Backups.aspx query from the checked node's value path. The first and last
        // path segments are skipped, and each middle segment keeps only the text after its first
        // "=". For example, a path of three segments ending in X gives dname "OU1\" when the
        // middle segment is "OU=OU1". The query is left empty when the last kept segment is
        // "Deleted Objects" or starts with "BCKUPKEY_". With a path of two or fewer segments, s1
        // stays empty and the query is "?displayname=".
        query = ((s1 == "Deleted Objects") || (s1.StartsWith("BCKUPKEY_"))) ? "" : "?displayname=" + HttpUtility.UrlEncode(dname);
        if (!String.IsNullOrEmpty(selectedValue))
        {  
            Response.Redirect("Backups.aspx"+query);
        }

        
    }



    /// <summary>
    /// Restore Button Click Function. Takes the checked tree view node and redirects to the
    /// restore page, else displays a select object message.
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">Event Arguments</param>
    protected void restoreBtn_Click(object sender, ImageClickEventArgs e)
    {
        string selectedValue = string.Empty; 

        try
        {
            if (tombstoneTree.CheckedNodes.Count > 0)
            {
                selectedValue = tombstoneTree.CheckedNodes[0].ValuePath;

                selectedValue = selectedValue.Replace("°", "\\");

                string[] arr = selectedValue.Split('\\');
                string dname = "";
                string s1 = "";
                for (int i = 1; i < arr.Length - 1; i++)
                {

                    s1 = arr[i].Substring(arr[i].IndexOf("=") + 1);

                    dname += s1 + "\\";

                }

                // This follows the same segment rule as the selected-node handler. Here the query
                // begins with "&" because it is appended after the type and RestoreObject
                // parameters.
                query = ((s1 == "Deleted Objects") || (s1.StartsWith("BCKUPKEY_"))) ? "" : "&displayname=" + HttpUtility.UrlEncode(dname);
                if (!String.IsNullOrEmpty(selectedValue))
                {

                        // Response.Redirect ends the response by throwing ThreadAbortException.
                        // The catch below receives that exception, so msgLabel may be set even
                        // though the page is already leaving.
                        Response.Redirect("restore.aspx?type=" + clsConstants.type +"&RestoreObject=" + HttpUtility.UrlEncode(selectedValue)+query);




                }

                
            }
            else
            {
                msgLabel.Text = clsConstants.error_NoObjectSelected;
            }

        }
        catch (Exception ex)
        {
            msgLabel.Text = clsConstants.error_SelectObject + clsConstants.label_Space + clsConstants.text_Error + clsConstants.label_Space + HttpUtility.HtmlEncode(ex.ToString());
            HideProgressBar();            
            return;
        }
    }



    /// <summary>
    /// Cancel Button Click Function.
    /// Clears the tree and its nodes and repopulates it.
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">Event Arguments</param>
    protected void cancelBtn_Click(object sender, ImageClickEventArgs e)
    {
        msgLabel.Text = clsConstants.label_Empty;
        // The nodes are cleared before rebuilding, because populateTree adds a new root each time
        // and would otherwise duplicate it.
        tombstoneTree.Nodes.Clear();
        populateTree();
        HideProgressBar();

    }
}
