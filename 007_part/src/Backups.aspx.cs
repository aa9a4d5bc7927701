/*
 * Shows domains, backups, backup entries and entry attributes in a TreeView filled lazily from a
 * shared processor. The user can filter backups, restore checked items, stop a restore and open a
 * compare of two backups. FillTree builds only the domain roots, and backupsTree_TreeNodePopulate
 * loads each lower level when a node is expanded. The query values CompareLeft and CompareRight
 * switch the page into compare mode, where Page_Load applies the compare filter and hides the
 * editing controls. Restore handlers check that the selection lies in one backup, then walk the
 * tree to collect ids for the processor, while BackupTimer polls status through TimerPost.
 */
using System;
using System.Linq;
using System.Web;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;

using ADInteractionManager;
using ADInteractionManager.ActiveDirectory;

using ADInteractionFacade.Workers;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;

public class Backups : System.Web.UI.Page
{
    /// <summary>
    /// Entry ids whose whole subtree is to be restored. ProcessNode1 and ProcessNode2 fill it and
    /// hand it to RestoreEntryTree each time a backup node's subtree has been walked. As an
    /// instance field it starts empty on every request, because ASP.NET creates a new page object
    /// for each request.
    /// </summary>
    private List<long> restoreTreeEntryIdList = new List<long>();
    /// <summary>
    /// Entry ids taken from checked Attributes nodes. These ids are handed to
    /// RestoreEntryAttributes rather than to the entry-tree restore.
    /// </summary>
    private List<long> restoreSingleEntryIdList = new List<long>();
    /// <summary>
    /// Attribute ids from checked attribute leaves whose Attributes parent is unchecked. They are
    /// handed to RestoreEntryAttribute.
    /// </summary>
    private List<long> restoreAttributeIdList = new List<long>();

    /// <summary>
    /// Static, so one processor object serves every request and every user in the application
    /// domain. All lock, state, filter and restore calls on this page go through it.
    /// </summary>
    private static ADWebDomainProcessor processor = new ADWebDomainProcessor();
    /// <summary>
    /// Set by filterApply and cleared by filterReset. TreeNodePopulate filters only when this flag
    /// and the IsFiltered query value are both true. Like the other static flags, its value carries
    /// over to later requests and to other users.
    /// </summary>
    private static bool isFilterApplied = false;
    private static bool isBackupLocked = false;
    private static bool isRestoreLocked = false;
    /// <summary>
    /// Decides whether entry, Attributes and attribute nodes get checkboxes. update() sets it false
    /// while a restore or backup holds its lock, and compareSetVisible() sets it false in compare
    /// mode. Nodes read it when they are created, so it must be set before FillTree runs or a node
    /// expands.
    /// </summary>
    private static bool showCheckbox = true;
    /// <summary>
    /// Decides whether backup nodes may show checkboxes. Even when it is true, only complete
    /// backups get one.
    /// </summary>
    private static bool showCheckboxBackups = true;
    /// <summary>
    /// Cached result of processor.IsCompareLocked(), refreshed by CreateNodeDomains and
    /// updateCompare.
    /// </summary>
    private static bool isCompareLocked = false;
    /// <summary>
    /// Set by ProcessGetBackups as soon as any domain root has a child node. CompareBackups uses it
    /// to tell "no backups" apart from a wrong selection, and resets it after a compare window is
    /// opened.
    /// </summary>
    private static bool isBackupsAvailable = false;
    /// <summary>
    /// Compare detail level written into the compare window's URL. compareButton_Click sets it to
    /// 0, 1 or 2 depending on the pressed button, and 2 is its starting value. The compare page
    /// reads it back through the BackupType property.
    /// </summary>
    private static long backupType = 2;
    #region Page component's and variable's

    protected ScriptManager ScriptManager1;
    protected ImageButton buttonViewLog;
    protected ImageButton compareButton;
    protected ImageButton compareButtonEntryOnly;
    protected ImageButton compareButtonWithoutNoise;
    protected ImageButton compareButtonWithNoise;
    protected ImageButton restoreBtn;
    protected ImageButton restoreAllBtn;
    protected ImageButton stopBtn;
    protected HtmlInputImage cancelBtn;
    protected Label labelFilterClass;
    protected TextBox textboxFilterClass;
    protected Label labelFilterDn;
    protected TextBox textboxFilterDn;
    protected Label labelFilterAttribute;
    protected TextBox textboxFilterAttribute;
    protected Label labelFilterValue;
    protected TextBox textboxFilterValue;
    protected CheckBox checkboxFilterGpo;
    protected ImageButton buttonFilterApply;
    protected Label msgLabel;
    protected ImageButton imgbtnOk;
    protected HtmlGenericControl divCompare;
    protected TreeView backupsTree;
    protected AjaxControlToolkit.ModalPopupExtender ProgressBarModalPopupExtender;
    protected System.Web.UI.WebControls.Image Image1;
    protected Label lblProcess;
    protected Panel pnlProcess;
    protected HiddenField hiddenField;
    protected System.Web.UI.Timer BackupTimer;
    protected UpdatePanel UpdatePanel1;

