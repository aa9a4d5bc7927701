// Stands in for System.DirectoryServices' DirectoryEntry, DirectoryEntries, PropertyCollection,
// PropertyValueCollection, AuthenticationTypes and DirectoryServicesCOMException (only the members the
// code calls), over LDAP (LdapSession / Novell.Directory.Ldap). Values are typed from the server's
// schema as ADSI gives them, except that large integers come back as long, not as IADsLargeInteger.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
	[Flags]
	public enum AuthenticationTypes
	{
		None = 0, Secure = 1, Encryption = 2, SecureSocketsLayer = 2, ReadonlyServer = 4, Anonymous = 16,
		FastBind = 32, Signing = 64, Sealing = 128, Delegation = 256, ServerBind = 512
	}

	public class DirectoryServicesCOMException : COMException
	{
		public DirectoryServicesCOMException(string message, int hresult)
			: base(message, hresult) { }
	}

	public class DirectoryEntry : IDisposable
	{
		string path, server, dn, newClass;
		PropertyCollection props;
		bool loadedAll;

		public DirectoryEntry() { AuthenticationType = AuthenticationTypes.Secure; }
		public DirectoryEntry(string path) : this() { Path = path; }
		public DirectoryEntry(string path, string username, string password) : this(path) { Username = username; Password = password; }
		public DirectoryEntry(string path, string username, string password, AuthenticationTypes authenticationType)
			: this(path, username, password) { AuthenticationType = authenticationType; }

		public string Username { get; set; }
		public string Password { get; set; }
		public AuthenticationTypes AuthenticationType { get; set; }

		public string Path
		{
			get { return path; }
			set
			{
				path = value; props = null; loadedAll = false;
				LdapSession.ParsePath(value, out server, out dn);
				if (dn.Equals("RootDSE", StringComparison.OrdinalIgnoreCase)) dn = "";
			}
		}

		/// <summary>
		/// Sessions are keyed by server, user name and password only, and AuthenticationType is
		/// stored but never read. Flags such as Secure, SecureSocketsLayer, Signing or Sealing
		/// therefore change nothing here, unlike the real class, which passes them to ADSI to
		/// choose how it binds.
		/// </summary>
		internal LdapSession Session { get { return LdapSession.Get(server, Username, Password); } }
		internal string Server { get { return server; } }

		/// <summary>The real DN: a "&lt;GUID=...&gt;" path is looked up once.</summary>
		internal string DN
		{
			get
			{
				if (dn.StartsWith("<")) dn = Session.Read(dn, new string[] { "1.1" }).DN;
				return dn;
			}
		}

		/// <summary>
		/// Returns this entry after loading objectClass, where the real property returns the
		/// underlying ADSI COM object, so casts of NativeObject to ADSI interfaces such as IADsUser
		/// fail here.
		/// </summary>
		public object NativeObject { get { RefreshCache(new string[] { "objectClass" }); return this; } }

		public PropertyCollection Properties
		{
			get
			{
				if (props == null) { props = new PropertyCollection(this); if (newClass == null) Load(new string[] { "*" }); }
				return props;
			}
		}

		void Load(string[] attrs)
		{
			if (props == null) { props = new PropertyCollection(this); loadedAll = false; }
			LdapSession s = Session;
			LdapEntry e = s.Read(dn.Length == 0 ? "" : DN, attrs);
			if (Array.IndexOf(attrs, "*") >= 0) loadedAll = true;
			foreach (KeyValuePair<string, List<object>> kv in s.Values(e)) props.Loaded(kv.Key, kv.Value);
			foreach (string a in attrs)
				if (a != "*" && a != "1.1" && e.getAttribute(a) == null) props.Loaded(a, new List<object>());
		}

		public void RefreshCache() { props = null; Load(new string[] { "*" }); }
		public void RefreshCache(string[] propertyNames) { Load(propertyNames); }

		/// <summary>
		/// ADSI's implicit GetInfo: reading a property not in the cache of an entry that was only
		/// loaded for named properties (RefreshCache(names)) loads all of them once; values already
		/// in the cache stay.
		/// </summary>
		internal void LoadImplicit(PropertyCollection into)
		{
			if (loadedAll || newClass != null || into != props) return;
			loadedAll = true;
			LdapSession s = Session;
			foreach (KeyValuePair<string, List<object>> kv in s.Values(s.Read(dn.Length == 0 ? "" : DN, new string[] { "*" })))
				if (!props.Has(kv.Key)) props.Loaded(kv.Key, kv.Value);
		}

		public string Name
		{
			get { string d = newClass != null ? dn : DN; return d.Length == 0 ? "RootDSE" : Rdn(d); }
		}

		public string SchemaClassName
		{
			get
			{
				if (newClass != null) return newClass;
				if (!Properties.Contains("objectClass")) RefreshCache(new string[] { "objectClass" });
				PropertyValueCollection c = Properties["objectClass"];
				return c.Count == 0 ? "" : c[c.Count - 1].ToString();
			}
		}

		public Guid Guid { get { return new Guid((byte[])Properties["objectGUID"].Value); } }

		public DirectoryEntry Parent
		{
			get { return new DirectoryEntry(LdapSession.BuildPath(server, ParentDn(DN)), Username, Password, AuthenticationType); }
		}

		public DirectoryEntries Children { get { return new DirectoryEntries(this); } }

		internal DirectoryEntry NewChild(string name, string schemaClassName)
		{
			DirectoryEntry e = new DirectoryEntry(LdapSession.BuildPath(server, name + "," + DN), Username, Password, AuthenticationType);
			e.newClass = schemaClassName;
			return e;
		}

		public void CommitChanges()
		{
			if (props == null && newClass == null) return;
			LdapSession s = Session;
			try
			{
				if (newClass != null)
				{
					LdapAttributeSet set = new LdapAttributeSet();
					set.Add(new LdapAttribute("objectClass", newClass));
					foreach (PropertyValueCollection p in Properties.All())
						if (p.Count > 0 && !p.PropertyName.Equals("objectClass", StringComparison.OrdinalIgnoreCase))
							set.Add(s.Attribute(p.PropertyName, p.Items()));
					s.Add(dn, set);
					newClass = null;
				}
				else
				{
					List<LdapModification> mods = new List<LdapModification>();
					foreach (PropertyValueCollection p in props.All())
					{
						if (p.Replaced)
							mods.Add(p.Count == 0
								? new LdapModification(LdapModification.DELETE, new LdapAttribute(p.PropertyName))
								: new LdapModification(LdapModification.REPLACE, s.Attribute(p.PropertyName, p.Items())));
						else if (p.Added.Count > 0)
							mods.Add(new LdapModification(LdapModification.ADD, s.Attribute(p.PropertyName, p.Added)));
					}
					if (mods.Count > 0) s.Modify(DN, mods.ToArray(), false);
				}
			}
			catch (LdapException e) { throw LdapSession.ComError(e); }
			props = null;
		}

		/// <summary>The IADsGroup/IADsUser methods the code calls: Add/Remove (member by ADsPath), SetPassword.</summary>
		public object Invoke(string methodName, params object[] args)
		{
			LdapSession s = Session;
			// Only Add, Remove and SetPassword are recognised, and any other name throws
			// NotSupportedException. The real Invoke calls the named method on the native ADSI
			// object by late binding.
			string m = methodName.ToLowerInvariant();
			try
			{
				if (m == "add" || m == "remove")
				{
					string srv, member;
					LdapSession.ParsePath(args[0].ToString(), out srv, out member);
					if (member.StartsWith("<")) member = new DirectoryEntry(args[0].ToString(), Username, Password).DN;
					s.Modify(DN, new LdapModification[] { new LdapModification(m == "add" ? LdapModification.ADD : LdapModification.DELETE,
						new LdapAttribute("member", member)) }, false);
				}
				else if (m == "setpassword")
					s.Modify(DN, new LdapModification[] { new LdapModification(LdapModification.REPLACE, new LdapAttribute("unicodePwd",
						LdapSession.S(System.Text.Encoding.Unicode.GetBytes("\"" + args[0] + "\"")))) }, false);
				else throw new NotSupportedException("DirectoryEntry.Invoke(" + methodName + ")");
			}
			catch (LdapException e) { throw LdapSession.ComError(e); }
			return null;
		}

		public void Rename(string newName) { MoveTo(Parent, newName); }
		public void MoveTo(DirectoryEntry newParent) { MoveTo(newParent, Rdn(DN)); }

		public void MoveTo(DirectoryEntry newParent, string newName)
		{
			string parentDn = newParent.DN;
			try { Session.Rename(DN, newName, parentDn); }
			catch (LdapException e) { throw LdapSession.ComError(e); }
			Path = LdapSession.BuildPath(server, newName + "," + parentDn);
		}

		/// <summary>
		/// Both do nothing here, whereas the real Close and Dispose release the bound ADSI object.
		/// In this stub the LDAP connection stays cached in LdapSession and is reused by later
		/// entries.
		/// </summary>
		public void Close() { }
		public void Dispose() { }

		internal static string Rdn(string dn)
		{
			for (int i = 0; i < dn.Length; i++)
			{
				if (dn[i] == '\\') i++;
				else if (dn[i] == ',') return dn.Substring(0, i);
			}
			return dn;
		}

		internal static string ParentDn(string dn)
		{
			string rdn = Rdn(dn);
			return rdn.Length >= dn.Length ? "" : dn.Substring(rdn.Length + 1);
		}
	}

	public class DirectoryEntries : IEnumerable
	{
		readonly DirectoryEntry parent;
		internal DirectoryEntries(DirectoryEntry parent) { this.parent = parent; }

		public DirectoryEntry Add(string name, string schemaClassName) { return parent.NewChild(name, schemaClassName); }

		public DirectoryEntry Find(string name, string schemaClassName)
		{
			DirectoryEntry e = new DirectoryEntry(LdapSession.BuildPath(parent.Server, name + "," + parent.DN), parent.Username, parent.Password, parent.AuthenticationType);
			if (schemaClassName != null && !e.SchemaClassName.Equals(schemaClassName, StringComparison.OrdinalIgnoreCase))
				throw new DirectoryServicesCOMException("There is no such object on the server.", unchecked((int)0x80072030));
			return e;
		}

		public void Remove(DirectoryEntry entry)
		{
			try { parent.Session.Delete(entry.DN); }
			catch (LdapException e) { throw LdapSession.ComError(e); }
		}

		public IEnumerator GetEnumerator()
		{
			List<DirectoryEntry> list = new List<DirectoryEntry>();
			foreach (LdapEntry e in parent.Session.Search(parent.DN, 1, "(objectClass=*)", new string[] { "1.1" }, 1000, 0, false, 0))
				list.Add(new DirectoryEntry(LdapSession.BuildPath(parent.Server, e.DN), parent.Username, parent.Password, parent.AuthenticationType));
			return list.GetEnumerator();
		}
	}

	public class PropertyCollection
	{
		readonly DirectoryEntry entry;
		readonly Dictionary<string, PropertyValueCollection> map = new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);
		internal PropertyCollection(DirectoryEntry entry) { this.entry = entry; }

		internal void Loaded(string name, List<object> values)
		{
			PropertyValueCollection c = new PropertyValueCollection(name);
			foreach (object v in values) c.Load(v);
			map[name] = c;
		}

		internal IEnumerable<PropertyValueCollection> All() { return map.Values; }
		internal bool Has(string propertyName) { return map.ContainsKey(propertyName); }

		public PropertyValueCollection this[string propertyName]
		{
			get
			{
				PropertyValueCollection c;
				if (!map.ContainsKey(propertyName)) entry.LoadImplicit(this);
				if (!map.TryGetValue(propertyName, out c)) map[propertyName] = c = new PropertyValueCollection(propertyName);
				return c;
			}
		}

		public bool Contains(string propertyName)
		{
			PropertyValueCollection c;
			if (!map.ContainsKey(propertyName)) entry.LoadImplicit(this);
			return map.TryGetValue(propertyName, out c) && c.Count > 0;
		}

		/// <summary>A snapshot, so that values may be set while the names are enumerated.</summary>
		public ICollection PropertyNames { get { List<string> l = new List<string>(); foreach (PropertyValueCollection c in map.Values) if (c.Count > 0) l.Add(c.PropertyName); return l; } }
	}

	/// <summary>Values of one property; remembers whether a commit must replace them or only add.</summary>
	public class PropertyValueCollection : CollectionBase
	{
		internal bool Replaced;
		internal readonly List<object> Added = new List<object>();
		internal PropertyValueCollection(string name) { PropertyName = name; }

		public string PropertyName { get; private set; }

		internal void Load(object v) { InnerList.Add(v); }
		internal List<object> Items() { return new List<object>(InnerList.ToArray()); }

		public object Value
		{
			get { return Count == 0 ? null : Count == 1 ? InnerList[0] : InnerList.ToArray(); }
			set
			{
				Clear();
				if (value is object[]) AddRange((object[])value);
				else if (value != null) Add(value);
				Replaced = true;
			}
		}

		public object this[int index] { get { return InnerList[index]; } set { List[index] = value; } }
		public int Add(object value) { return List.Add(value); }
		public void AddRange(object[] value) { foreach (object v in value) Add(v); }
		public bool Contains(object value) { return InnerList.Contains(value); }

		protected override void OnInsertComplete(int index, object value) { Added.Add(value); }
		protected override void OnSetComplete(int index, object oldValue, object newValue) { Replaced = true; }
		protected override void OnRemoveComplete(int index, object value) { Replaced = true; }
		protected override void OnClearComplete() { Replaced = true; }
	}
}
