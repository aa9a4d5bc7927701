/*
 * Encodes tree node identity in TreeNode.Value as a chain of "<name=value>" segments, where each
 * child appends its own segment to its parent's value, and decodes that chain again.
 * TreeNodeValueId does the building and the regex lookup, and each subclass fixes a one-letter
 * name for one kind of node. The tombstone kind stores three quoted, HTML-encoded fields.
 * TreeNodeInspector decodes every kind from one value and picks the node type from the deepest id
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

using ADInteractionFacade;
using ADInteractionFacade.Model;


public class TreeNodeValueId
{
  private string value;
  private string idname;
  private int len;
  /// <summary>
  /// Start and length of the last segment matched by ToString; -1 means no match. RemoveSelected
  /// relies on these, so ToString must run first.
  /// </summary>
  private int pos = -1;

  public TreeNodeValueId() { }

  public TreeNodeValueId(string idname, string value)
  {
    this.idname = idname;
    this.value = value;
  }

  public TreeNodeValueId(string idname, TreeNode parent, long v)
  {
    this.idname = idname;
    setParentValue(parent, v.ToString());
  }

  public TreeNodeValueId(string idname, TreeNode parent, string v)
  {
    this.idname = idname;
    setParentValue(parent, v);
  }

  protected void setParentValue(TreeNode parent, string v)
  {
    setParentValue(parent != null ? parent.Value : null, v);
  }

  /// <summary>
  /// A domain 5 with a child backup 12 gives "&lt;Y=5&gt;" and then "&lt;Y=5&gt;&lt;X=12&gt;"; a
  /// null parent starts a new chain.
  /// </summary>
  protected void setParentValue(string parent, string v)
  {
    v = idname + "=" + v;
    v = "<" + v + ">";
    if (parent != null)
    {
      v = parent + v;
    }
    this.value = v;
  }

  public string Value
  {
    get
    {
      return value;
    }
  }

  public int ToInt()
  {
    int i;
    string cToString = ToString();
    // An absent segment gives "" and becomes 0, and a quoted or oversized value fails TryParse and
    // also gives 0, so 0 means there is no numeric id.
    Int32.TryParse(cToString == "" ? "0" : cToString, out i);
    return i;
  }

  public long ToLong()
  {
    long i;
    string cToString = ToString();
    Int64.TryParse(cToString == "" ? "0" : cToString, out i);
    return i;
  }
  
  /// <summary>
  /// Declared without override, so a call through an object reference runs the default ToString,
  /// not this lookup.
  /// </summary>
  public string ToString()
  {
    // The content is either digits or quoted strings without '>'. HTML-encoding the quoted parts
    // keeps '<' and '>' from breaking the match.
    string pattern = @"<" + idname + "=(\\d*|('[^>]*')*)>";
    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern);
    
    string s = "";
    System.Text.RegularExpressions.Match m;
    
    int nextStart = 0;
    int idnameLen = idname.Length+1;
    pos = -1;
    len = 0;
    // The loop keeps the last match, so a later segment with the same name wins over an earlier
    // one.
    while ((m = r.Match(this.value, nextStart)).Length > 0)
    {
      pos = m.Index;
      len = m.Length;
      // For "<Y=5><X=12>" and name X, the match is at 5 with length 6. idnameLen is 2, so the
      // substring starts at 8 with length 2, giving "12".
      s = this.value.Substring(m.Index + idnameLen + 1, m.Length - idnameLen - 2);
      nextStart = m.Index + m.Length;
    }
    return s;
  }

  protected List<string> fromStringValue(string svalue)
  {
    List<string> result = new List<string>();
    string pattern = @"'[^']*'";
    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern);

    string s = "";
    System.Text.RegularExpressions.Match m;

    int nextStart = 0;
    // Each quoted item is returned HTML-decoded and in order. An item cannot contain an
    // apostrophe, because the pattern ends the item there.
    while ((m = r.Match(svalue, nextStart)).Length > 0)
    {
      s = System.Web.HttpUtility.HtmlDecode(svalue.Substring(m.Index + 1, m.Length - 2));
      result.Add(s);

      nextStart = m.Index + m.Length;
    }
    return result;
  }

  public void RemoveSelected()
  {
    // Does nothing when no segment was found; a segment that starts at index 0 is also left in
    // place.
    if (pos > 0)
    {
      this.value = this.value.Remove(pos, len);
    }
  }
}

/// <summary>
/// The segment name "V" carries an attribute value id. The static idname shadows the base field and
/// reaches it only through the base constructors.
/// </summary>
public class TreeNodeValueAttributeValue : TreeNodeValueId
{
  //used as constant private static readonly 
  private static readonly string idname = "V";

  public TreeNodeValueAttributeValue() { }

  public TreeNodeValueAttributeValue(string value) : base(idname, value) { }

  public TreeNodeValueAttributeValue(TreeNode parent, AttributeValue value) : base(idname, parent, value.Id) { }
}

public class TreeNodeValueAttribute : TreeNodeValueId
{
  //used as constant private static readonly 
  private static readonly string idname = "S";

  public TreeNodeValueAttribute() { }

  public TreeNodeValueAttribute(string value) : base(idname, value) { }

  public TreeNodeValueAttribute(TreeNode parent, ADInteractionFacade.Model.Attribute value) : base(idname, parent, value.Id) { }
}

public class TreeNodeValueAttributes : TreeNodeValueId
{
  //used as constant private static readonly 
  private static readonly string idname = "N";

  public TreeNodeValueAttributes() { }

  public TreeNodeValueAttributes(string value) : base(idname, value) { }

  /// <summary>
  /// Always writes the fixed id 1, so the segment records only presence, and ToLong on it yields 1.
  /// </summary>
  public TreeNodeValueAttributes(TreeNode parent) : base(idname, parent, 1) { }
}

public class TreeNodeValueEntry : TreeNodeValueId
{
  //used as constant private static readonly 
  private static readonly string idname = "Z";

  public TreeNodeValueEntry() { }

  public TreeNodeValueEntry(string value) : base(idname, value) { }

  public TreeNodeValueEntry(TreeNode parent, Entry entry) : base(idname, parent, entry.Id) { }
}

public class TreeNodeValueBackup : TreeNodeValueId
{
  //used as constant private static readonly 
  private static readonly string idname = "X";

  public TreeNodeValueBackup() { }

  public TreeNodeValueBackup(string value) : base(idname, value) { }

  public TreeNodeValueBackup(TreeNode parent, BackupData backup) : base(idname, parent, backup.Id) { }
}

public class TreeNodeValueDomain : TreeNodeValueId
{
  //used as constant private static readonly 
  private static readonly string idname = "Y";

  public TreeNodeValueDomain() { }

  public TreeNodeValueDomain(string value) : base(idname, value) { }

  /// <summary>
  /// Passes a null parent, so a domain segment always starts its chain.
  /// </summary>
  public TreeNodeValueDomain(ADDomainAccount account) : base(idname, null, account.Id) { }
}

public class TreeNodeValueTombstoneEntry : TreeNodeValueId
{
  //used as constant private static readonly 
  private static readonly string idname = "T";

  public TreeNodeValueTombstoneEntry() { }

  public TreeNodeValueTombstoneEntry(string value) : base(idname, value) { }

  public TreeNodeValueTombstoneEntry(TreeNode parent, Entry entry)
    : base(idname, parent, toString(entry.ObjectGUID, entry.DeletedDN, true)) {
  }

  /// <summary>
  /// For guid "abc" and DN "CN=x" this gives "'abc''CN=x''True'", which the ToString pattern
  /// accepts as repeated quoted strings.
  /// </summary>
  private static string toString(string objectGUID, string deletedDN, bool restoreLastestBackup)
  {
    string s = toStringValue(objectGUID) + toStringValue(deletedDN) + toStringValue(restoreLastestBackup.ToString());
    return s;
  }

  private static string toStringValue(string value)
  {
    return "'"+System.Web.HttpUtility.HtmlEncode(value)+"'";
  }

  /// <summary>
  /// A missing field returns "", and GetRestoreLastestBackup falls back to false when the third
  /// item is missing or is not a boolean.
  /// </summary>
  public string GetGuid()
  {
    List<string> result = fromStringValue(ToString());
    if (result.Count <= 0) return "";
    return result[0];
  }

  public string GetDn()
  {
    List<string> result = fromStringValue(ToString());
    if (result.Count <= 1) return "";
    return result[1];
  }

  public bool GetRestoreLastestBackup()
  {
    List<string> result = fromStringValue(ToString());
    bool b;
    if (result.Count > 2 && bool.TryParse(result[2], out b))
    {
      return b;
    }
    return false;
  }

  public void SetRestoreLastestBackup(bool f)
  {
    // GetDn runs ToString last, which leaves pos and len on the tombstone segment for
    // RemoveSelected, and the rebuilt segment is appended to the end of what remains. If removal
    // is skipped, ToString still reads the appended segment because it takes the last match.
    string guid = GetGuid();
    string dn = GetDn();
    RemoveSelected();
    setParentValue(Value, toString(guid, dn,f));
  }

}

public class TreeNodeInspector
{

  public enum NodeType { Unknown, Domain, Backup, Entry, Attributes, Attribute, EntryTombstone };


  private long domainId;
  private long backupId;
  private long entryId;
  private long attributesId;
  private long attributeId;
  private string entryTombstoneGuid;
  private string entryTombstoneDn;
  private bool entryTombstoneRestoreLastestBackup;
  private TreeNodeValueTombstoneEntry tombstoneEntry;
  private NodeType type = NodeType.Unknown;


  public TreeNodeInspector() { }

  public TreeNodeInspector(System.Web.UI.WebControls.TreeNode node)
  {
    this.Set(node.Value);
  }

  public TreeNodeInspector(string value)
  {
    this.Set(value);
  }

  /// <summary>
  /// Each decoder parses the same value independently, and missing segments give 0 or "".
  /// </summary>
  public void Set(string value)
  {
    domainId = new TreeNodeValueDomain(value).ToLong();
    backupId = new TreeNodeValueBackup(value).ToLong();
    entryId = new TreeNodeValueEntry(value).ToLong();
    attributesId = new TreeNodeValueAttributes(value).ToLong();
    attributeId = new TreeNodeValueAttribute(value).ToLong();
    tombstoneEntry = new TreeNodeValueTombstoneEntry(value);
    entryTombstoneGuid = tombstoneEntry.GetGuid();
    entryTombstoneDn = tombstoneEntry.GetDn();
    entryTombstoneRestoreLastestBackup = tombstoneEntry.GetRestoreLastestBackup();

    // The deepest id wins: "<Y=5><X=12><Z=40>" sets all three ids but gives the type Entry. A
    // tombstone ranks below a backup. Type is assigned only on a match, so a repeated Set that
    // recognises nothing keeps the earlier type.
    if (attributeId != 0)
    {
      type = NodeType.Attribute;
    }
    else if (attributesId != 0)
    {
      type = NodeType.Attributes;
    }
    else if (entryId != 0)
    {
      type = NodeType.Entry;
    }
    else if (backupId != 0)
    {
      type = NodeType.Backup;
    }
    else if (entryTombstoneGuid != "")
    {
      type = NodeType.EntryTombstone;
    }
    else if (domainId != 0)
    {
      type = NodeType.Domain;
    }
  }

  public long DomainId
  {
    get
    {
      return domainId;
    }
  }

  public long BackupId
  {
    get
    {
      return backupId;
    }
  }

  public long EntryId
  {
    get
    {
      return entryId;
    }
  }

  public long AttributesId
  {
    get
    {
      return attributesId;
    }
  }

  public long AttributeId
  {
    get
    {
      return attributeId;
    }
  }

  public string EntryTombstoneGuid
  {
    get
    {
      return entryTombstoneGuid;
    }
  }

  public string EntryTombstoneDn
  {
    get
    {
      return entryTombstoneDn;
    }
  }

  public bool EntryTombstoneRestoreLastestBackup
  {
    get
    {
      return entryTombstoneRestoreLastestBackup;
    }
  }

  public TreeNodeValueTombstoneEntry TombstoneEntry
  {
    get
    {
      return tombstoneEntry;
    }
  }

  public NodeType Type
  {
    get
    {
      return type;
    }
  }
}
