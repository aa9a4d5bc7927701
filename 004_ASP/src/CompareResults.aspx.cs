/*
 * Code-behind for a page that shows the result of comparing two backups as a lazily populated tree
 * and reports the compare job's progress. Page_Load on the first request, and TimerPost on each
 * timer tick, both reload compareData through the processor. updateCompare then sets the status
 * message, progress popup and timer, and FillTree rebuilds the tree. The tree starts with a single
 * domain node. backupsTree_TreeNodePopulate then adds backups, entries, an Attributes node and
 * attribute values as nodes are expanded, using TreeNodeInspector to decode each node's value.
 * compareData and the flags are static fields, so their values are shared by every request and
 * user of the page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ADInteractionFacade.Model;
using System.Drawing;
using System.Web.SessionState;
using ADInteractionFacade.Workers;
using ADInteractionManager.ActiveDirectory;

public partial class CompareResults : System.Web.UI.Page, IRequiresSessionState
{
    private static ADWebDomainProcessor processor = new ADWebDomainProcessor();
    private static long compareLeft;
    private static long compareRight;
    private static long compareType;
    /// <summary>
    /// Combined with IsFiltered in backupsTree_TreeNodePopulate; filtering applies only when both
    /// are true.
    /// </summary>
    private static bool isFilterApplied = false;
    private static bool showCheckbox = true;
    private static bool showCheckboxBackups = true;
    private static bool isCompareLocked = false;
    
    protected bool IsFiltered
    {
        // Reads IsFiltered from the query string or form. A missing or non-numeric value counts as
        // true, 1 as true, and any other integer as false. For example, IsFiltered=0 gives false
        // and IsFiltered=yes gives true.
        get
        {
            string isFiltered = Request.Params["IsFiltered"];
            int filter;
            if (isFiltered != null && int.TryParse(isFiltered.ToString(), out filter))
            {
                if (filter ==1)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
    }

    protected bool IsCompare
    {
        get
        {
            // Compare mode needs both backup ids to be 0 or greater; a negative id on either side,
            // such as -1, turns it off.
            if(compareData.backup1Id<0 || compareData.backup2Id<0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

    }
                    
    /// <summary>
    /// Shared by all requests, and replaced on each first load and each timer tick.
    /// </summary>
    public static CompareData compareData;    
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            try
            {
                compareData = processor.GetCompareResults();
                
                // A null result leaves the tree and the message label untouched.
                if(compareData != null)
                {
                    updateCompare();
                    FillTree();
                }
            
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                // An error whose message mentions an object reference leaves the message label
                // blank instead of showing the error text.
                if (ex.Message.Contains("Object reference"))
                {
                    msgLabel.Text = String.Empty;
                }
                else
                {
                    Logger.LogException(ex);
                    msgLabel.ForeColor = Color.Red;
                    msgLabel.Text = "Error of retrieving compare results. Please see the application.log for details";
                }
            }
            
        }

    }

    protected void updateCompare()
    {
        if(IsCompare)
        {
            isCompareLocked = processor.IsCompareLocked();           
        
            WorkerState compareState = processor.GetCompareState();

            msgLabel.Text = "";
            msgLabel.ForeColor = System.Drawing.Color.Green;

            // With no worker state, the lock flag alone decides whether to show the progress popup
            // and start polling.
            if(compareState ==  null)
            {
                if (isCompareLocked)
                {
                    msgLabel.Text = "Compare is in progress. See details on Compare page"; 


                    ProgressBarModalPopupExtender.Show();
                    lblProcess.ForeColor = System.Drawing.Color.Orange;
                    lblProcess.Text = "Compare in progress.";
                    // The timer ticks every 5000 ms, and each tick runs TimerPost, which calls
                    // this method again.
                    Timer.Enabled = true;
                    Timer.Interval = 5000;   
                }
            }
            else
            {
                DateTime currentTime = DateTime.Now;                                           
                // Elapsed time since the compare started, used only by the Running case.
                TimeSpan progressTime = currentTime.Subtract(compareData.startDate);                
                
                switch (compareState.Status)
                {
                    case WorkerState.WorkerStatus.Completed:
                    // Finished states add no text, so the label stays empty as cleared above.
                    case WorkerState.WorkerStatus.Closed:
                        break;
                    case WorkerState.WorkerStatus.Pending:
                        msgLabel.Text = "Compare is in progress. See details on Compare page";
                        break;
                    case WorkerState.WorkerStatus.Stopped:
                        {
                            // Measured from the start to the worker's stop time. The parts are
                            // joined without zero padding, so 1 h 2 min 5 s shows as 1:2:5.
                            TimeSpan totalTime = compareState.StopTime.Subtract(compareData.startDate);
                            msgLabel.ForeColor = System.Drawing.Color.Green;
                            msgLabel.Text = "Compare Completed. Total Time(hh:mm:ss)" +
                             totalTime.Hours + ":" +
                             totalTime.Minutes +":" +
                             totalTime.Seconds;                            
                            Timer.Enabled = false;
                        }
                        break;
                    case WorkerState.WorkerStatus.Running:
                        {
                            msgLabel.ForeColor = System.Drawing.Color.Orange;
                            ProgressBarModalPopupExtender.Show();
                            lblProcess.ForeColor = System.Drawing.Color.Orange;
                            lblProcess.Text = "Compare is in progress..";                            
                            // Polling continues while the worker runs, and each tick refreshes the
                            // elapsed time shown below.
                            Timer.Enabled = true;
                            Timer.Interval = 5000;   
                            msgLabel.Text = "Compare in progress. Total Time(hh:mm:ss)" +
                             progressTime.Hours + ":" +
                             progressTime.Minutes +":" +
                             progressTime.Seconds;                            
                        }                        
                        break;
                    // Any other status is reported as an error, and polling stops.
                    default:
                        {
                            msgLabel.ForeColor = Color.Red;
                            msgLabel.Text = "Error of comparing backups. Please see the application.log for details";                   
                            Timer.Enabled = false;
                        }
                        break;
                }
            }
            msgLabel.Visible = true;
        }
    }

    public void backupsTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        try
        {
            TreeNode clickParent = e.Node;            
            // Filtering applies only when the request flag and the static isFilterApplied are both
            // true.
            bool isFilter = this.IsFiltered && isFilterApplied;
            bool isCompare = this.IsCompare;

            // Decodes the expanded node's value into its node type and the domain, backup and
            // entry ids used below.
            TreeNodeInspector inspector = new TreeNodeInspector(clickParent);            
            
            switch (inspector.Type)
            {
                case TreeNodeInspector.NodeType.Domain:
                {
                    ADWebDomainAccount account = processor.DomainAccountGetByDomainId(inspector.DomainId);
                    // In compare mode, the domain shows only the two compared backups, first then
                    // second, instead of all its backups.
                    if (isCompare)
                    {
                        BackupData b1 = processor.BackupGetById(compareData.backup1Id);
                        BackupData b2 = processor.BackupGetById(compareData.backup2Id);
                        createNodeBackup(clickParent, b1);
                        createNodeBackup(clickParent, b2);
                    }
                    else
                    {
                        IList<BackupData> backups = processor.BackupsGet(account, isFilter);
                        createNodeBackups(clickParent, backups);
                    }
                    break;
                }
                case TreeNodeInspector.NodeType.Backup:
                case TreeNodeInspector.NodeType.Entry:
                    {
                        //populate entry children entries
                        IList<Entry> entries = null;
                        if (inspector.EntryId != 0)
                        {
                            // CreateNode ends unflagged entries with an empty bold tag. As a
                            // result, only entries marked deleted, added or modified get an
                            // Attributes child node.
                            if (!clickParent.Text.EndsWith("<b></b>"))
                                CreateNodeEntryAttributes(clickParent);
                            // An entry id takes precedence over a backup id when both are set.
                            entries = processor.EntryGetChildEntries(inspector.EntryId, isFilter, isCompare);
                        }
                        else if (inspector.BackupId != 0)
                        {
                            entries = processor.BackupGetChildEntries(inspector.BackupId, isFilter, isCompare, false);
                        }

                        // A node with no children stops populating on demand and takes the tree's
                        // parent-node image.
                        if (entries.Count == 0)
                        {
                            clickParent.PopulateOnDemand = false;
                            clickParent.ImageUrl = backupsTree.ParentNodeStyle.ImageUrl;
                        }

                        foreach (Entry childEntry in entries)
                        {                            
                            CreateNode(clickParent, childEntry);
                        }
                        break;
                    }
                case TreeNodeInspector.NodeType.Attributes:
                    {
                        //populate entry's attributes with values
                        IList<ADInteractionFacade.Model.Attribute> entryAttrs = processor.EntryGetAttributesWithValues(inspector.EntryId, isFilter, isCompare);
                        // Each returned attribute becomes a leaf under the Attributes node.
                        CreateNodesEntryAttributeList(clickParent, entryAttrs);

                        break;
                    }
                case TreeNodeInspector.NodeType.Attribute:
                    {
                        // Attribute nodes are leaves, so there is nothing to load.
                        break;
                    }
                default:
                    break;

            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of retrieving backups. Please see the application.log for details";
        }
    }
        
    /// <summary>
    /// Adds a node for one entry under parent, with label and icon chosen by its FilterBackup code.
    /// It then recursively adds nodes for any children the entry already carries.
    /// </summary>
    private TreeNode CreateNode(TreeNode parent, Entry entry)
    {
        //create node value                
        TreeNode treeNode = new TreeNode(entry.ToDisplayString(),new TreeNodeValueEntry(parent, entry).Value);

        string str = treeNode.Text;                
        // Codes 3, 2 and 4 are shown as DELETED, ADDED and MODIFIED with matching icons. Any other
        // code gets an empty bold tag, which backupsTree_TreeNodePopulate reads as unchanged.
        switch (entry.FilterBackup)
        {
            case 3:                
                treeNode.ImageUrl = "~/Images/container-del.gif";
                treeNode.Text = str + " <b>[DELETED]</b>";                
                break;
            case 2:                                
                treeNode.ImageUrl = "~/Images/container-add.gif";
                treeNode.Text = str + " <b>[ADDED]</b>";                
                break;
            case 4:                                
                treeNode.ImageUrl = "~/Images/container.gif";
                treeNode.Text = str + " <b>[MODIFIED]</b>";                
                break;
            default:
                treeNode.ImageUrl = "~/Images/container.gif";
                treeNode.Text = str + " <b></b>";
                break;
        }

        // Runs after the switch, so IsGPO entries get the GPO icon in place of the status icon
        // while keeping the status text.
        if (entry.IsGPO)
        {
            treeNode.ImageUrl = "~/adimages/gpo_smico.gif";
        }
        
        // Children inherit the parent's check state and stay expandable, so their own children
        // load on demand.
        treeNode.Checked = parent.Checked;
        treeNode.PopulateOnDemand = true;
        treeNode.SelectAction = TreeNodeSelectAction.Expand;
        parent.ChildNodes.Add(treeNode);

        foreach (Entry e in entry.Children)
        {
            CreateNode(treeNode, e);
        }
               
        return treeNode;
    }
    private void createNodeBackups(TreeNode parent, IList<BackupData> backups)
    {
        foreach (BackupData b in backups)
        {
            createNodeBackup(parent, b);
        }
    }
    private void createNodeBackup(TreeNode parent, BackupData backup)
    {
        //create node value
        TreeNode treeNode = new TreeNode(backup.ToDisplayString(), new TreeNodeValueBackup(parent, backup).Value);
        
        // The icon is checked in order: complete, else restoring, else in progress.
        treeNode.ImageUrl = backup.IsComplete ? "~/Images/icon_backup.gif" : backup.IsRestoring ? "~/Images/icon_backup_restore.gif" : "~/Images/icon_backup_process.gif";                   
        
        // Only complete backups can be expanded, so incomplete ones never load entries.
        treeNode.PopulateOnDemand = backup.IsComplete;
        treeNode.SelectAction = TreeNodeSelectAction.Expand;

        parent.ChildNodes.Add(treeNode);
    }
    private void CreateNodeDomains(TreeView tree)
    {
        createDomainCompare(tree);
    }
    /// <summary>
    /// Compare mode has a single domain root: the account of the branch that owns the first
    /// compared backup.
    /// </summary>
    private void createDomainCompare(TreeView tree)
    {
 
         BackupData backup = processor.BackupGetById(compareData.backup1Id);        
         ADWebDomainAccount account = processor.DomainAccountGetByBranchId(backup.BranchId);
         createNodeDomain(tree, account);      

    }
    private void createNodeDomainsAll(TreeView tree)
    {
        ADWebDomainAccounts accounts = processor.DomainAccountsGet();        
        foreach (ADWebDomainAccount account in accounts)
        {
            createNodeDomain(tree, account);
        }
    }
    private TreeNode createNodeDomain(TreeView tree, ADWebDomainAccount account)
    {
        //create node value  
        TreeNode treeNode = new TreeNode(account.ToDisplayString(),new TreeNodeValueDomain(account).Value);
        treeNode.Checked = true;
        treeNode.ImageUrl = "~/adimages/domain.gif";
        treeNode.PopulateOnDemand = true;
        treeNode.SelectAction = TreeNodeSelectAction.Expand;
        tree.Nodes.Add(treeNode);
        // Expanded on creation, so the tree populates the domain node with its backups without
        // waiting for a click.
        treeNode.Expand();
        return treeNode;
    }

    /// <summary>
    /// Adds an expandable Attributes node under an entry; the attribute values are fetched only
    /// when that node is expanded.
    /// </summary>
    private void CreateNodeEntryAttributes(TreeNode parent)
    {
        //create node value
        TreeNode treeNode = new TreeNode("Attributes", new TreeNodeValueAttributes(parent).Value);
               
        treeNode.ImageUrl = "~/Images/attributes.gif";
        treeNode.Checked = parent.Checked;
        treeNode.PopulateOnDemand = true;
        treeNode.SelectAction = TreeNodeSelectAction.Expand;
        
        parent.ChildNodes.Add(treeNode);
    }

    private bool CreateNodesEntryAttributeList(System.Web.UI.WebControls.TreeNode parent, System.Collections.Generic.IList<ADInteractionFacade.Model.Attribute> attributes)
    {
        foreach (ADInteractionFacade.Model.Attribute attribute in attributes)
        {
            //create node value                       
            TreeNode attrNode = new TreeNode(attribute.ToDisplayString(),new TreeNodeValueAttribute(parent, attribute).Value);

            FilterEntry fe;
            FilterAttribute fattr;
            // Only fattr is used below. A matched filter attribute flagged as a system attribute
            // changes the icon in the default case.
            processor.FilterManagerAttributeMatch(attribute, out fe, out fattr);

            // ShowCheckBox is a nullable flag that a new node has not set, so the comparison is
            // false and Checked is false here.
            attrNode.Checked = attrNode.ShowCheckBox == true ? parent.Checked : false;

            // Codes 3 and 2 mark deleted and added attributes; every other code gets the system or
            // the plain attribute icon.
            switch (attribute.FilterBackup)
            {
                case 3:
                    attrNode.ImageUrl = "~/Images/attribute-del.gif";
                    break;
                case 2:
                    attrNode.ImageUrl = "~/Images/attribute-add.gif";
                    break;
                default:
                   if(fattr != null && fattr.IsSystemAttribute)                    
                    {
                        attrNode.ImageUrl = "~/Images/attributes.gif";
                    }
                    else                    
                    {
                        attrNode.ImageUrl = "~/Images/attribute.gif";
                    }
                         
                    break;
            }

            // Attributes are leaves, so selecting one triggers nothing.
            attrNode.SelectAction = TreeNodeSelectAction.None;
            parent.ChildNodes.Add(attrNode);
        }
        return true;
    }
    private void FillTree()
    {
        // Clearing first means each rebuild after a timer tick starts from an empty tree rather
        // than adding a second domain root.
        backupsTree.Nodes.Clear();
        this.CreateNodeDomains(backupsTree);
    }

    protected void backupsTree_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        //do nothing
    }

    protected void backupsTree_SelectedNodeChanged(object sender, EventArgs e)
    {
        //do nothing
    }
    protected void TimerPost()
    {
        try
        {
            // Repeats the first-load work on each tick. Unlike Page_Load, every error here is
            // shown in red.
            compareData = processor.GetCompareResults();
                
            if(compareData != null)
            {                
                updateCompare();
                FillTree();
            }
            
            }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = "Error of retrieving compare results. Please see the application.log for details";
        }

    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        // Tick handler for the polling that updateCompare turns on and off.
        TimerPost();
    }  
}