    protected DefaultProfile Profile
    {
        // Casts the request's profile to the generated profile type of this application.
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion

    /// <summary>
    /// Adds one leaf per attribute under parent and always returns true. A leaf gets a checkbox
    /// when showCheckbox is set; if the processor matches the attribute to a filter rule, the
    /// rule's IsCanRestore must also allow it. The leaf starts checked only when it has a checkbox
    /// and parent is checked. Example: with showCheckbox true and a matched rule whose IsCanRestore
    /// is false, the leaf has no checkbox and stays unchecked, even under a checked Attributes
    /// node.
    /// </summary>
    private bool CreateNodesEntryAttributeList(TreeNode parent, IList<ADInteractionFacade.Model.Attribute> attributes)
    {
        TreeNode node;
        FilterEntry filterEntry;
        FilterAttribute filterAttribute;
        foreach (ADInteractionFacade.Model.Attribute attribute in attributes)
        {
            // The node value encodes the parent and the attribute, and TreeNodeInspector later
            // reads it back to find the attribute id for a restore.
            node = new TreeNode(attribute.ToDisplayString(), new TreeNodeValueAttribute(parent, attribute).Value);
            if (!processor.FilterManagerAttributeMatch(attribute, out filterEntry, out filterAttribute))
            {
                node.ShowCheckBox = showCheckbox;
            }
            else
            {
                node.ShowCheckBox = showCheckbox && filterAttribute.IsCanRestore;
            }
            // ShowCheckBox is a nullable bool, so a null value counts as no checkbox and the leaf
            // stays unchecked.
            node.Checked = (node.ShowCheckBox ?? false) && parent.Checked;

            // Deleted and added attributes get their own icons whatever their filter rule says.
            // Only the default branch looks at the rule.
            switch (attribute.FilterBackup)
            {
                case (int)FilterBackup.DELETED:
                    node.ImageUrl = "~/Images/attribute-del.gif";
                    break;
                case (int)FilterBackup.ADDED:
                    node.ImageUrl = "~/Images/attribute-add.gif";
                    break;
                default:
                    // filterAttribute comes from the out parameter and is tested for null before
                    // IsSystemAttribute is read. A rule marked as system gives the plural
                    // attributes icon.
                    if (null != filterAttribute && filterAttribute.IsSystemAttribute)
                    {
                        node.ImageUrl = "~/Images/attributes.gif";
                    }
                    else
                    {
                        node.ImageUrl = "~/Images/attribute.gif";
                    }
                    break;
            }
            // Attribute leaves never populate children, so clicking one does nothing.
            node.SelectAction = TreeNodeSelectAction.None;
            parent.ChildNodes.Add(node);
        }
        return true;
    }

    /// <summary>
    /// Adds a lazy "Attributes" child. Its attribute list is loaded only when the node is expanded,
    /// through the Attributes branch of backupsTree_TreeNodePopulate.
    /// </summary>
    private void CreateNodeEntryAttributes(TreeNode parent)
    {
        TreeNode node = new TreeNode("Attributes", new TreeNodeValueAttributes(parent).Value);
        node.ImageUrl = "~/Images/attributes.gif";
        node.ShowCheckBox = showCheckbox;
        // Inherits the entry's checked state. The restore walks skip a checked Attributes node
        // whose entry is checked, because that entry id is already queued.
        node.Checked = parent.Checked;
        node.PopulateOnDemand = true;
        node.SelectAction = TreeNodeSelectAction.Expand;
        parent.ChildNodes.Add(node);
    }

    /// <summary>
    /// Builds an entry node whose text is the display string, the entry id in bold, and a bold
    /// marker for its compare state: [DELETED], [ADDED], [MODIFIED], or an empty
    /// "&lt;b&gt;&lt;/b&gt;" pair for any other FilterBackup value. backupsTree_TreeNodePopulate
    /// tests for that empty pair with EndsWith to hide the Attributes child of unchanged entries in
    /// compare mode, so the suffix must stay in step with that test. Each child in entry.Children
    /// is added beneath the new node recursively, and the node is returned.
    /// </summary>
    private TreeNode CreateNode(TreeNode parent, ADInteractionFacade.Model.Entry entry)
    {
        TreeNode node = new TreeNode(entry.ToDisplayString() + " [<b>ID=" + entry.Id + "</b>]", new TreeNodeValueEntry(parent, entry).Value);
        string text = node.Text;
        switch (entry.FilterBackup)
        {
            case (int)FilterBackup.DELETED:
                node.ImageUrl = "~/Images/container-del.gif";
                node.Text = text + " <b>[DELETED]</b>";
                break;
            case (int)FilterBackup.ADDED:
                node.ImageUrl = "~/Images/container-add.gif";
                node.Text = text + " <b>[ADDED]</b>";
                break;
            case (int)FilterBackup.MODIFIED:
                node.ImageUrl = "~/Images/container.gif";
                node.Text = text + " <b>[MODIFIED]</b>";
                break;
            default:
                node.ImageUrl = "~/Images/container.gif";
                node.Text = text + " <b></b>";
                break;
        }
        // A GPO entry always shows the GPO icon, replacing the state icon, while its text marker
        // stays.
        if (entry.IsGPO)
        {
            node.ImageUrl = "~/adimages/gpo_smico.gif";
        }
        node.ShowCheckBox = showCheckbox;
        // Checked state is copied from parent when the node is created, so expanding under a
        // checked node yields checked children.
        node.Checked = parent.Checked;
        // Populated on expand. For an entry that adds the Attributes child and then the child
        // entries.
        node.PopulateOnDemand = true;
        node.SelectAction = TreeNodeSelectAction.Expand;
        parent.ChildNodes.Add(node);

        foreach (Entry child in entry.Children)
        {
            CreateNode(node, child);
        }
        return node;
    }

    private void createNodeBackups(TreeNode parent, IList<BackupData> backups)
    {
        // Adds one backup node per item, in list order; an empty list adds nothing.
        foreach (BackupData backup in backups)
        {
            createNodeBackup(parent, backup);
        }
    }

    /// <summary>
    /// Creates a backup node whose icon shows its state, tested in order: complete, then restoring,
    /// then still in process. Only a complete backup can expand, and it gets a checkbox only if
    /// showCheckboxBackups is also true. An unfinished backup therefore cannot be browsed or
    /// selected for restore, filter or compare.
    /// </summary>
    private void createNodeBackup(TreeNode parent, BackupData backup)
    {
        TreeNode node = new TreeNode(backup.ToDisplayString(), new TreeNodeValueBackup(parent, backup).Value);
        node.ImageUrl = backup.IsComplete ? "~/Images/icon_backup.gif" : backup.IsRestoring ? "~/Images/icon_backup_restore.gif" : "~/Images/icon_backup_process.gif";
        node.ShowCheckBox = showCheckboxBackups ? backup.IsComplete : false;
         node.PopulateOnDemand = backup.IsComplete;
        node.SelectAction = TreeNodeSelectAction.Expand;
        parent.ChildNodes.Add(node);
    }

    /// <summary>
    /// Fills the tree roots unless the processor reports a compare lock. In that case no nodes are
    /// added and only msgLabel reports the compare state. Otherwise, compare mode shows just the
    /// domain of the left backup, and list mode shows every domain account.
    /// </summary>
    private void CreateNodeDomains(TreeView tree)
    {
        isCompareLocked = processor.IsCompareLocked();
        if (isCompareLocked)
        {
            WorkerState status = processor.GetCompareState();
            msgLabel.Text = "";
            msgLabel.ForeColor = System.Drawing.Color.Green;
            if (null == status)
            {
                if (isCompareLocked)
                {
                    msgLabel.Text = "Compare is in progress. See details on Compare page";
                }
            }
            else
            {
                // FINISHED, FINISHED_EXCEPTION and STOPPING leave the label empty. WORKING shows
                // an orange progress text, and any status not listed shows a red error.
                switch (status.Status)
                {
                    case WorkerState.WorkerStatus.FINISHED:
                        break;
                    case WorkerState.WorkerStatus.FINISHED_EXCEPTION:
                        break;
                    case WorkerState.WorkerStatus.STOPPING:
                        break;
                    case WorkerState.WorkerStatus.WORKING_STARTED:
                        // This reads the restore lock cached by update(), not the compare lock.
                        if (isRestoreLocked)
                        {
                            msgLabel.Text = "Compare is in progress. See details on Compare page";
                        }
                        break;
                    case WorkerState.WorkerStatus.WORKING:
                        msgLabel.ForeColor = System.Drawing.Color.Orange;
                        msgLabel.Text = "Compare is in Progress. Check the results on 'Compare Results' screen.";
                        break;
                    default:
                        msgLabel.ForeColor = System.Drawing.Color.Red;
                        msgLabel.Text = "Error of comparing backups. Please see the application.log for details";
                        break;
                }
            }
            msgLabel.Visible = true;
        }
        else
        {
            if (IsCompare)
            {
                createDomainCompare(tree);
            }
            else
            {
                createNodeDomainsAll(tree);
            }
        }
    }

    /// <summary>
    /// Finds the domain through the left backup's BranchId and shows only that domain. Both
    /// compared backups appear under it once it is expanded.
    /// </summary>
    private void createDomainCompare(TreeView tree)
    {
        BackupData leftBackup = processor.BackupGetById(CompareLeft);
        ADWebDomainAccount account = processor.DomainAccountGetByBranchId(leftBackup.BranchId);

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
        // The node value encodes the domain account, and TreeNodeInspector reads it back as
        // DomainId when the node expands.
        TreeNode node = new TreeNode(account.ToDisplayString(), new TreeNodeValueDomain(account).Value);
        // Domain roots never show a checkbox but are marked checked. The restore walks pass over
        // Domain nodes and go straight into their children.
        node.ShowCheckBox = false;
        node.Checked = true;
        node.ImageUrl = "~/adimages/domain.gif";
        node.PopulateOnDemand = true;
        node.SelectAction = TreeNodeSelectAction.Expand;
        tree.Nodes.Add(node);
        return node;
    }

    /// <summary>
    /// Rebuilds from the roots. Old nodes, with their expansions and checks, are removed, and lower
    /// levels are fetched again only when a node is expanded.
    /// </summary>
    private void FillTree()
    {
        backupsTree.Nodes.Clear();
        CreateNodeDomains(backupsTree);
    }

    /// <summary>
    /// event on node expand
    /// </summary>
    ///
    public void backupsTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        // Loads the children of the node being expanded, chosen by the node type that
        // TreeNodeInspector reads from the node value. Compare mode passes isComparing to the
        // processor calls and shows only the two query backups under a domain. Any exception is
        // logged and shown as a red message in msgLabel instead of failing the postback.
        try
        {
            TreeNode parent = e.Node;
            // Example: with no IsFiltered value the query side counts as true, so nothing is
            // filtered until filterApply has set isFilterApplied.
            bool isFiltered = IsFiltered && isFilterApplied;
            bool isComparing = IsCompare;
            long backupL = CompareLeft;
            long backupR = CompareRight;

            TreeNodeInspector inspector = new TreeNodeInspector(parent);
            switch (inspector.Type)
            {
                case TreeNodeInspector.NodeType.Domain:
                    ADWebDomainAccount account = processor.DomainAccountGetByDomainId(inspector.DomainId);
                    // In compare mode the domain shows exactly the left and right backups from the
                    // query, in that order, instead of the domain's backup list.
                    if (isComparing)
                    {
                        BackupData leftBackup = processor.BackupGetById(backupL);
                        BackupData rightBackup = processor.BackupGetById(backupR);
                        createNodeBackup(parent, leftBackup);
                        createNodeBackup(parent, rightBackup);
                     }
                    else
                    {
                        IList<BackupData> backups = processor.BackupsGet(account, isFiltered);
                        createNodeBackups(parent, backups);
                    }
                    break;
                case TreeNodeInspector.NodeType.Backup:
                case TreeNodeInspector.NodeType.Entry:
                    IList<ADInteractionFacade.Model.Entry> entries = null;
                    // A nonzero EntryId means an entry node. Otherwise a nonzero BackupId means a
                    // backup node, whose top-level entries are loaded.
                    if (inspector.EntryId != 0)
                    {
                        // In compare mode, an entry whose text ends with the empty marker that
                        // CreateNode writes for unchanged entries gets no Attributes child.
                        // Outside compare mode every entry gets one, before its child entries are
                        // added.
                        if (!isComparing || !parent.Text.EndsWith("<b></b>"))
                        {
                            CreateNodeEntryAttributes(parent);
                        }
                        entries = processor.EntryGetChildEntries(inspector.EntryId, isFiltered, isComparing);
                    }
                    else if (inspector.BackupId != 0)
                    {
                        // Filtered backups use a separate processor call; the unfiltered call
                        // passes an extra true argument.
                        if (isFiltered)
                        {
                            entries = processor.BackupGetChildEntrieswithFilter(inspector.BackupId, isFiltered, isComparing);
                        }
                        else
                        {
                            entries = processor.BackupGetChildEntries(inspector.BackupId, isFiltered, isComparing, true);
                        }
                    }
                    // With no children the node stops populating on demand and takes the tree's
                    // parent-node image, so it no longer offers to expand.
                    if (0 == entries.Count)
                    {
                        parent.PopulateOnDemand = false;
                        parent.ImageUrl = backupsTree.ParentNodeStyle.ImageUrl;
                    }
                    foreach (Entry entry in entries)
                    {
                        CreateNode(parent, entry);
                    }
                    break;
                // Loads the attributes, with their values, of the entry that the Attributes node
                // belongs to, and adds them as leaves.
                case TreeNodeInspector.NodeType.Attributes:
                    IList<ADInteractionFacade.Model.Attribute> attributes = processor.EntryGetAttributesWithValues(inspector.EntryId, isFiltered, isComparing);
                    CreateNodesEntryAttributeList(parent, attributes);
                    break;
                // Attribute leaves have nothing to populate.
                case TreeNodeInspector.NodeType.Attribute:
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

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request. Later refreshes come from the button handlers and from
        // the timer through TimerPost.
        if (!Page.IsPostBack)
        {
            try
            {
                msgLabel.Text = "";
                processor.IsCompareLocked();
                if (IsCompare)
                {
                    // The filter is cleared only when no compare holds the lock.
                    if (!processor.IsCompareLocked())
                    {
                        filterReset();
                    }
                    DateTime now = DateTime.Now;
                    // Must run before FillTree, because it turns off the static checkbox flags
                    // that node creation reads.
                    compareSetVisible();
                    msgLabel.Text = "Compare is in Progress. Check the results on 'Compare Results' screen.";
                    msgLabel.Visible = true;
                    divCompare.Style.Add("display", "block");
                    msgLabel.ForeColor = System.Drawing.Color.Orange;
                    // Runs the compare filter synchronously for the two query backups, using the
                    // detail level the compare button put into the URL. A missing or non-numeric
                    // backupType gives -1.
                    processor.FilterBackupApply(CompareLeft, CompareRight, BackupType);
                    DateTime end = DateTime.Now;
                    TimeSpan interval = end.Subtract(now);
                    // Prints the minutes and seconds of the span as they are. Example: a compare
                    // that took 65 seconds prints "(mm:ss)1:5".
                    msgLabel.Text = "Compare complete. Total Time required: (mm:ss)" + interval.Minutes.ToString() + ":" + interval.Seconds.ToString();
                    msgLabel.ForeColor = System.Drawing.Color.Green;

                }
                else
                {
                    // Puts an onclick attribute on the rendered tree that calls the page script
                    // OnCheckBoxCheckChanged(event).
                    backupsTree.Attributes.Add("onclick", "OnCheckBoxCheckChanged(event)");
                    // In list mode a held compare lock is reported as a finished compare.
                    if (processor.IsCompareLocked())
                    {
                        msgLabel.Text = "Compare complete.";
                        msgLabel.ForeColor = System.Drawing.Color.Green;
                    }
                }
                processor.FilterManagerReset();
                // update() returns at once in compare mode, and updateCompare() does nothing
                // outside it, so only one of the two writes the status message.
                update();

                updateCompare();
                FillTree();
                // List mode clears the filter after the roots are built. Backups are read only
                // when a domain expands, and by then isFilterApplied is false.
                if (!IsCompare)
                {
                    filterReset();
                }
            }
            catch (Exception exc)
            {
                Logger.LogException(exc);
                msgLabel.ForeColor = System.Drawing.Color.Red;
                msgLabel.Text = "Error of retrieving backups. Please see the application.log for details";
            }
        }
    }

    protected void Page_Init(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Checks that every checked backup, entry, Attributes and attribute node comes from one
    /// backup, then starts the restore. nDomainNodes counts checked backup nodes; BackupForRestore
    /// holds the first backup id met, and backupId holds the last. Example: checking entries of
    /// backups 7 and 9 throws at the second one, and the first catch shows the message in orange.
    /// Unexpected errors show a red message instead.
    /// </summary>
    protected void restoreBtn_Click(object sender, EventArgs e)
    {
        int nDomainNodes = 0;
        string backupId = string.Empty;
        string BackupForRestore = string.Empty;
        try
        {
            // isRestoreLocked is the static value last set by update(), not a fresh query of the
            // processor.
            if (isRestoreLocked) throw new ADWebException("Restore is in progress. Please refresh page for update");

            msgLabel.Text = "Restore processing... Please Wait...";
            msgLabel.ForeColor = System.Drawing.Color.Green;
            for (int i = 0; i < backupsTree.CheckedNodes.Count; i++)
            {
                TreeNodeCollection collection = backupsTree.CheckedNodes;
                TreeNode node = collection[i];
                TreeNodeInspector inspector = new TreeNodeInspector(node);
                string nodeType = inspector.Type.ToString();
                if (nodeType == "Backup")
                {
                    backupId = inspector.BackupId.ToString();
                    nDomainNodes = nDomainNodes + 1;
                }
                // A whole backup counts as its backup too, so it cannot be mixed with another
                // backup's entries.
                if (nodeType == "Backup" || nodeType == "Entry")
                {
                    backupId = inspector.BackupId.ToString();
                    if (BackupForRestore == "")
                    {
                        BackupForRestore = backupId;
                    }
                    else
                    {
                        if (backupId != BackupForRestore)
                        {
                            throw new ADWebException("Please select objects from single backup for restore");
                        }
                    }
                }
                // Attribute and Attributes nodes are held to the same single-backup rule as
                // entries.
                if (nodeType == "Attribute" || nodeType == "Attributes")
                {
                    backupId = inspector.BackupId.ToString();
                    if (BackupForRestore == "")
                    {
                        BackupForRestore = backupId;
                    }
                    else
                    {
                        if (backupId != BackupForRestore)
                        {
                            throw new ADWebException("Please select objects from single backup for restore");
                        }
                    }
                }
            }
            // Two checked backup nodes are refused even when no id comparison failed.
            if (nDomainNodes > 1)
            {
                throw new ADWebException("Please select objects from single backup for restore");
            }
            // Nothing restorable was checked.
            if ((nDomainNodes == 0) && (BackupForRestore == ""))
            {
                throw new ADWebException("Please select objects from single backup for restore");
            }
            Logger.LogMessage("Restore Started", MethodBase.GetCurrentMethod());
            ProgressBarModalPopupExtender.Show();
            lblProcess.ForeColor = System.Drawing.Color.Orange;
            lblProcess.Text = "Restore is in progress......";
            // The timer makes the page post back every 5000 ms, so Timer1_Tick can refresh the
            // restore status while the restore runs.
            BackupTimer.Enabled = true;
            BackupTimer.Interval = 5000;
            processor.RestoreBackupPrepare(0);
            // The three id lists are emptied before the walk so they hold only ids queued by this
            // restore.
            restoreTreeEntryIdList.Clear();
            restoreSingleEntryIdList.Clear();
            restoreAttributeIdList.Clear();
            bool restored;
            // backupId is the id of the last checked node, which the loop has shown to equal all
            // the others. ProcessNode1 skips the subtrees of every other backup.
            ProcessNode1(backupsTree.Nodes, out restored, int.Parse(backupId));
        }
        catch (ADWebException exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Orange;
            msgLabel.Text = exc.Message;
        }
        catch (Exception exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of restoring objects from backup. Please see the application.log for details";
        }
    }

    /// <summary>
    /// Walks nodes depth first. A checked backup is restored whole through RestoreBackupTree, and a
    /// checked entry, Attributes node or attribute leaf is queued only when its parent is
    /// unchecked. When the walk leaves a backup node, the queues are handed to the processor.
    /// restored tells whether anything at this level or below was queued or restored. The walk
    /// returns false when RestoreBackupDoWork fails. Used by the restore-all button; it passes true
    /// to RestoreBackupDoWork.
    /// </summary>
    private bool ProcessNode2(TreeNodeCollection nodes, out bool restored, int backupId)
    {
        bool ok = true;
        restored = false;
        for (int i = 0; i < nodes.Count; i++)
        {
            TreeNode node = nodes[i];
            TreeNodeInspector inspector = new TreeNodeInspector(node);
            // Only backup nodes are filtered by id, so domains and everything under the matching
            // backup are entered.
            if ((TreeNodeInspector.NodeType.Backup != inspector.Type) || (inspector.BackupId == backupId))
            {
                if (0 < node.ChildNodes.Count)
                {
                    bool childrenRestored;
                    if (node.Checked)
                    {
                        switch (inspector.Type)
                        {
                            case TreeNodeInspector.NodeType.Domain:
                                break;
                            case TreeNodeInspector.NodeType.Attribute:
                                break;
                            case TreeNodeInspector.NodeType.Backup:
                                processor.RestoreBackupTree(inspector.BackupId);
                                restored = true;
                                break;
                            case TreeNodeInspector.NodeType.Entry:
                                // A checked parent entry already queues its whole subtree, so a
                                // checked child is not queued twice. Example: with entry 12
                                // checked under an unchecked backup and its child 13 also checked,
                                // only 12 is queued.
                                if (!node.Parent.Checked)
                                {
                                    restoreTreeEntryIdList.Add(inspector.EntryId);
                                    restored = true;
                                }
                                break;
                            case TreeNodeInspector.NodeType.Attributes:
                                if (!node.Parent.Checked)
                                {
                                    restoreSingleEntryIdList.Add(inspector.EntryId);
                                    restored = true;
                                }
                                break;
                        }
                    }
                    // Children are walked whether or not this node is checked, so a checked item
                    // deep under unchecked parents is still found.
                    ok &= ProcessNode2(node.ChildNodes, out childrenRestored, backupId);
                    restored = restored || childrenRestored;
                }
                else if (node.Checked)
                {
                    switch (inspector.Type)
                    {
                        case TreeNodeInspector.NodeType.Domain:
                            break;
                        case TreeNodeInspector.NodeType.Backup:
                            processor.RestoreBackupTree(inspector.BackupId);
                            restored = true;
                            break;
                        case TreeNodeInspector.NodeType.Entry:
                            if (!node.Parent.Checked)
                            {
                                restoreTreeEntryIdList.Add(inspector.EntryId);
                                restored = true;
                            }
                            break;
                        case TreeNodeInspector.NodeType.Attributes:
                            if (!node.Parent.Checked)
                            {
                                restoreSingleEntryIdList.Add(inspector.EntryId);
                                restored = true;
                            }
                            break;
                        case TreeNodeInspector.NodeType.Attribute:
                            if (!node.Parent.Checked)
                            {
                                restoreAttributeIdList.Add(inspector.AttributeId);
                                restored = true;
                            }
                            break;
                    }
                }
                // Runs after the backup's subtree has been walked, so the three lists hold only
                // that backup's ids.
                if (inspector.Type == TreeNodeInspector.NodeType.Backup)
                {
                    if (restored)
                    {
                        // The lists are sent in this order: entry attribute sets, entry trees,
                        // then single attributes. Each is sent only when non-empty, and all are
                        // emptied before DoWork.
                        if (0 < restoreSingleEntryIdList.Count)
                        {
                            processor.RestoreEntryAttributes(restoreSingleEntryIdList.ToArray());
                        }
                        if (0 < restoreTreeEntryIdList.Count)
                        {
                            processor.RestoreEntryTree(restoreTreeEntryIdList.ToArray());
                        }
                        if (0 < restoreAttributeIdList.Count)
                        {
                            processor.RestoreEntryAttribute(restoreAttributeIdList.ToArray());
                        }
                        restoreTreeEntryIdList.Clear();
                        restoreSingleEntryIdList.Clear();
                        restoreAttributeIdList.Clear();
                        // A failed DoWork returns false at once, and the remaining sibling nodes
                        // are not visited.
                        if (!processor.RestoreBackupDoWork(inspector.BackupId, true))
                        {
                            return false;
                        }
                    }
                }
            }
        }
        return ok;
    }

    /// <summary>
    /// Restore walk used by the restore button. It follows ProcessNode2 step for step, except that
    /// it writes a log line for the backup node and then calls RestoreBackupDoWork with false as
    /// the second argument.
    /// </summary>
    private bool ProcessNode1(TreeNodeCollection nodes, out bool restored, int backupId)
    {
        bool ok = true;
        restored = false;
        for (int i = 0; i < nodes.Count; i++)
        {
            TreeNode node = nodes[i];
            TreeNodeInspector inspector = new TreeNodeInspector(node);
            if ((TreeNodeInspector.NodeType.Backup != inspector.Type) || (inspector.BackupId == backupId))
            {
                if (0 < node.ChildNodes.Count)
                {
                    bool childrenRestored;
                    if (node.Checked)
                    {
                        switch (inspector.Type)
                        {
                            case TreeNodeInspector.NodeType.Domain:
                                break;
                            case TreeNodeInspector.NodeType.Attribute:
                                break;
                            case TreeNodeInspector.NodeType.Backup:
                                processor.RestoreBackupTree(inspector.BackupId);
                                restored = true;
                                break;
                            case TreeNodeInspector.NodeType.Entry:
                                if (!node.Parent.Checked)
                                {
                                    restoreTreeEntryIdList.Add(inspector.EntryId);
                                    restored = true;
                                }
                                break;
                            case TreeNodeInspector.NodeType.Attributes:
                                if (!node.Parent.Checked)
                                {
                                    restoreSingleEntryIdList.Add(inspector.EntryId);
                                    restored = true;
                                }
                                break;
                        }
                    }
                    ok &= ProcessNode1(node.ChildNodes, out childrenRestored, backupId);
                    restored = restored || childrenRestored;
                }
                else if (node.Checked)
                {
                    switch (inspector.Type)
                    {
                        case TreeNodeInspector.NodeType.Domain:
                            break;
                        case TreeNodeInspector.NodeType.Backup:
                            processor.RestoreBackupTree(inspector.BackupId);
                            restored = true;
                            break;
                        case TreeNodeInspector.NodeType.Entry:
                            if (!node.Parent.Checked)
                            {
                                restoreTreeEntryIdList.Add(inspector.EntryId);
                                restored = true;
                            }
                            break;
                        case TreeNodeInspector.NodeType.Attributes:
                            if (!node.Parent.Checked)
                            {
                                restoreSingleEntryIdList.Add(inspector.EntryId);
                                restored = true;
                            }
                            break;
                        case TreeNodeInspector.NodeType.Attribute:
                            if (!node.Parent.Checked)
                            {
                                restoreAttributeIdList.Add(inspector.AttributeId);
                                restored = true;
                            }
                            break;
                    }
                }
                // The flush runs only when this backup's subtree queued or restored something, so
                // a backup with nothing checked beneath it starts no work.
                if (inspector.Type == TreeNodeInspector.NodeType.Backup)
                {
                    if (restored)
                    {
                        if (0 < restoreSingleEntryIdList.Count)
                        {
                            processor.RestoreEntryAttributes(restoreSingleEntryIdList.ToArray());
                        }
                        if (0 < restoreTreeEntryIdList.Count)
                        {
                            processor.RestoreEntryTree(restoreTreeEntryIdList.ToArray());
                        }
                        if (0 < restoreAttributeIdList.Count)
                        {
                            processor.RestoreEntryAttribute(restoreAttributeIdList.ToArray());
                        }
                        restoreTreeEntryIdList.Clear();
                        restoreSingleEntryIdList.Clear();
                        restoreAttributeIdList.Clear();
                        Logger.LogMessage("Initiating Restore Processor DoWork for Node:"
                            + inspector.Type + "  Node Text:" + node.Text + "  Node Value:" + node.Value, MethodBase.GetCurrentMethod());
                        if (!processor.RestoreBackupDoWork(inspector.BackupId, false))
                        {
                            return false;
                        }
                    }
                }
            }
        }
        return ok;
    }

    /// <summary>
    /// Counts checked backup, entry, attribute and Attributes nodes over the whole tree, adding
    /// each node's own mark to its children's count. At a backup node the running count is set to 1
    /// if anything below it was counted. Example: a checked backup with three checked entries first
    /// counts 1, its children give 3, and count is set to 1. An unchecked backup with nothing
    /// checked below adds 0.
    /// </summary>
    private void getProcessBackupsCount(TreeNodeCollection nodes, out int count)
    {
        count = 0;
        for (int i = 0; i < nodes.Count; i++)
        {
            TreeNode node = nodes[i];
            TreeNodeInspector inspector = new TreeNodeInspector(node);
            if (node.Checked)
            {
                switch (inspector.Type)
                {
                    case TreeNodeInspector.NodeType.Domain:
                        break;
                    case TreeNodeInspector.NodeType.Backup:
                    case TreeNodeInspector.NodeType.Entry:
                    case TreeNodeInspector.NodeType.Attribute:
                    case TreeNodeInspector.NodeType.Attributes:
                        count += 1;
                        break;
                }
            }
            int childrenCount;
            getProcessBackupsCount(node.ChildNodes, out childrenCount);
            if (TreeNodeInspector.NodeType.Backup == inspector.Type)
            {
                if (childrenCount != 0) count = 1;
            }
            else
            {
                count += childrenCount;
            }
        }
    }

    /// <summary>
    /// Nothing is done when a checkbox changes. The restore, filter and compare handlers read the
    /// checked states from the tree when their buttons post back.
    /// </summary>
    protected void backupsTree_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
    }

    #region Tree events

    protected void backupsTree_SelectedNodeChanged(object sender, EventArgs e)
    {
    }

    #endregion

    /// <summary>
    /// Collects the checked backup nodes found among the direct children of each root, for the
    /// compare. Deeper levels are not inspected. A checked child of any other type throws the
    /// invalid-backup-node error. isBackupsAvailable turns true as soon as any root has a child,
    /// checked or not.
    /// </summary>
    private IList<TreeNodeInspector> ProcessGetBackups(TreeNodeCollection nodes)
    {
        IList<TreeNodeInspector> backups = new List<TreeNodeInspector>();
        for (int i = 0; i < nodes.Count; i++)
        {
            TreeNode domain = nodes[i];
            TreeNodeCollection children = domain.ChildNodes;
            for (int j = 0; j < children.Count; j++)
            {
                isBackupsAvailable = true;
                TreeNode node = children[j];
                TreeNodeInspector inspector = new TreeNodeInspector(node);
                if (node.Checked)
                {
                    switch (inspector.Type)
                    {
                        case TreeNodeInspector.NodeType.Backup:
                            backups.Add(inspector);
                            break;
                        case TreeNodeInspector.NodeType.Domain:
                        case TreeNodeInspector.NodeType.Entry:
                        case TreeNodeInspector.NodeType.Attribute:
                        case TreeNodeInspector.NodeType.Attributes:
                            throw new ADWebException("Error: Invalid backup node");
                    }
                }
            }
        }
        return backups;
    }

    #region Filter from UI

    /// <summary>
    /// Clears the processor filter, applies the form's filter to every checked backup, and only
    /// then marks the filter applied. With no checked backup it throws, after the processor filter
    /// was already cleared, and isFilterApplied keeps its previous value.
    /// </summary>
    protected void filterApply()
    {
        processor.FilterReset();
        if (!filterApplyProcess(backupsTree.Nodes))
        {
            throw new ADWebException("Please select backup for filter");
        }
        isFilterApplied = true;
    }

    protected void filterReset()
    {
        // Clears both the processor filter and the flag, so later expansions load unfiltered data.
        processor.FilterReset();
        isFilterApplied = false;
    }

    /// <summary>
    /// Needs at least one non-blank text box or a checked GPO box; otherwise it asks for a value
    /// and focuses the class box. filterApply runs before FillTree because it reads the checked
    /// backup nodes of the current tree, which the rebuild removes.
    /// </summary>
    protected void buttonApply_Click(object sender, EventArgs e)
    {
        try
        {
            if ((textboxFilterClass.Text.Trim() == ""
                && textboxFilterDn.Text.Trim() == ""
                && textboxFilterAttribute.Text.Trim() == ""
                && textboxFilterValue.Text.Trim() == "")
                && !checkboxFilterGpo.Checked)
            {
                msgLabel.Text = "Please provide any value to apply filter";
                textboxFilterClass.Focus();
            }
            else
            {
                msgLabel.Text = "";
                filterApply();
                update();
                FillTree();
                msgLabel.ForeColor = System.Drawing.Color.Green;
                msgLabel.Text = "Filter applied";
                ProgressBarModalPopupExtender.Hide();
                Logger.LogMessage("Filter applied", MethodBase.GetCurrentMethod());
            }
        }
        catch (ADWebException exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Orange;
            msgLabel.Text = exc.Message;
        }
        catch (Exception exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of appling filter. Please see the application.log for details";
        }
    }

    /// <summary>
    /// Recurses through the whole tree and calls FilterApply once per checked backup node, passing
    /// the raw text box values and the GPO box as "1" or "0". Returns true when any checked backup
    /// was found at this level or below. Example: one checked backup under the second domain makes
    /// the top-level call return true.
    /// </summary>
    protected bool filterApplyProcess(TreeNodeCollection nodes)
    {
        bool filterApplied = false;
        for (int i = 0; i < nodes.Count; i++)
        {
            TreeNode node = nodes[i];
            TreeNodeInspector inspector = new TreeNodeInspector(node);
            if (node.Checked && TreeNodeInspector.NodeType.Backup == inspector.Type)
            {
                processor.FilterApply(
                    inspector.BackupId,
                    textboxFilterClass.Text,
                    textboxFilterDn.Text,
                    checkboxFilterGpo.Checked ? "1" : "0",
                    textboxFilterAttribute.Text,
                    textboxFilterValue.Text);
                filterApplied = true;
            }
            // Using |= keeps a true found earlier in this loop or at this node.
            filterApplied |= filterApplyProcess(node.ChildNodes);
        }
        return filterApplied;
    }

    /// <summary>
    /// Toggles all filter controls together, using the class label's current visibility as the
    /// state to flip.
    /// </summary>
    protected void filterButton_Click(object sender, EventArgs e)
    {
        bool visible = false;
        if (!labelFilterClass.Visible) visible = true;
        labelFilterClass.Visible = visible;
        labelFilterDn.Visible = visible;
        labelFilterAttribute.Visible = visible;
        labelFilterValue.Visible = visible;
        textboxFilterClass.Visible = visible;
        textboxFilterDn.Visible = visible;
        textboxFilterAttribute.Visible = visible;
        textboxFilterValue.Visible = visible;
        checkboxFilterGpo.Visible = visible;
        buttonFilterApply.Visible = visible;
    }

    #endregion

    #region New Window's Popup

    /// <summary>
    /// Maps the pressed button to backupType: entry-only gives 0, without noise gives 1, with noise
    /// gives 2. Any other button, such as compareButton, keeps the last static value.
    /// </summary>
    protected void compareButton_Click(object sender, EventArgs e)
    {
        ImageButton compareUnload = (ImageButton)sender;
        if (compareUnload.ID == "compareButtonEntryOnly") backupType = 0;
        else if (compareUnload.ID == "compareButtonWithoutNoise") backupType = 1;
        else if (compareUnload.ID == "compareButtonWithNoise") backupType = 2;
        CompareBackups();
    }

    /// <summary>
    /// Opens the compare window only for exactly two checked backups that share a domain id and
    /// differ in backup id. Example: backups 4 and 6 from domain 1 pass. Backups 4 and 6 from
    /// domains 1 and 2, or a single checked backup, raise the single-domain message, or "No backups
    /// available." when no domain had any child node. Both kinds of error are shown in red.
    /// </summary>
    private void CompareBackups()
    {
        try
        {
            msgLabel.Text = "";
            msgLabel.ForeColor = System.Drawing.Color.Green;
            IList<TreeNodeInspector> backups = ProcessGetBackups(backupsTree.Nodes);
            if (backups.Count != 2 || backups[0].DomainId != backups[1].DomainId || backups[0].BackupId == backups[1].BackupId)
            {
                if (isBackupsAvailable)
                {
                    throw new ADWebException("Please select 2 backups in single domain");
                }
                else
                {
                    throw new ADWebException("No backups available.");
                }
            }
            isBackupsAvailable = false;
            Logger.LogMessage("Compare Started", MethodBase.GetCurrentMethod());
            compareOpenNewWindow(backups[0].BackupId, backups[1].BackupId);
        }
        catch (ADWebException exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = exc.Message;
        }
        catch (Exception exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of appling filter. Please see the application.log for details";
        }

    }

    /// <summary>
    /// Opens BackupsCompare.aspx in the named window AD_Compare with both backup ids, IsFiltered=0
    /// and the current backupType. IsFiltered=0 means that the compare page never filters its tree.
    /// Opening again under the same name reuses an open window.
    /// </summary>
    protected void compareOpenNewWindow(long backup1, long backup2)
    {
        // Registered without its own script tags: a partial postback reads a tagged block as
        // markup, where the '&' of the address is an error.
        String divOpen = "w = window.open('BackupsCompare.aspx?CompareLeft=" + backup1 + "&CompareRight=" + backup2 + "&IsFiltered=0&backupType=" + backupType + "', 'AD_Compare', 'width=850, height=550,left=100,top=100, menubar=no, resize=1, scrollbars=yes');";
        ScriptManager.RegisterStartupScript(this.ProgressBarModalPopupExtender, ProgressBarModalPopupExtender.GetType(), "AD_Compare", divOpen, true);
    }

    /// <summary>
    /// Opens Log.aspx in a window moved to the corner and sized to the screen. The literal already
    /// contains its script tags, so addScriptTags is false.
    /// </summary>
    protected void buttonViewLog_Click(object sender, EventArgs e)
    {
        String divOpen = "<script language='javascript'>"
            + "w = window.open('Log.aspx', 'AD_Log', 'width=1000, height=1000, menubar=yes, resizable=yes, scrollbars=yes');w.moveTo(0,0);w.resizeTo(screen.availWidth, screen.availHeight);"
            + "</script>";
        ScriptManager.RegisterStartupScript(this.ProgressBarModalPopupExtender, ProgressBarModalPopupExtender.GetType(), "AD_Log", divOpen, false);
    }

    #endregion

    /// <summary>
    /// Clears the filter, refreshes the status, rebuilds the tree, and then empties the filter
    /// inputs so they match the cleared filter.
    /// </summary>
    protected void buttonFilterReset_Click(object sender, ImageClickEventArgs e)
    {
        filterReset();
        update();
        FillTree();
        msgLabel.ForeColor = System.Drawing.Color.Green;
        msgLabel.Text = "Filter reseted";
        textboxFilterClass.Text = "";
        textboxFilterDn.Text = "";
        textboxFilterAttribute.Text = "";
        textboxFilterValue.Text = "";
        checkboxFilterGpo.Checked = false;
    }

    /// <summary>
    /// Asks the processor to stop the restore and keeps the five-second timer running. The page
    /// then keeps polling until update() sees CANCELED or another final state and turns the timer
    /// off.
    /// </summary>
    protected void stopBtn_Click(object sender, EventArgs e)
    {
        try
        {
            Logger.LogMessage("Restore stopped", MethodBase.GetCurrentMethod());
            BackupTimer.Enabled = true;
            BackupTimer.Interval = 5000;
            processor.RestoreStop();
            update();
            FillTree();
        }
        catch (ADWebException exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Orange;
            msgLabel.Text = exc.Message;
        }
        catch (Exception exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of stopping restore. Please see the application.log for details";
        }
    }


    /// <summary>
    /// Hides the filter, compare, restore, stop, cancel and log controls for compare mode and turns
    /// off both static checkbox flags, so nodes built afterwards have no checkboxes. Because the
    /// flags are static, they stay false until update() runs in list mode and sets them again.
    /// </summary>
    protected void compareSetVisible()
    {
        bool visible = false;
        labelFilterClass.Visible = visible;
        labelFilterDn.Visible = visible;
        labelFilterAttribute.Visible = visible;
        labelFilterValue.Visible = visible;
        textboxFilterClass.Visible = visible;
        textboxFilterDn.Visible = visible;
        textboxFilterAttribute.Visible = visible;
        textboxFilterValue.Visible = visible;
        checkboxFilterGpo.Visible = visible;
        buttonFilterApply.Visible = visible;

        compareButton.Visible = visible;

        restoreBtn.Visible = visible;
        restoreAllBtn.Visible = visible;
        stopBtn.Visible = visible;
        cancelBtn.Visible = visible;
        buttonViewLog.Visible = visible;

        showCheckbox = false;
        showCheckboxBackups = false;
    }

    /// <summary>
    /// Copies the processor's backup and restore locks into the static checkbox flags, the restore
    /// buttons and msgLabel, and drives BackupTimer from the restore status. Compare mode returns
    /// at once. The timer stays on at 5000 ms only for STOPPING and WORKING. It is turned off for
    /// FINISHED, CANCELED and errors, and also for a null status when no backup lock is held.
    /// </summary>
    protected void update()
    {
        if (IsCompare)
        {
            return;
        }
        isBackupLocked = processor.IsBackupLocked();
        isRestoreLocked = processor.IsRestoreLocked();
        // Entries and attributes become uncheckable whenever a restore or backup holds its lock;
        // backup nodes stay checkable.
        showCheckbox = !isRestoreLocked && !isBackupLocked;
        showCheckboxBackups = true;
        WorkerState status = processor.GetRestoreState();
        msgLabel.Text = "";
        if (isRestoreLocked)
        {
            restoreBtn.Visible = false;
            restoreAllBtn.Visible = false;
            // Stop is offered while a restore runs, except once it is already stopping.
            stopBtn.Visible = (WorkerState.WorkerStatus.STOPPING != status.Status);
            if (WorkerState.WorkerStatus.WORKING_STARTED == status.Status)
            {
                msgLabel.Text = "Processing... Please wait and refresh page.";
                // Returns before the status switch, leaving msgLabel visibility and cancelBtn as
                // they were.
                return;
            }
        }
        else
        {
            if (!isBackupLocked)
            {
                restoreBtn.Visible = true;
                restoreAllBtn.Visible = true;
                stopBtn.Visible = false;
            }
            else
            {
                restoreBtn.Visible = false;
                restoreAllBtn.Visible = false;
                stopBtn.Visible = false;
            }
        }
        msgLabel.ForeColor = System.Drawing.Color.Green;
        if (null == status)
        {
            if (!isBackupLocked)
            {
                msgLabel.Text = "Please select objects from single backup to restore";
                BackupTimer.Enabled = false;
            }
            else
            {
                msgLabel.Text = "Backup is in progress. Click on 'Backup Domain' page for details.";
            }
        }
        else
        {
            switch (status.Status)
            {
                case WorkerState.WorkerStatus.WORKING_STARTED:
                    // WORKING_STARTED without a restore lock is treated as idle: the prompt is
                    // shown and polling stops.
                    if (!isRestoreLocked)
                    {
                        msgLabel.Text = "Please select objects from single backup to restore";
                        BackupTimer.Enabled = false;
                    }
                    else
                    {
                        msgLabel.Text = "Backup is in progress. See details on Backup Domain page";
                    }
                    break;
                case WorkerState.WorkerStatus.STOPPING:
                    msgLabel.ForeColor = System.Drawing.Color.Orange;
                    msgLabel.Text = "Restoring " + status.DomainName + " domain is stopping.";
                    ProgressBarModalPopupExtender.Show();
                    lblProcess.ForeColor = System.Drawing.Color.Orange;
                    lblProcess.Text = "Restore stopping.....";
                    BackupTimer.Enabled = true;
                    BackupTimer.Interval = 5000;
                    break;
                case WorkerState.WorkerStatus.FINISHED:
                    msgLabel.Text = "Restore " + status.DomainName + " domain was successfull. Objects: " + status.ItemsCount
                      + " Time: " + status.GetWorkingTime(status.StopTime);
                    BackupTimer.Enabled = false;
                    Logger.LogMessage("Restore Completed", MethodBase.GetCurrentMethod());
                    break;
                case WorkerState.WorkerStatus.CANCELED:
                    msgLabel.ForeColor = System.Drawing.Color.Orange;
                    msgLabel.Text = "Restoring " + status.DomainName + " domain was stopped. Objects: " + status.ItemsCount + " of " + status.ItemsTotalCount;
                    BackupTimer.Enabled = false;
                    break;
                case WorkerState.WorkerStatus.WORKING:
                    msgLabel.ForeColor = System.Drawing.Color.Orange;
                    // Example: 0 of 250 objects done shows "Analyzing 250 objects...", and 40 done
                    // shows "Objects: 40 of 250".
                    msgLabel.Text = "Restoring " + status.DomainName + " domain."
                        + (0 == status.ItemsCount ? " Analyzing " + status.ItemsTotalCount + " objects..." : " Objects: " + status.ItemsCount + " of " + status.ItemsTotalCount)
                        + " Time: " + status.GetWorkingTime(DateTime.Now);
                    ProgressBarModalPopupExtender.Show();
                    lblProcess.ForeColor = System.Drawing.Color.Orange;
                    lblProcess.Text = "Restore is in progress......";
                    BackupTimer.Enabled = true;
                    BackupTimer.Interval = 5000;
                    break;
                case WorkerState.WorkerStatus.FINISHED_EXCEPTION:
                // FINISHED_EXCEPTION and any status not listed end the polling and hide the popup.
                default:
                    msgLabel.ForeColor = System.Drawing.Color.Red;
                    msgLabel.Text = "Error of restoring domain. Please see the application.log for details";
                    Logger.LogMessage("Error of restoring", MethodBase.GetCurrentMethod());
                    BackupTimer.Enabled = false;
                    ProgressBarModalPopupExtender.Hide();
                    break;
            }
        }
        msgLabel.Visible = true;
        cancelBtn.Visible = false;
    }
    /// <summary>
    /// Compare-mode counterpart of update(). It maps the compare state to msgLabel, the progress
    /// popup and BackupTimer. The timer runs only while the compare is WORKING, or WORKING_STARTED
    /// while a restore lock is cached.
    /// </summary>
    protected void updateCompare()
    {
        if (IsCompare)
        {
            isCompareLocked = processor.IsCompareLocked();
            WorkerState status = processor.GetCompareState();
            msgLabel.Text = "";
            msgLabel.ForeColor = System.Drawing.Color.Green;
            if (null == status)
            {
                if (isCompareLocked)
                {
                    msgLabel.Text = "Compare is in progress. See details on Compare page";
                }
            }
            else
            {
                switch (status.Status)
                {
                    case WorkerState.WorkerStatus.WORKING_STARTED:
                        if (isRestoreLocked)
                        {
                            msgLabel.Text = "Compare is in progress. See details on Compare page";
                            ProgressBarModalPopupExtender.Show();
                            lblProcess.ForeColor = System.Drawing.Color.Orange;
                            lblProcess.Text = "Compare in progress..";
                            BackupTimer.Enabled = true;
                            BackupTimer.Interval = 5000;
                        }
                        break;
                    case WorkerState.WorkerStatus.STOPPING:
                        BackupTimer.Enabled = false;
                        break;
                    case WorkerState.WorkerStatus.FINISHED:
                    case WorkerState.WorkerStatus.FINISHED_EXCEPTION:
                        BackupTimer.Enabled = false;
                        break;
                    case WorkerState.WorkerStatus.WORKING:
                        msgLabel.ForeColor = System.Drawing.Color.Orange;
                        msgLabel.Text = "Compare is in Progress. Check the results on 'Compare Results' screen";
                        ProgressBarModalPopupExtender.Show();
                        lblProcess.ForeColor = System.Drawing.Color.Orange;
                        lblProcess.Text = "Compare in progress..";
                        BackupTimer.Enabled = true;
                        BackupTimer.Interval = 5000;
                        break;
                    default:
                        msgLabel.ForeColor = System.Drawing.Color.Red;
                        msgLabel.Text = "Error of comparing backups. Please see the application.log for details";
                        BackupTimer.Enabled = false;
                        break;
                }
            }
            msgLabel.Visible = true;
        }
    }
    /// <summary>
    /// Left backup id read through Request.Params, which looks in the query string, form, cookies
    /// and server variables. A missing or non-numeric value gives -1, which IsCompare treats as
    /// absent.
    /// </summary>
    protected long CompareLeft
    {
        get
        {
            object value = Request.Params["CompareLeft"];
            long result;
            if ((null != value) && long.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return -1;
        }
    }

    protected long CompareRight
    {
        // Parses the right backup id the same way as CompareLeft, giving -1 when it is missing or
        // not a number.
        get
        {
            object value = Request.Params["CompareRight"];
            long result;
            if ((null != value) && long.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return -1;
        }
    }

    protected long BackupType
    {
        // Compare detail level written into the URL by compareOpenNewWindow; -1 when it is missing
        // or not a number.
        get
        {
            object value = Request.Params["backupType"];
            long result;
            if ((null != value) && long.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return -1;
        }
    }

    protected bool IsFiltered
    {
        // Example: IsFiltered=1 gives true, IsFiltered=0 or 2 gives false, and a missing or
        // non-numeric value gives true. Filtering still needs isFilterApplied as well.
        get
        {
            object value = Request.Params["IsFiltered"];
            int result;
            if ((null != value) && int.TryParse(value.ToString(), out result))
            {
                if (1 != result) return false;
                return true;
            }
            return true;
        }
    }

    protected bool IsCompare
    {
        // Compare mode needs both ids to parse to zero or more; if either id is missing, the page
        // is in list mode.
        get
        {
            if ((CompareLeft < 0) || (CompareRight < 0))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Applies the same selection checks as restoreBtn_Click, then walks the tree with
    /// ProcessNode2. The id lists are not cleared here, but as per-request instance fields they
    /// start empty.
    /// </summary>
    protected void restoreAllBtn_Click(object sender, ImageClickEventArgs e)
    {
        int nDomainNodes = 0;
        string backupId = string.Empty;
        string BackupForRestore = string.Empty;
        try
        {
            if (isRestoreLocked) throw new ADWebException("Restore is in progress. Please refresh page for update");

            msgLabel.Text = "Restore processing... Please Wait...";
            msgLabel.ForeColor = System.Drawing.Color.Green;
            for (int i = 0; i < backupsTree.CheckedNodes.Count; i++)
            {
                TreeNodeCollection collection = backupsTree.CheckedNodes;
                TreeNode node = collection[i];
                TreeNodeInspector inspector = new TreeNodeInspector(node);
                string nodeType = inspector.Type.ToString();
                if (nodeType == "Backup")
                {
                    backupId = inspector.BackupId.ToString();
                    nDomainNodes = nDomainNodes + 1;
                }
                // A whole backup counts as its backup too, so it cannot be mixed with another
                // backup's entries.
                if (nodeType == "Backup" || nodeType == "Entry")
                {
                    backupId = inspector.BackupId.ToString();
                    if (BackupForRestore == "")
                    {
                        BackupForRestore = backupId;
                    }
                    else
                    {
                        if (backupId != BackupForRestore)
                        {
                            throw new ADWebException("Please select objects from single backup for restore");
                        }
                    }
                }
                if (nodeType == "Attribute" || nodeType == "Attributes")
                {
                    backupId = inspector.BackupId.ToString();
                    if (BackupForRestore == "")
                    {
                        BackupForRestore = backupId;
                    }
                    else
                    {
                        if (backupId != BackupForRestore)
                        {
                            throw new ADWebException("Please select objects from single backup for restore");
                        }
                    }
                }
            }
            if (nDomainNodes > 1)
            {
                throw new ADWebException("Please select objects from single backup for restore");
            }
            if ((nDomainNodes == 0) && (BackupForRestore == ""))
            {
                throw new ADWebException("Please select objects from single backup for restore");
            }
            Logger.LogMessage("Restore started", MethodBase.GetCurrentMethod());
            ProgressBarModalPopupExtender.Show();
            lblProcess.ForeColor = System.Drawing.Color.Orange;
            lblProcess.Text = "Restore is in progress......";
            BackupTimer.Enabled = true;
            BackupTimer.Interval = 5000;
            processor.RestoreBackupPrepare(0);
            bool restored;
            // As in the restore button, backupId is the single validated backup id, and other
            // backups' subtrees are skipped.
            ProcessNode2(backupsTree.Nodes, out restored, int.Parse(backupId));
        }
        catch (ADWebException exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Orange;
            msgLabel.Text = exc.Message;
        }
        catch (Exception exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of restoring objects from backup. Please see the application.log for details";
        }
    }
    /// <summary>
    /// Runs on every timer tick and repeats the status part of Page_Load. In compare mode it keeps
    /// the controls hidden while the compare lock is held; otherwise it reports completion and
    /// stops the timer. It then resets the filter manager, refreshes both status sets and rebuilds
    /// the tree roots, so expanded nodes and their checks are replaced on each tick.
    /// </summary>
    protected void TimerPost()
    {
        try
        {
            msgLabel.Text = "";
            processor.IsCompareLocked();
            backupsTree.Attributes.Add("onclick", "OnCheckBoxCheckChanged(event)");
            if (IsCompare)
            {
                DateTime now = DateTime.Now;
                if (processor.IsCompareLocked())
                {
                    filterReset();
                    compareSetVisible();
                    msgLabel.Text = "Compare is in Progress. Check the results on 'Compare Results' screen.";
                    msgLabel.Visible = true;
                    msgLabel.ForeColor = System.Drawing.Color.Orange;

                }
                else
                {
                    DateTime end = DateTime.Now;
                    TimeSpan interval = end.Subtract(now);
                    msgLabel.Text = "Compare complete. Total Time required: (mm:ss)" + interval.Minutes.ToString() + ":" + interval.Seconds.ToString();
                    msgLabel.ForeColor = System.Drawing.Color.Green;
                    msgLabel.Visible = true;
                    BackupTimer.Enabled = false;
                }
            }
            else
            {
                // The null test must come first, because Status is read from a second call. A
                // compare state in list mode that is not FINISHED clears the filter and stops
                // polling.
                if ((null != processor.GetCompareState()) && (processor.GetCompareState().Status != WorkerState.WorkerStatus.FINISHED))
                {
                    filterReset();
                    DateTime now = DateTime.Now;
                    msgLabel.Text = "Compare complete.";
                    msgLabel.ForeColor = System.Drawing.Color.Green;
                    msgLabel.Visible = true;
                    BackupTimer.Enabled = false;
                }
            }
            processor.FilterManagerReset();
            update();
            updateCompare();
            FillTree();
        }
        catch (Exception exc)
        {
            Logger.LogException(exc);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of retrieving backups. Please see the application.log for details";
            // An error also stops the polling, so a failing refresh is not repeated every five
            // seconds.
            BackupTimer.Enabled = false;
        }
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        // Each tick refreshes the page through TimerPost. The handlers that enable the timer set
        // its interval to 5000 ms.
        TimerPost();
    }
    protected void imgbtnOk_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Writes a window.close() script into the response so the browser closes this popup
            // window; any error is only logged.
            Response.Write("<script>window.close()</script>");
        }
        catch (Exception exc)
        {
            Logger.LogException(exc);
        }
    }
}
