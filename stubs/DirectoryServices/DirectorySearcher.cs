// Stands in for System.DirectoryServices' DirectorySearcher, SearchResult(Collection),
// ResultPropertyCollection, ResultPropertyValueCollection, SearchScope and SecurityMasks (only the
// members the code calls), over LDAP (LdapSession / Novell.Directory.Ldap). Tombstone sends the
// show-deleted control, SecurityMasks the SD-flags control, PageSize pages; results are read eagerly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
	public enum SearchScope { Base = 0, OneLevel = 1, Subtree = 2 }

	[Flags]
	public enum SecurityMasks { None = 0, Owner = 1, Group = 2, Dacl = 4, Sacl = 8 }

	public class DirectorySearcher : IDisposable
	{
		public DirectorySearcher(DirectoryEntry searchRoot) : this(searchRoot, null) { }
		public DirectorySearcher(DirectoryEntry searchRoot, string filter)
		{
			SearchRoot = searchRoot; Filter = filter; SearchScope = SearchScope.Subtree; PropertiesToLoad = new StringCollection();
		}

		public DirectoryEntry SearchRoot { get; set; }
		string filter;
		public string Filter { get { return filter; } set { filter = string.IsNullOrEmpty(value) ? "(objectClass=*)" : value; } }
		public SearchScope SearchScope { get; set; }
		public int PageSize { get; set; }
		public int SizeLimit { get; set; }
		public bool Tombstone { get; set; }
		public SecurityMasks SecurityMasks { get; set; }
		public StringCollection PropertiesToLoad { get; private set; }

		public SearchResultCollection FindAll() { return Find(SizeLimit); }

		public SearchResult FindOne()
		{
			SearchResultCollection r = Find(1);
			return r.Count == 0 ? null : r[0];
		}

		SearchResultCollection Find(int sizeLimit)
		{
			// With no SearchRoot, the real class searches the current user's domain through a
			// serverless bind. This stub reads the RootDSE of the host named in ADR_LDAP_SERVER
			// (localhost if unset) and searches its defaultNamingContext.
			DirectoryEntry root = SearchRoot ?? new DirectoryEntry("LDAP://" + (Environment.GetEnvironmentVariable("ADR_LDAP_SERVER") ?? "localhost") + "/RootDSE");
			if (SearchRoot == null) root = new DirectoryEntry(LdapSession.BuildPath(root.Server, (string)root.Properties["defaultNamingContext"].Value));
			List<string> attrs = new List<string>();
			foreach (string p in PropertiesToLoad) attrs.Add(p);
			if (attrs.Count == 0) attrs.Add("*");
			if (SecurityMasks != SecurityMasks.None) attrs.Add("nTSecurityDescriptor");
			LdapSession s = root.Session;
			SearchResultCollection results = new SearchResultCollection();
			foreach (LdapEntry e in s.Search(root.DN, (int)SearchScope, Filter, attrs.ToArray(), sizeLimit == 1 ? 0 : PageSize, sizeLimit,
				Tombstone, (int)SecurityMasks))
			{
				SearchResult r = new SearchResult(LdapSession.BuildPath(root.Server, e.DN), root);
				foreach (KeyValuePair<string, List<object>> kv in s.Values(e)) r.Properties.Set(kv.Key, kv.Value.ToArray());
				r.Properties.Set("adspath", new object[] { r.Path });
				results.Add(r);
			}
			return results;
		}

		public void Dispose() { }
	}

	public class SearchResult
	{
		readonly DirectoryEntry root;
		internal SearchResult(string path, DirectoryEntry root) { Path = path; this.root = root; Properties = new ResultPropertyCollection(); }
		public string Path { get; private set; }
		public ResultPropertyCollection Properties { get; private set; }
		public DirectoryEntry GetDirectoryEntry() { return new DirectoryEntry(Path, root.Username, root.Password, root.AuthenticationType); }
	}

	public class SearchResultCollection : ReadOnlyCollectionBase, IDisposable
	{
		internal void Add(SearchResult r) { InnerList.Add(r); }
		public SearchResult this[int index] { get { return (SearchResult)InnerList[index]; } }
		public void Dispose() { }
	}

	/// <summary>Property names are kept lower-case, as .NET gives them; a missing name gives an empty collection.</summary>
	public class ResultPropertyCollection : DictionaryBase
	{
		internal void Set(string name, object[] values) { Dictionary[name.ToLowerInvariant()] = new ResultPropertyValueCollection(values); }

		public ResultPropertyValueCollection this[string name]
		{
			get { return (ResultPropertyValueCollection)Dictionary[name.ToLowerInvariant()] ?? new ResultPropertyValueCollection(new object[0]); }
		}

		public ICollection PropertyNames { get { return Dictionary.Keys; } }
	}

	public class ResultPropertyValueCollection : ReadOnlyCollectionBase
	{
		internal ResultPropertyValueCollection(object[] values) { InnerList.AddRange(values); }
		public object this[int index] { get { return InnerList[index]; } }
	}
}
