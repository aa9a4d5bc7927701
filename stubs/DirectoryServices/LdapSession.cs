// Stands in for the ADSI LDAP provider under System.DirectoryServices(.Protocols): ADsPath parsing,
// bound connections (cached per server and credentials), the server's attribute syntaxes (read from
// the schema NC, cached per server), value typing as ADSI gives it, paged/controlled searches and the
// BER of the paged-results and SD-flags controls. The LDAP work is done by Novell.Directory.Ldap.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
	internal sealed class LdapSession
	{
		public const string ShowDeletedOid = "1.2.840.113556.1.4.417";
		const string PagedOid = "1.2.840.113556.1.4.319", SdFlagsOid = "1.2.840.113556.1.4.801";
		static readonly Dictionary<string, LdapSession> sessions = new Dictionary<string, LdapSession>();
		static readonly Dictionary<string, Dictionary<string, string>> schemas = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		readonly LdapConnection conn = new LdapConnection();
		public readonly string Host;

		LdapSession(string host) { Host = host; }

		/// <summary>Splits "LDAP://host[:port]/DN" (or "LDAP://DN") into server part and DN ("\/" unescaped).</summary>
		public static void ParsePath(string path, out string server, out string dn)
		{
			string rest = path ?? "";
			if (rest.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase)) rest = rest.Substring(7);
			else if (rest.StartsWith("GC://", StringComparison.OrdinalIgnoreCase)) rest = rest.Substring(5);
			int slash = rest.IndexOf('/');
			if (slash < 0 && (rest.IndexOf('=') >= 0 || rest.Length == 0)) { server = null; dn = rest; }
			else if (slash < 0) { server = rest; dn = ""; }
			else { server = rest.Substring(0, slash); dn = rest.Substring(slash + 1); }
			if (server != null && server.IndexOf('=') >= 0) { dn = rest; server = null; }
			dn = dn.Replace("\\/", "/");
		}

		public static string BuildPath(string server, string dn)
		{
			return "LDAP://" + (server == null ? "" : server + "/") + dn.Replace("/", "\\/");
		}

		/// <summary>A bound connection; bare user names become user@dnsdomain, as Windows' Negotiate bind finds them.</summary>
		public static LdapSession Get(string server, string user, string password)
		{
			// A path with no server falls back to ADR_LDAP_SERVER or localhost, where ADSI's
			// serverless binding locates a domain controller of the user's domain.
			if (string.IsNullOrEmpty(server))
				server = Environment.GetEnvironmentVariable("ADR_LDAP_SERVER") ?? "localhost";
			string key = server.ToLowerInvariant() + "|" + user + "|" + password;
			lock (sessions)
			{
				LdapSession s;
				if (sessions.TryGetValue(key, out s) && s.conn.Connected) return s;
				s = new LdapSession(server);
				string host = server; int port = 389, colon = server.LastIndexOf(':');
				if (colon > 0) { host = server.Substring(0, colon); port = int.Parse(server.Substring(colon + 1)); }
				try
				{
					s.conn.Connect(host, port);
					if (!string.IsNullOrEmpty(user))
					{
						if (user.IndexOf('@') < 0 && user.IndexOf('\\') < 0 && user.IndexOf('=') < 0)
							user = user + "@" + DnToDomain(s.ReadRootDse("defaultNamingContext"));
						// This is an LDAP version 3 simple bind with the password as given. ADSI
						// with Secure authentication binds through Negotiate (Kerberos or NTLM)
						// instead.
						s.conn.Bind(3, user, password ?? "");
					}
				}
				catch (LdapException e) { throw ComError(e); }
				sessions[key] = s;
				return s;
			}
		}

		string ReadRootDse(string attr)
		{
			LdapEntry e = conn.Read("", new string[] { attr });
			LdapAttribute a = e.getAttribute(attr);
			return a == null ? "" : a.StringValue;
		}

		static string DnToDomain(string dn)
		{
			List<string> parts = new List<string>();
			foreach (string rdn in dn.Split(','))
				if (rdn.Trim().StartsWith("DC=", StringComparison.OrdinalIgnoreCase)) parts.Add(rdn.Trim().Substring(3));
			return string.Join(".", parts.ToArray());
		}

		/// <summary>A session whose connection broke (server restarted) is dropped, so the next call reconnects.</summary>
		LdapException Checked(LdapException e)
		{
			if (e.ResultCode == LdapException.SERVER_DOWN || e.ResultCode == LdapException.CONNECT_ERROR)
				lock (sessions) foreach (KeyValuePair<string, LdapSession> kv in new List<KeyValuePair<string, LdapSession>>(sessions))
					if (kv.Value == this) sessions.Remove(kv.Key);
			return e;
		}

		public static DirectoryServicesCOMException ComError(LdapException e)
		{
			string msg;
			int hr;
			switch (e.ResultCode)
			{
				case LdapException.NO_SUCH_OBJECT: msg = "There is no such object on the server."; hr = unchecked((int)0x80072030); break;
				case LdapException.INVALID_CREDENTIALS: msg = "The user name or password is incorrect."; hr = unchecked((int)0x8007052E); break;
				case LdapException.CONNECT_ERROR: msg = "The server is not operational."; hr = unchecked((int)0x8007203A); break;
				default: msg = e.LdapErrorMessage ?? e.Message; hr = unchecked((int)0x80072000) + e.ResultCode; break;
			}
			return new DirectoryServicesCOMException(msg, hr);
		}

		// ---------------- schema and values ----------------

		/// <summary>attributeSyntax + "/" + oMSyntax by lDAPDisplayName, read once per server from the schema NC.</summary>
		Dictionary<string, string> Schema()
		{
			lock (schemas)
			{
				Dictionary<string, string> map;
				if (schemas.TryGetValue(Host, out map)) return map;
				map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				schemas[Host] = map;
				foreach (LdapEntry e in Search(ReadRootDse("schemaNamingContext"), 1, "(objectClass=attributeSchema)",
					new string[] { "lDAPDisplayName", "attributeSyntax", "oMSyntax" }, 1000, 0, false, 0, false))
				{
					LdapAttribute n = e.getAttribute("lDAPDisplayName"), s = e.getAttribute("attributeSyntax"), o = e.getAttribute("oMSyntax");
					if (n != null && s != null) map[n.StringValue] = s.StringValue + "/" + (o == null ? "" : o.StringValue);
				}
				return map;
			}
		}

		string SyntaxOf(string attr)
		{
			int semi = attr.IndexOf(';');
			if (semi >= 0) attr = attr.Substring(0, semi);
			string syntax;
			return Schema().TryGetValue(attr, out syntax) ? syntax : "";
		}

		/// <summary>One raw value typed as ADSI returns it: byte[], int, long, bool, DateTime or string.</summary>
		public object Decode(string attr, byte[] raw)
		{
			string syntax = SyntaxOf(attr);
			string s = syntax.StartsWith("2.5.5.10/") || syntax.StartsWith("2.5.5.15/") || syntax.StartsWith("2.5.5.17/")
				? null : Encoding.UTF8.GetString(raw);
			switch (syntax.Split('/')[0])
			{
				// Octet strings, security descriptors and SIDs stay byte arrays, as
				// DirectorySearcher gives them. Through DirectoryEntry.Properties, the real ADSI
				// provider returns nTSecurityDescriptor as an IADsSecurityDescriptor COM object,
				// not bytes.
				case "2.5.5.10": case "2.5.5.15": case "2.5.5.17": return raw;
				case "2.5.5.8": return s.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
				case "2.5.5.9": return int.Parse(s, CultureInfo.InvariantCulture);
				case "2.5.5.16": return long.Parse(s, CultureInfo.InvariantCulture);
				case "2.5.5.11":
					string fmt = syntax.EndsWith("/23") ? "yyMMddHHmmss" : "yyyyMMddHHmmss";
					return DateTime.SpecifyKind(DateTime.ParseExact(s.Substring(0, fmt.Length), fmt, CultureInfo.InvariantCulture), DateTimeKind.Utc);
				default: return s;
			}
		}

		/// <summary>A value written through the stand-ins, encoded for the attribute's syntax.</summary>
		public byte[] Encode(string attr, object v)
		{
			if (v is byte[]) return (byte[])v;
			if (v is Guid) return ((Guid)v).ToByteArray();
			string s;
			if (v is bool) s = (bool)v ? "TRUE" : "FALSE";
			else if (v is DateTime)
			{
				DateTime d = (DateTime)v;
				if (d.Kind == DateTimeKind.Local) d = d.ToUniversalTime();
				s = SyntaxOf(attr).EndsWith("/23") ? d.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + "Z"
					: d.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + ".0Z";
			}
			else s = Convert.ToString(v, CultureInfo.InvariantCulture);
			return Encoding.UTF8.GetBytes(s);
		}

		public static sbyte[] S(byte[] b) { sbyte[] r = new sbyte[b.Length]; Buffer.BlockCopy(b, 0, r, 0, b.Length); return r; }
		public static byte[] B(sbyte[] b) { byte[] r = new byte[b.Length]; Buffer.BlockCopy(b, 0, r, 0, b.Length); return r; }

		/// <summary>All values of an entry's attributes, typed; names as the server sends them.</summary>
		public List<KeyValuePair<string, List<object>>> Values(LdapEntry e)
		{
			List<KeyValuePair<string, List<object>>> list = new List<KeyValuePair<string, List<object>>>();
			foreach (LdapAttribute a in e.getAttributeSet())
			{
				List<object> vals = new List<object>();
				foreach (sbyte[] v in a.ByteValueArray) vals.Add(Decode(a.Name, B(v)));
				list.Add(new KeyValuePair<string, List<object>>(a.Name, vals));
			}
			return list;
		}

		// ---------------- operations ----------------

		/// <summary>Runs a search to the end (all pages when pageSize > 0); referrals are skipped.</summary>
		public List<LdapEntry> Search(string baseDn, int scope, string filter, string[] attrs, int pageSize, int sizeLimit,
			bool showDeleted, int sdFlags, bool wrap = true)
		{
			List<LdapEntry> found = new List<LdapEntry>();
			byte[] cookie = new byte[0];
			try
			{
				lock (conn)
					do
					{
						LdapSearchConstraints cons = new LdapSearchConstraints();
						cons.MaxResults = sizeLimit; cons.BatchSize = 0; cons.ReferralFollowing = false;
						List<LdapControl> controls = new List<LdapControl>();
						if (pageSize > 0) controls.Add(new LdapControl(PagedOid, false, S(Ber.Seq(Ber.Int(pageSize), Ber.Octets(cookie)))));
						if (showDeleted) controls.Add(new LdapControl(ShowDeletedOid, true, null));
						if (sdFlags != 0) controls.Add(new LdapControl(SdFlagsOid, true, S(Ber.Seq(Ber.Int(sdFlags)))));
						if (controls.Count > 0) cons.setControls(controls.ToArray());
						LdapSearchResults res = conn.Search(baseDn, scope, filter, attrs, false, cons);
						while (res.hasMore())
						{
							try { found.Add(res.next()); }
							catch (LdapReferralException) { }
							catch (LdapException e) { if (e.ResultCode == LdapException.SIZE_LIMIT_EXCEEDED && sizeLimit > 0) return found; throw; }
						}
						cookie = new byte[0];
						if (pageSize > 0 && res.ResponseControls != null)
							foreach (LdapControl c in res.ResponseControls)
								if (c.ID == PagedOid) cookie = Ber.PagedCookie(B(c.getValue()));
					} while (cookie.Length > 0 && (sizeLimit == 0 || found.Count < sizeLimit));
			}
			catch (LdapException e) { Checked(e); if (wrap) throw ComError(e); throw; }
			return found;
		}

		public LdapEntry Read(string dn, string[] attrs)
		{
			List<LdapEntry> r = Search(dn, 0, "(objectClass=*)", attrs, 0, 0, false, 0);
			if (r.Count == 0) throw new DirectoryServicesCOMException("There is no such object on the server.", unchecked((int)0x80072030));
			return r[0];
		}

		public void Modify(string dn, LdapModification[] mods, bool showDeleted)
		{
			LdapConstraints cons = new LdapConstraints();
			if (showDeleted) cons.setControls(new LdapControl(ShowDeletedOid, true, null));
			try { lock (conn) conn.Modify(dn, mods, cons); } catch (LdapException e) { throw Checked(e); }
		}

		public LdapAttribute Attribute(string name, IEnumerable<object> values)
		{
			LdapAttribute a = new LdapAttribute(name);
			foreach (object v in values) a.addValue(S(Encode(name, v)));
			return a;
		}

		public void Add(string dn, LdapAttributeSet set) { try { lock (conn) conn.Add(new LdapEntry(dn, set)); } catch (LdapException e) { throw Checked(e); } }
		public void Delete(string dn) { try { lock (conn) conn.Delete(dn); } catch (LdapException e) { throw Checked(e); } }
		public void Rename(string dn, string rdn, string parent) { try { lock (conn) conn.Rename(dn, rdn, parent, true); } catch (LdapException e) { throw Checked(e); } }
	}

	/// <summary>The little BER the paged-results and SD-flags controls need.</summary>
	internal static class Ber
	{
		static byte[] Tlv(byte tag, byte[] content)
		{
			List<byte> r = new List<byte> { tag };
			int n = content.Length;
			if (n < 128) r.Add((byte)n);
			else if (n < 256) { r.Add(0x81); r.Add((byte)n); }
			else { r.Add(0x82); r.Add((byte)(n >> 8)); r.Add((byte)n); }
			r.AddRange(content);
			return r.ToArray();
		}

		public static byte[] Int(int v)
		{
			List<byte> b = new List<byte>();
			do { b.Insert(0, (byte)v); v >>= 8; } while (v != 0 && v != -1);
			if ((b[0] & 0x80) != 0 && v == 0) b.Insert(0, 0);
			return Tlv(2, b.ToArray());
		}

		public static byte[] Octets(byte[] v) { return Tlv(4, v); }

		public static byte[] Seq(params byte[][] items)
		{
			List<byte> c = new List<byte>();
			foreach (byte[] i in items) c.AddRange(i);
			return Tlv(0x30, c.ToArray());
		}

		/// <summary>The cookie of a paged-results response value: SEQUENCE { INTEGER size, OCTET STRING cookie }.</summary>
		public static byte[] PagedCookie(byte[] v)
		{
			int p = 1; Len(v, ref p);          // sequence
			p++; int k = Len(v, ref p); p += k;  // integer
			p++; int n = Len(v, ref p);        // octet string
			byte[] r = new byte[n];
			Array.Copy(v, p, r, 0, n);
			return r;
		}

		static int Len(byte[] v, ref int p)
		{
			int n = v[p++];
			if (n < 128) return n;
			int k = n & 0x7f; n = 0;
			while (k-- > 0) n = (n << 8) | v[p++];
			return n;
		}
	}
}
