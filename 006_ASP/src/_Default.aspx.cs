/*
 * Shows the deleted objects of each domain account as a tree that fills in as it is expanded, and
 * undeletes the ones the user ticks, optionally writing attributes back from a chosen backup.
 * Domain nodes are built on the first load. Expanding a domain or deleted entry reloads that
 * domain's deleted entries into session and adds child nodes, while expanding a backup adds its
 * stored entry and attributes. Each deleted-entry node records a path of indexes into the session
 * entry list, and GetEntryFromTreeNode walks that path back to an Entry. On restore,
 * processCheckNodes first carries ticks up to the deleted entries and decides for each whether to
 * use the latest backup; ProcessNode1 then undeletes entries and queues backup writes between
 * RestoreBackupPrepare and RestoreBackupDoWork.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using ADInteractionFacade;
using ADInteractionFacade.Model;
using Attribute = ADInteractionFacade.Model.Attribute;

/// <summary>
/// Needs session state because the entry list and the domain root are kept in Session between the
/// populate and restore postbacks.
/// </summary>
public class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
	
			protected System.Web.UI.ScriptManager ScriptManager1;
	
			protected System.Web.UI.HtmlControls.HtmlAnchor A1;
	
			protected System.Web.UI.HtmlControls.HtmlAnchor A2;
	
			protected System.Web.UI.HtmlControls.HtmlAnchor A3;
	
			protected System.Web.UI.WebControls.ImageButton restoreBtn;
	
			protected System.Web.UI.WebControls.ImageButton cancelBtn;
	
			protected System.Web.UI.WebControls.Label msgLabel;
	
			/// <summary>
			/// Holds domains, deleted entries, backups and attributes; each node's Value holds the
			/// encoded data that TreeNodeInspector reads back.
			/// </summary>
			protected System.Web.UI.WebControls.TreeView tombstoneTree;
	
			protected AjaxControlToolkit.ModalPopupExtender ProgressBarModalPopupExtender;
	
			protected System.Web.UI.WebControls.Image imageProcess;
	
			protected System.Web.UI.WebControls.Label lblProcess;
	
			protected System.Web.UI.WebControls.Panel pnlProcess;
	
			protected System.Web.UI.WebControls.HiddenField hiddenField;
	
	/// <summary>
	/// Static, so one processor instance serves every request of the application.
	/// </summary>
	private static ADWebDomainProcessor Processor = new ADWebDomainProcessor();
    //FOR RESTORE OUTSIDE EVENTS ONLY
    // Kept per session, so another user's populate does not replace this user's entry list and root.
    private IList<Entry> _entries
    {
        // Null until this session populates a domain or deleted entry, since the as cast yields
        // null for a missing key.
        get { return Session["_Default._entries"] as IList<Entry>; }
        set { Session["_Default._entries"] = value; }
    }
    private TreeNode _root
    {
        get { return Session["_Default._root"] as TreeNode; }
        set { Session["_Default._root"] = value; }
    }
    // Set when a backup's entry or attribute is queued, to be written after the undelete.
    private Boolean restoreQueued = false;

    /// <summary>
    /// Adds a read-only "System Attributes" branch that lists every attribute with no checkbox and
    /// no select action, so nothing in it can be picked for restore. Always returns true.
    /// </summary>
    private Boolean CreateNodeSystemAttributes(System.Web.UI.WebControls.TreeNode parent, IList<Attribute> attributes)
    {
        System.Web.UI.WebControls.TreeNode rootNode = new TreeNode("System Attributes");
        rootNode.ImageUrl = "~/Images/attributes-sys.gif";
        rootNode.ShowCheckBox = false;
        rootNode.Checked = false;
        rootNode.SelectAction = TreeNodeSelectAction.None;
        System.Web.UI.WebControls.TreeNode attributeNode;
        parent.ChildNodes.Add(rootNode);
        foreach (Attribute attribute in attributes)
        {
            attributeNode = new TreeNode(attribute.ToDisplayString());
            attributeNode.ImageUrl = "~/Images/attribute-sys.gif";
            rootNode.ChildNodes.Add(attributeNode);
            attributeNode.ShowCheckBox = false;
            attributeNode.Checked = false;
            attributeNode.SelectAction = TreeNodeSelectAction.None;
        }
        return true;
    }

    /// <summary>
    /// Adds attribute nodes that inherit the parent's check state.
    /// </summary>
    private Boolean CreateNodesEntryAttributeList(System.Web.UI.WebControls.TreeNode parent, IList<Attribute> attributes)
    {
        System.Web.UI.WebControls.TreeNode attrNode;
        TreeNodeValueAttribute valueAttribute;

        foreach (Attribute attribute in attributes)
        {
            // The encoded value from TreeNodeValueAttribute becomes the node's Value, from which
            // ProcessNode1 gets the AttributeId through TreeNodeInspector.
            valueAttribute = new TreeNodeValueAttribute(parent, attribute);
            attrNode = new TreeNode(attribute.ToDisplayString(), valueAttribute.Value);
            attrNode.ShowCheckBox = attribute.IsCanRestore;
            attrNode.Checked = parent.Checked;
            attrNode.ImageUrl = "~/Images/attribute.gif";
            parent.ChildNodes.Add(attrNode);
        }
        return true;

    }


    /// <summary>
    /// Called when a backup node is expanded. Loads the entry stored in that backup for the deleted
    /// object's guid, adds it as a checkable child, and fills its attributes at once, so this node
    /// never populates on demand.
    /// </summary>
    private System.Web.UI.WebControls.TreeNode CreateNodeBackupEntry(System.Web.UI.WebControls.TreeNode parent, Int64 backupId, String guid)
    {

        Entry entry = Processor.EntrySearchByBackupGuid(backupId, guid);
        TreeNodeValueEntry valueEntry = new TreeNodeValueEntry(parent, entry);
        System.Web.UI.WebControls.TreeNode newNode = new TreeNode(entry.ToDisplayString(), valueEntry.Value);
        newNode.SelectAction = TreeNodeSelectAction.None;
        newNode.ImageUrl = "~/Images/container.gif";
        newNode.ShowCheckBox = true;
        newNode.Checked = parent.Checked;
        newNode.PopulateOnDemand = false;
        newNode.SelectAction = TreeNodeSelectAction.None;

        parent.ChildNodes.Add(newNode);
        CreateNodesEntryAttributeList(newNode, entry.Attributes);

        return newNode;
    }

    /// <summary>
    /// Adds one backup under a deleted-entry node. It has no checkbox and populates on demand, so
    /// expanding it reaches the Backup case of TreeNodePopulate.
    /// </summary>
    private System.Web.UI.WebControls.TreeNode CreateNodeTombstoneBackup(System.Web.UI.WebControls.TreeNode parent, BackupData backup)
    {

        System.Web.UI.WebControls.TreeNode newNode = new TreeNode(backup.ToDisplayString(), new TreeNodeValueBackup(parent, backup).Value);
        newNode.ImageUrl = "~/Images/icon_backup.gif";
        newNode.ShowCheckBox = false;
        newNode.Checked = parent.Checked;
        newNode.PopulateOnDemand = true;
        newNode.SelectAction = TreeNodeSelectAction.None;

        parent.ChildNodes.Add(newNode);

        return newNode;
    }

    /// <summary>
    /// Adds a node for each backup of entry and returns true when at least one was added, or false
    /// when the list is empty.
    /// </summary>
    private Boolean CreateNodeTombstoneBackups(System.Web.UI.WebControls.TreeNode parent, Entry entry)
    {

        Boolean created = false;
        TreeNodeInspector parentInspector = new TreeNodeInspector(parent);
        IList<BackupData> backups = Processor.BackupsGetByTombstone(parentInspector.DomainId, entry);
        foreach (BackupData backup in backups)
        {
            CreateNodeTombstoneBackup(parent, backup);
            created = true;
        }
        return created;

    }

    /// <summary>
    /// Fetches the entry's backups only to count them. CreateNodeTombstoneEntry uses the count to
    /// choose the icon, and CreateNodeTombstoneEntries uses it to decide whether to add backup
    /// nodes.
    /// </summary>
    private Boolean NodeHasTombstoneBackups(System.Web.UI.WebControls.TreeNode parent, Entry entry)
    {
        TreeNodeInspector parentInspector = new TreeNodeInspector(parent);
        IList<BackupData> backups = Processor.BackupsGetByTombstone(parentInspector.DomainId, entry);
        return ((backups.Count > 0) ? true : false);
    }

    /// <summary>
    /// Adds a deleted entry as a checkable node that populates on demand, marks GPO entries in its
    /// text, and appends its path tag to the encoded Value.
    /// </summary>
    private System.Web.UI.WebControls.TreeNode CreateNodeTombstoneEntry(System.Web.UI.WebControls.TreeNode parent, Entry entry)
    {
        String newNodePath;
        
        System.Web.UI.WebControls.TreeNode newNode = new TreeNode(entry.ToDisplayString(), new TreeNodeValueTombstoneEntry(parent, entry).Value);
        newNode.ImageUrl = "~/Images/icon_recycle.gif";

        if(entry.IsGPO)
           newNode.Text += "[" + "GPO" + "]";

        newNode.ShowCheckBox = true;
        newNode.Checked = parent.Checked;
        newNode.PopulateOnDemand = true;
        newNode.SelectAction = TreeNodeSelectAction.Expand;

        parent.ChildNodes.Add(newNode);

        // Top-level entries under a domain start their path at "0"; deeper entries extend the
        // parent's stored path with their own index. Example: the third child of an entry at "0\1"
        // gets "0\1\2". The path indexes into the cached entry list, so the order of children must
        // match the order of entries; the parent's backup nodes, added before its child entries,
        // are not counted.
        if (parent.Value.Contains("<Y=") && newNode.Depth == 1)
           newNodePath = "0" + @"\" + (parent.ChildNodes.IndexOf(newNode)).ToString();
        else
        {
           Int32 index = parent.ChildNodes.IndexOf(newNode);
           // Example: a parent with two backup nodes followed by entries puts its first entry at
           // child index 2; subtracting the two backups gives index 0 in that entry's Children.
           foreach (System.Web.UI.WebControls.TreeNode sibling in parent.ChildNodes)
              if (new TreeNodeInspector(sibling).Type == TreeNodeInspector.NodeType.Backup) index--;
           newNodePath = GetParentTrail(parent.Value) + @"\" + index;
        }

        newNode.Value = newNode.Value + "<Path:" + newNodePath + ">";
       
        // Entries with no backups get the disabled icon but keep their checkbox.
        if (!NodeHasTombstoneBackups(newNode, entry))
            newNode.ImageUrl = "~/Images/icon_recycle_disabled.gif";

        newNode.CollapseAll();

        return newNode;
    }

    private void CreateNodeTombstoneEntries(System.Web.UI.WebControls.TreeNode parent, IList<Entry> entries)
    {

        Int32 i;
        // Children of the domain node are compared by text with the domain root this session
        // populated last; a domain whose display text equals another's would be treated as the root.
        if (_root != null && parent.Text == _root.Text)
        {
            i = 0;
            foreach (Entry entry in entries)
            {
                CreateNodeTombstoneEntry(parent, entry);
                i++;
            }
        }
        else
        {
            // For a deleted entry, the node's path finds its Entry in the list just fetched.
            // Children are then added as backups first, then child entries, then System
            // Attributes; the backup subtraction in CreateNodeTombstoneEntry depends on this
            // order, and the trailing branch does not shift any entry index.
            Entry currentEntry = GetEntryFromTreeNode(parent, entries);

            if (NodeHasTombstoneBackups(parent, currentEntry))
                CreateNodeTombstoneBackups(parent, currentEntry);

            foreach (Entry entry in currentEntry.Children)
            {
                CreateNodeTombstoneEntry(parent, entry);
            }
            CreateNodeSystemAttributes(parent, currentEntry.Attributes);
        }
    }

    /// <summary>
    /// Returns the text between the last "&lt;Path:" tag and the next "&gt;". For example, a Value
    /// ending in "&lt;Path:0\1&gt;" gives "0\1"; the 6 skips the six characters of the tag.
    /// </summary>
    private String GetParentTrail(String value)
    {
        Int32 numberStart = value.LastIndexOf("<Path:") + 6;
        Int32 numberLength = (value.IndexOf(">", numberStart)) - numberStart;
        return value.Substring(numberStart, numberLength);
    }

    /// <summary>
    /// Walks a node's path through the entry tree. The leading "0" is skipped, and each later index
    /// selects a child of the entry chosen so far. Example: path "0\1\2" gives
    /// entries[1].Children[2]. A path of just "0" never enters the loop and returns null.
    /// </summary>
    private Entry GetEntryFromTreeNode(System.Web.UI.WebControls.TreeNode node, IList<Entry> entries)
    {
        Entry temp = null;
        System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
        System.Web.UI.WebControls.TreeNode tempNode;

        tempNode = node;

        Int32 numberStart = tempNode.Value.LastIndexOf("<Path:") + 6;
        Int32 numberLength = (tempNode.Value.IndexOf(">", numberStart)) - numberStart;
        string path = tempNode.Value.Substring(numberStart, numberLength);
        char[] delimiterChars = { '\\' };
        string[] words = path.Split(delimiterChars);
        
        IList<Entry> list = entries;

        for (int i = 1; i < words.Length; i++)
        {
           temp = list[Int32.Parse(words[i])];
           list = temp.Children;
        }

        return temp;
    }

    /// <summary>
    /// Adds one top-level node per domain account, without a checkbox, to be filled on its first
    /// expansion.
    /// </summary>
    private void CreateNodeDomains(System.Web.UI.WebControls.TreeView tree)
    {
        ADWebDomainAccounts accouns = Processor.DomainAccountsGet();
        foreach (ADWebDomainAccount account in accouns)
        {
            System.Web.UI.WebControls.TreeNode newNode = new TreeNode(account.ToDisplayString(), new TreeNodeValueDomain(account).Value);
            newNode.SelectAction = TreeNodeSelectAction.Expand;
            newNode.ShowCheckBox = false;
            newNode.Checked = false;
            newNode.ImageUrl = "~/adimages/domain.gif";
            newNode.PopulateOnDemand = true;
            tree.Nodes.Add(newNode);
        }
    }

    /// <summary>
    /// Rebuilds the tree with domains only. Every populated level and every tick is dropped, so
    /// after a restore the user must open the nodes again.
    /// </summary>
    private void FillTree()
    {
        tombstoneTree.Nodes.Clear();
        CreateNodeDomains(tombstoneTree);
        tombstoneTree.CollapseAll();
    }

    /// <summary>
    /// Handles the first expansion of a PopulateOnDemand node and builds its children according to
    /// the node's type.
    /// </summary>
    protected void tombstoneTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        // Declared outside the try so the catch can name the domain. It stays empty if the failure
        // happens before the account is read.
        String domain = String.Empty;
        try
        {
            System.Web.UI.WebControls.TreeNode node = e.Node;
            node.SelectAction = TreeNodeSelectAction.None;
            TreeNodeInspector nodeInspector = new TreeNodeInspector(node);

            switch (nodeInspector.Type)
            {
                case TreeNodeInspector.NodeType.Domain:
                case TreeNodeInspector.NodeType.EntryTombstone:
                    ADWebDomainAccount account = Processor.DomainAccountGetByDomainId(nodeInspector.DomainId);
                    domain = account.DomainName;
                    // The entry list and root are kept per session and replaced on every populate.
                    // Later path lookups in restore use whichever domain this session populated last.
                    _entries = Processor.TombstoneEntriesGet(account);
                    if (nodeInspector.Type == TreeNodeInspector.NodeType.Domain)
                        _root = node;
                    // For a deleted-entry node, this freshly loaded list is what
                    // GetEntryFromTreeNode indexes with the node's path.
                    CreateNodeTombstoneEntries(node, _entries);
                    break;
                case TreeNodeInspector.NodeType.Backup:
                    // Backup node: adds the single backup entry identified by the backup id and
                    // the deleted object's guid.
                    CreateNodeBackupEntry(node, nodeInspector.BackupId, nodeInspector.EntryTombstoneGuid);
                    break;
            }


        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            // A connection failure is recognised only by this message text. Every other error gets
            // the generic message.
            if (ex.Message.ToString().Contains("The server is not operational"))
            {
                msgLabel.Text = " " + domain + " is not operational";
            }
            else msgLabel.Text = "Error of retrieving data. Please see the application.log for details";
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request builds the tree; postbacks do not rebuild it here.
        if (!Page.IsPostBack)
        {
            try
            {
                FillTree();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                msgLabel.ForeColor = Color.Red;
                msgLabel.Text = "Error of retrieving deleted objects. Please see the application.log for details";
		    }
        }
    }
    /// <summary>
    /// Undeletes every descendant of entry, each parent before its children, working from the
    /// cached entry tree rather than from tree nodes. Used when a ticked entry was never expanded
    /// and so may have no child nodes.
    /// </summary>
    private void RestoreChildNodes(Int64 domainId, Entry entry, Boolean entryTombstoneRestoreLastestBackup)
    {
        foreach (Entry item in entry.Children)
        {
            Processor.RestoreEntryTombstone(domainId, item.DeletedDN, entryTombstoneRestoreLastestBackup);
            RestoreChildNodes(domainId, item, entryTombstoneRestoreLastestBackup);
        }
    }
    /// <summary>
    /// Second restore pass. It walks the tree depth first with parents before children, so a
    /// deleted entry is undeleted before anything below it. restored reports whether any node in
    /// the collection or beneath it undeleted something or queued a write.
    /// </summary>
    private void ProcessNode1(System.Web.UI.WebControls.TreeNodeCollection nodes, out Boolean restored)
    {
        restored = false;
        for (Int32 i = 0; i < nodes.Count; i++)
        {
            System.Web.UI.WebControls.TreeNode node = nodes[i];
            TreeNodeInspector nodeInspector = new TreeNodeInspector(node);

            if (node.Checked)
            {
                switch (nodeInspector.Type)
                {
                    case TreeNodeInspector.NodeType.Domain: break;

                    case TreeNodeInspector.NodeType.EntryTombstone:
                        Processor.RestoreEntryTombstone(nodeInspector.DomainId, nodeInspector.EntryTombstoneDn, nodeInspector.EntryTombstoneRestoreLastestBackup);                       
                        // A collapsed entry's subtree is restored from the cached entry list. For
                        // an expanded entry, its ticked children are reached by the recursion
                        // below.
                        if (!node.Expanded.Value)
                        {
                            // Get Parent's node matching Entry
                            Entry currentEntry = GetEntryFromTreeNode(node, _entries);
                            RestoreChildNodes(nodeInspector.DomainId, currentEntry, nodeInspector.EntryTombstoneRestoreLastestBackup);
                        }
                        restored = true;
                        break;

                    case TreeNodeInspector.NodeType.Entry:
                    case TreeNodeInspector.NodeType.Backup:
                        // Queues the chosen backup's attributes for this entry. They are written
                        // by RestoreBackupDoWork only after every undelete has run.
                        Processor.RestoreEntryAttributes(nodeInspector.EntryId);
                        restored = restoreQueued = true;
                        break;
                    case TreeNodeInspector.NodeType.Attribute:
                        Processor.RestoreEntryAttribute(nodeInspector.AttributeId);
                        restored = restoreQueued = true;
                        break;
                }
            }

            Boolean childRestored;
            // Unticked nodes are still searched, because a ticked item may sit under an unticked
            // parent.
            ProcessNode1(node.ChildNodes, out childRestored);
            restored |= childRestored;
        }
    }

    /// <summary>
    /// First restore pass, processing children before their parent. childChecked tells whether an
    /// ancestor is ticked. The result is true when the collection holds a ticked node or lies under
    /// one, so each node's thisRestored is true when it, an ancestor or any descendant is ticked.
    /// </summary>
    private Boolean processCheckNodes(System.Web.UI.WebControls.TreeNodeCollection nodes, Boolean childChecked, out Boolean restoreLastestBackup)
    {
        Boolean restored = false;
        // Starts true and is only cleared when some backup, backup entry or attribute under this
        // collection is checked, which means a chosen backup's entry or attribute is restored
        // rather than the latest backup. A collection with no nodes leaves it true.
        restoreLastestBackup = true;
        
        for (Int32 i = 0; i < nodes.Count; i++)
        {
            System.Web.UI.WebControls.TreeNode node = nodes[i];
            TreeNodeInspector nodeInspector = new TreeNodeInspector(node);

            Boolean thisRestored = false;

            Boolean childRestoreLastestBackup;
            thisRestored |= processCheckNodes(node.ChildNodes, childChecked || node.Checked, out childRestoreLastestBackup);
            restored |= thisRestored;

            switch (nodeInspector.Type)
            {
                case TreeNodeInspector.NodeType.Domain: break;
                case TreeNodeInspector.NodeType.EntryTombstone:
                    // Example: ticking one attribute inside a backup also ticks the deleted entry
                    // above it and every deleted entry above that, so ProcessNode1 undeletes them
                    // before the attribute is written.
                    node.Checked |= thisRestored;
                        // Stores the backup choice in the node's Value, where ProcessNode1 reads
                        // it as EntryTombstoneRestoreLastestBackup. Only this entry's own backups
                        // affect it, because child deleted entries leave the flag unchanged.
                        nodeInspector.TombstoneEntry.SetRestoreLastestBackup(childRestoreLastestBackup);
                        node.Value = nodeInspector.TombstoneEntry.Value;
                        break;
                case TreeNodeInspector.NodeType.Entry:
                case TreeNodeInspector.NodeType.Backup:
                    // Passes the choice of the entry's attributes below it upward.
                    restoreLastestBackup &= childRestoreLastestBackup;
                    if (node.Checked)
                    {
                        restoreLastestBackup = false;
                    }
                    break;
                case TreeNodeInspector.NodeType.Attribute:
                    if (node.Checked) restoreLastestBackup = false;
                    break;
            }

        }

        // childChecked is included so that everything under a ticked node counts as chosen, even
        // with no tick of its own.
        return (restored || childChecked);
    }
	
    protected void tombstoneTree_SelectedNodeChanged(object sender, EventArgs e)
    {
    }

    protected void tombstoneTree_TreeNodeExpanded(object sender, TreeNodeEventArgs e)
    {
    }

    protected void restoreBtn_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            msgLabel.Text = "Undelete processing... Please Wait...";
            Boolean restoreLastestBackup;
            // Must run before ProcessNode1. It ticks the deleted entries that own ticked backup
            // items and writes the backup choice into their Values.
            processCheckNodes(tombstoneTree.Nodes, false, out restoreLastestBackup);
            // Prepares the backup restore before any entry or attribute is queued by ProcessNode1.
            Processor.RestoreBackupPrepare(0);
            Boolean restored = false;
            ProcessNode1(tombstoneTree.Nodes, out restored);
            // The chosen backup's entry or attributes are written to the undeleted objects.
            if (restoreQueued) Processor.RestoreBackupDoWork(0);
            // The tree is rebuilt before the empty-selection check, so the display resets even
            // when nothing was chosen.
            FillTree();
            // An ADWebException is shown in orange with its own message; any other failure is
            // shown in red with a generic one.
            if (!restored) throw new ADInteractionFacade.ModelNew.ADWebException("Please select objects for restore");
            msgLabel.ForeColor = Color.Green;
            msgLabel.Text = "The objects were undeleted successfully";        }
        catch (ADInteractionFacade.ModelNew.ADWebException ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Orange;
            msgLabel.Text = ex.Message;
        }
        catch(Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
		msgLabel.Text = "Error of undeleting objects from backup. Please see the application.log for details";
        }
    }

    protected void cancelBtn_Click(object sender, ImageClickEventArgs e)
    {
        msgLabel.Text = "";
        // Clears the ticks at every level of the tree, from the last checked node back, and
        // collapses the tree.
        for (Int32 i = tombstoneTree.CheckedNodes.Count - 1; i >= 0; i--)
        {
            tombstoneTree.CheckedNodes[i].Checked = false;
            // With nothing ticked the loop never runs, so the tree is not collapsed.
            tombstoneTree.CollapseAll();
        }
    }

	/// <summary>
	/// Typed access to the current request's profile; the property below gives the same access to
	/// the application instance.
	/// </summary>
	protected DefaultProfile Profile
	{
		get { return ((DefaultProfile)(this.Context.Profile)); }
	}
	
	protected ASP.global_asax ApplicationInstance
	{
		get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
	}
	
}
