// Stands in for System.DirectoryServices.Protocols' LdapConnection, DirectoryConnection,
// LdapSessionOptions, ModifyRequest/ModifyResponse, DirectoryAttribute(Modification),
// DirectoryAttributeOperation, DirectoryControl, ShowDeletedControl and DirectoryOperationException
// (only the members the code calls), over Novell.Directory.Ldap. Sealing and SecureSocketLayer are
// accepted but the connection stays plain LDAP (the Samba stand-in on 127.0.0.1 takes password writes so).
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Net;
using Novell.Directory.Ldap;

namespace System.DirectoryServices.Protocols
{
	public enum DirectoryAttributeOperation { Add = 0, Delete = 1, Replace = 2 }

	public class DirectoryOperationException : Exception
	{
		public DirectoryOperationException(string message, Exception inner) : base(message, inner) { }
	}

	public class DirectoryControl
	{
		/// <summary>
		/// The serverSide argument is dropped here, while the library's DirectoryControl keeps it
		/// in its ServerSide property.
		/// </summary>
		public DirectoryControl(string type, bool serverSide) { Type = type; }
		public string Type { get; private set; }
	}

	public class ShowDeletedControl : DirectoryControl
	{
		public ShowDeletedControl() : base(LdapSession.ShowDeletedOid, true) { }
	}

	public class DirectoryControlCollection : CollectionBase
	{
		public int Add(DirectoryControl control) { return List.Add(control); }
	}

	public class DirectoryAttribute : CollectionBase
	{
		public string Name { get; set; }
		public int Add(string value) { return List.Add(value); }
		public int Add(byte[] value) { return List.Add(value); }
	}

	public class DirectoryAttributeModification : DirectoryAttribute
	{
		public DirectoryAttributeOperation Operation { get; set; }
	}

	public abstract class DirectoryRequest
	{
		protected DirectoryRequest() { Controls = new DirectoryControlCollection(); }
		public DirectoryControlCollection Controls { get; private set; }
	}

	public class ModifyRequest : DirectoryRequest
	{
		public ModifyRequest(string distinguishedName, params DirectoryAttributeModification[] modifications)
		{
			DistinguishedName = distinguishedName;
			Modifications = new List<DirectoryAttributeModification>(modifications);
		}

		public ModifyRequest(string distinguishedName, DirectoryAttributeOperation operation, string attributeName, params object[] values)
			: this(distinguishedName)
		{
			DirectoryAttributeModification m = new DirectoryAttributeModification();
			m.Name = attributeName; m.Operation = operation;
			foreach (object v in values) if (v is byte[]) m.Add((byte[])v); else m.Add(v.ToString());
			Modifications.Add(m);
		}

		public string DistinguishedName { get; set; }
		public List<DirectoryAttributeModification> Modifications { get; private set; }
	}

	public abstract class DirectoryResponse { }
	public class ModifyResponse : DirectoryResponse { }

	public class LdapSessionOptions
	{
		public bool SecureSocketLayer { get; set; }
		public bool Sealing { get; set; }
	}

	public abstract class DirectoryConnection
	{
		public abstract DirectoryResponse SendRequest(DirectoryRequest request);
	}

	public class LdapConnection : DirectoryConnection
	{
		readonly string server;
		LdapSession session;

		public LdapConnection(string server) { this.server = server; SessionOptions = new LdapSessionOptions(); }

		public LdapSessionOptions SessionOptions { get; private set; }

		/// <summary>Binds as DOMAIN\user when the credential names a domain, else as the user name given.</summary>
		public void Bind(NetworkCredential credential)
		{
			string user = string.IsNullOrEmpty(credential.Domain) ? credential.UserName : credential.Domain + "\\" + credential.UserName;
			session = LdapSession.Get(server, user, credential.Password);
		}

		public override DirectoryResponse SendRequest(DirectoryRequest request)
		{
			ModifyRequest modify = request as ModifyRequest;
			// Only modify requests are handled; any other request type throws
			// NotSupportedException, whereas the library's LdapConnection sends add, delete,
			// search and other requests as well.
			if (modify == null) throw new NotSupportedException(request.GetType().Name);
			List<LdapModification> mods = new List<LdapModification>();
			foreach (DirectoryAttributeModification m in modify.Modifications)
			{
				LdapAttribute a = new LdapAttribute(m.Name);
				foreach (object v in m) a.addValue(LdapSession.S(session.Encode(m.Name, v)));
				mods.Add(new LdapModification(m.Operation == DirectoryAttributeOperation.Add ? LdapModification.ADD
					: m.Operation == DirectoryAttributeOperation.Delete ? LdapModification.DELETE : LdapModification.REPLACE, a));
			}
			bool showDeleted = false;
			// Of the request's controls only the show-deleted one has any effect; any other
			// control is dropped, while the library sends every control with the request.
			foreach (DirectoryControl c in modify.Controls) showDeleted |= c.Type == LdapSession.ShowDeletedOid;
			try { session.Modify(modify.DistinguishedName, mods.ToArray(), showDeleted); }
			catch (LdapException e) { throw new DirectoryOperationException(e.LdapErrorMessage ?? e.Message, e); }
			// This response carries no result code or message, unlike the library's
			// ModifyResponse; a failure shows only as the exception thrown above.
			return new ModifyResponse();
		}
	}
}
