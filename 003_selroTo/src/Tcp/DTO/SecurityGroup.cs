/*
 * Represents either a security principal (user or group) or a user's membership in a group, in the
 * form sent over the connection. The principal constructor tells a new principal, which gets a
 * hashed password and no key, from an existing one, which keeps its internal id as key. Write and
 * Read share one field order and then defer to the base class, with Expanded carried as a 16-bit 0
 * or 1.
 */
using selroTo;
using selroTo.Api;
using selroTo.Utils;
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	public class SecurityGroup : BaseMetaData, selroTo.GarroRen.Identity
	{
		public SecurityGroup() : base(MetaType.SecurityGroup)
		{
		}
		
		internal SecurityGroup(selroTo.GarroRen.Impl.SecurityPrincipal principal) : this()
		{
			// An empty Id marks a principal that has not been stored yet. Only in that case is the
			// password hashed, and UniqueKey is left unset.
			if (string.IsNullOrEmpty(principal.Id))
			{
				this.Name = principal.Name;
				HashAlgorithm hash = new HashAlgorithm();	
				this.password = hash.ComputeHash(principal.Password);
			}
			else 
			{
				// The comparison is case-sensitive. When Id and Name differ, the display Name is
				// kept. An existing principal's password field stays 0.
				if (string.Compare(principal.Id,principal.Name,false) != 0)
					this.Name = principal.Name;
				else
					this.Name = principal.Id;

				UniqueKey = ((selroTo.GarroRen.InternalObject)principal).InternalId;
			}
			this.Description = principal.Description;
			this.Type = principal.Type;
		}

		/// <summary>
		/// Builds a membership record that links the user to its parent group by internal ids and
		/// is typed as User. Name, description and password keep their defaults.
		/// </summary>
		internal SecurityGroup(selroTo.Api.SecurityGroupUser user) : this()
		{
			this.ParentGroupId = ((selroTo.GarroRen.InternalObject)user.Group).InternalId;
			this.UserId = ((selroTo.GarroRen.InternalObject)user.User).InternalId;
			this.UniqueKey = ((selroTo.GarroRen.InternalObject)user).InternalId;
			this.Type = PrincipalType.User;
		}

		public uint Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public uint ParentGroupId
		{
			get
			{
				return parentGroupId;
			}
			set
			{
				parentGroupId = value;
			}
		}

		public uint UserId
		{
			get
			{
				return userId;
			}
			set
			{
				userId = value;
			}
		}

		public PrincipalType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
        
		public bool Expanded
		{
			get
			{
				return expanded;
			}
			set
			{
				expanded = value;
			}
		}

		public override void Write(selroTo.Tcp.RW.Writer writer)
		{
			writer.Write(password);
			writer.Write(description);
			writer.Write(parentGroupId);
			writer.Write(userId);
			writer.Write(type);
			// Expanded travels as a UInt16 of 1 or 0. Read treats any nonzero value as true.
			ushort expandedVal = expanded ? (ushort)1 : (ushort)0;
			writer.Write(expandedVal);

			base.Write (writer);
		}

		/// <summary>
		/// Reads in the same order that Write uses, then lets the base class read its own fields.
		/// </summary>
		public override void Read(selroTo.Tcp.RW.Reader reader)
		{
			password = reader.ReadUInt32();
			description = reader.ReadString();
			parentGroupId = reader.ReadUInt32();
			userId = reader.ReadUInt32();
			type = reader.ReadSecurityGroupType();
			ushort expandedVal = reader.ReadUInt16();
			expanded = (expandedVal != 0);

			base.Read(reader);
		}

		public string Id 
		{
			get
			{
				return Name;
			}
		}
		
		/// <summary>
		/// InternalId aliases the base UniqueKey, so setting either one changes both.
		/// </summary>
		public uint InternalId 
		{
			get
			{
				return this.UniqueKey;
			}
			set
			{
				this.UniqueKey = value;
			}
		}
		
		
		private string description = string.Empty;
		private uint parentGroupId = 0xffffffff;
		private uint userId;
		private PrincipalType type = PrincipalType.Group;
		private uint password;
		private bool expanded;
	}
}
