/*
 * Holds the Proxy operations that work on live API objects: dimension members, subsets, alias and
 * property groups, security principals and memberships, access rights and fact-security rules,
 * plus fact reads, writes, bulk reads and drill-through. Each edit takes the owning object's
 * internal id from the API object and opens and registers that owner unless it is already
 * editable. It then sends the edit and commits the owner unless a transaction is active,
 * cancelling the owner on any failure. Bulk point reads run on a cloned context whose server-side
 * query is created before the read and destroyed after it.
 */
using System;
using System.Collections;
using System.Text;

using selroTo.Api;
using System.Diagnostics;

using selroTo.GarroRen.Impl;
using selroTo.GarroRen;
using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;

namespace selroTo.Server
{
    public partial class Proxy
    {
        #region ISelroto Members

        /// <summary>
        /// Returns one entry per cube dimension, in the cube's order, each with the drill-through
        /// members of that dimension's relational definition. This costs one round trip per
        /// dimension.
        /// </summary>
        public DimensionDrillThroughFields[] DrillThroughFields(Api.Cube cube)
        {
            Tcp.DTO.Cube tcpCube = (Tcp.DTO.Cube)MetaObjectFromName(MetaType.Cube, cube.Name, true);
            DimensionDrillThroughFields[] fields = new DimensionDrillThroughFields[tcpCube.CubeDimensions.Length];

            for (int i = 0; i < tcpCube.CubeDimensions.Length; ++i)
            {
                Tcp.DTO.Dimension dimension = (Tcp.DTO.Dimension)MetaObjectFromId(MetaType.Dimension, tcpCube.CubeDimensions[i].DimensionId);

                fields[i] = new DimensionDrillThroughFields();
                fields[i].dimensionName = dimension.Name;
                fields[i].drillThroughFields = dimension.RelationalDimension.DrillThroughMembers;
            }

            return fields;
        }

        #endregion

        #region IDimension Members

		/// <summary>
		/// Applies changes to the dimension a shared cube dimension refers to, through the
		/// parentless Modify path.
		/// </summary>
		internal void ApplyChanges(selroTo.Api.CubeDimension cubeDim)
		{
			Modify(((CubeDimensionSharedDirect)cubeDim).ReferencedDimension, (DatabaseDimension)null);
		}

        #endregion

        #region IDimensionMember Members

        /// <summary>
        /// Adds a member reference to a subset inside the owning dimension's open, edit, commit
        /// cycle. A result other than NoError raises Failed, which the catch turns into a cancel of
        /// the dimension.
        /// </summary>
        internal void AddReferenceItem(Subset subset, Api.Member member)
        {
            uint dimensionId = ((InternalObject)subset.Dimension).InternalId;

            if (!IsEditable(MetaType.Dimension, dimensionId))
            {
                OpenMetaObject(MetaType.Dimension, dimensionId);
                AddTransactionObject(MetaType.Dimension, dimensionId);
            }

            try
            {
                AddMemberToSubsetOperation op = new AddMemberToSubsetOperation(subset, member);
                op.Execute(Connection, ConnectionContext);
                if (OperationResult.NoError != op.Result)
                {
                    OperationFailed();
                }

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.Dimension, dimensionId);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.Dimension, dimensionId);
                throw;
            }
        }

        /// <summary>
        /// Places the member under its parent in the hierarchy, or at the top when it has no
        /// parent, using the member's weight and no insert-after position.
        /// </summary>
        internal void AddToHierarchy(Api.Member mem)
        {
            uint dimensionId = ((InternalObject)mem.Dimension).InternalId;

            if (!IsEditable(MetaType.Dimension, dimensionId))
            {
                OpenMetaObject(MetaType.Dimension, dimensionId);
                AddTransactionObject(MetaType.Dimension, dimensionId);
            }

            try
            {
                String insertAfter = String.Empty;

                EditChildInHierarchy(MetaOperation.Added, HierarchyOperation.None, dimensionId,
                                    mem.Parent == null ? String.Empty : mem.Parent.Name, mem.Name, insertAfter, mem.Weight);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.Dimension, dimensionId);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.Dimension, dimensionId);
                throw;
            }
        }



		/// <summary>
		/// Sends the member as a Modified record under its dimension. The hint passed is
		/// 4294967294.
		/// </summary>
		internal void ApplyChanges(CubeMember member)
		{
			uint dimensionId = ((InternalObject)member.Dimension).InternalId;

			if (!IsEditable(MetaType.Dimension, dimensionId))
			{
				OpenMetaObject(MetaType.Dimension, dimensionId);
				AddTransactionObject(MetaType.Dimension, dimensionId);
			}

			try
			{
				uint insertAtEnd = 4294967294;

				EditMetaObject(member.MetaType, MetaOperation.Modified, dimensionId, (Tcp.RW.IWrite)member, insertAtEnd);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.Dimension, dimensionId);
				}
			}
			catch
			{
				CancelMetaObject(MetaType.Dimension, dimensionId);
				throw;
			}
		}
        

		/// <summary>
		/// Changes the member's hierarchy placement and weight by name, rather than sending the
		/// member record.
		/// </summary>
		internal void ApplyChanges(Api.Member member)
        {
            uint dimensionId = ((InternalObject)member.Dimension).InternalId;

            if (!IsEditable(MetaType.Dimension, dimensionId))
            {
                OpenMetaObject(MetaType.Dimension, dimensionId);
                AddTransactionObject(MetaType.Dimension, dimensionId);
            }

            try
            {
                String insertAfter = String.Empty;

                EditChildInHierarchy(MetaOperation.Modified, HierarchyOperation.None, dimensionId,
                                    member.Parent == null ? String.Empty : member.Parent.Name, member.Name, insertAfter, member.Weight);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.Dimension, dimensionId);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.Dimension, dimensionId);
                throw;
            }
        }

        /// <summary>
        /// Fetches the member record by name within the dimension, raising Failed if it is missing,
        /// and sends it back as a delete.
        /// </summary>
        internal void Delete(Api.Member member)
        {
			uint dimensionId = ((InternalObject)member.Dimension).InternalId;

            if (!IsEditable(MetaType.Dimension, dimensionId))
            {
                OpenMetaObject(MetaType.Dimension, dimensionId);
                AddTransactionObject(MetaType.Dimension, dimensionId);
            }

            try
            {
                BaseMetaData resultMetaData = MetaObjectFromName(MetaType.Member, member.Name, true, dimensionId);

                EditMetaObject(MetaType.Member, MetaOperation.Deleted, dimensionId, resultMetaData);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.Dimension, dimensionId);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.Dimension, dimensionId);
                throw;
            }
        }

        /// <summary>
        /// DelRecurs removes the member from the hierarchy along with everything below it.
        /// </summary>
        internal void DeleteHierarchy(Api.Member member)
        {
            uint dimensionId = ((InternalObject)member.Dimension).InternalId;

            if (!IsEditable(MetaType.Dimension, dimensionId))
            {
                OpenMetaObject(MetaType.Dimension, dimensionId);
                AddTransactionObject(MetaType.Dimension, dimensionId);
            }

            try
            {
                EditChildInHierarchy(MetaOperation.Deleted, HierarchyOperation.DelRecurs, dimensionId, member.Parent == null ? String.Empty : member.Parent.Name,
                    member.Name, String.Empty, 0);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.Dimension, dimensionId);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.Dimension, dimensionId);
                throw;
            }
        }

        /// <summary>
        /// Asks for the count first; a reply of UInt32.MaxValue raises Failed. It then fetches
        /// parents one by one with 1-based indexes. For example, a count of 2 fetches indexes 1 and
        /// 2 into slots 0 and 1. An empty name raises Failed.
        /// </summary>
        internal String[] Parents(string dimId, string memberId)
        {
            OlapParentCountOperation op = new OlapParentCountOperation(dimId, memberId);
            op.Execute(Connection, ConnectionContext);

            if ((UInt32.MaxValue == op.ParentCount))
            {
                OperationFailed();
            }

            String[] parents = new String[op.ParentCount];

            OlapParentOperation op2 = new OlapParentOperation(dimId, memberId);
            op2.ParentIndex = 1; // start from 1 for parents

            while (op2.ParentIndex <= op.ParentCount)
            {
                op2.Execute(Connection, ConnectionContext);

                if (null == op2.ParentName || 0 == op2.ParentName.Length)
                {
                    OperationFailed();
                }

                parents[op2.ParentIndex - 1] = op2.ParentName;

                op2.ParentIndex++;
            }

            return parents;
        }

        #endregion

        #region IDimensionAliasGroup Members

		/// <summary>
		/// Builds the wire record from the API group and gives it a fresh key before adding it
		/// under the dimension.
		/// </summary>
		internal void AddItem(CubeAliasGroup ag)
		{
            uint dimensionId = ((InternalObject)ag.Dimension).InternalId;

            if (!IsEditable(MetaType.Dimension, dimensionId))
            {
                OpenMetaObject(MetaType.Dimension, dimensionId);
                AddTransactionObject(MetaType.Dimension, dimensionId);
            }

            try
            {
                Tcp.DTO.AliasGroup data = new Tcp.DTO.AliasGroup( ag );
                data.UniqueKey = GenerateUniqueKey();

                EditMetaObject(MetaType.AliasGroup, MetaOperation.Added, dimensionId, data);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.Dimension, dimensionId);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.Dimension, dimensionId);
                throw;
            }
        }
        #endregion

        #region IDimensionAlias Members

		/// <summary>
		/// Unlike AddItem(CubeAliasGroup), this checks the caller's role first. The dimension is
		/// reached through the alias's member.
		/// </summary>
		internal void AddItem(CubeAlias alias)
		{
			MustBeAdministratorOrOperationalAdministrator();

			uint dimensionId = ((InternalObject)alias.Member.Dimension).InternalId;

			if (!IsEditable(MetaType.Dimension, dimensionId))
			{
				OpenMetaObject(MetaType.Dimension, dimensionId);
				AddTransactionObject(MetaType.Dimension, dimensionId);
			}

			try
			{
				Tcp.DTO.Alias data = new Tcp.DTO.Alias( alias );
				data.UniqueKey = GenerateUniqueKey();

				EditMetaObject(MetaType.Alias, MetaOperation.Added, dimensionId, data);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.Dimension, dimensionId);
				}
			}
			catch
			{
				CancelMetaObject(MetaType.Dimension, dimensionId);
				throw;
			}
		}

		#endregion

        #region IHierarchy Members

		/// <summary>
		/// The names "ALL" and "Subset" are refused; the comparison is exact and case-sensitive.
		/// </summary>
		internal void AddItem(Subset subset)
		{
			if( subset.Name == "ALL" || subset.Name == "Subset" )
			{
				OperationFailed();
			}


			uint dimensionId = ((InternalObject)subset.Dimension).InternalId;

			if (!IsEditable(MetaType.Dimension, dimensionId))
			{
				OpenMetaObject(MetaType.Dimension, dimensionId);
				AddTransactionObject(MetaType.Dimension, dimensionId);
			}

			try
			{
				SaveDimensionSubset(0, dimensionId, subset.Name);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.Dimension, dimensionId);
				}

			}
			catch
			{
				CancelMetaObject(MetaType.Dimension, dimensionId);
				throw;
			}
		}

		/// <summary>
		/// Deletes the subset by name within its dimension's edit cycle.
		/// </summary>
		internal void Delete(Subset subset)
		{
			uint dimensionId = ((InternalObject)subset.Dimension).InternalId;

			if (!IsEditable(MetaType.Dimension, dimensionId))
			{
				OpenMetaObject(MetaType.Dimension, dimensionId);
				AddTransactionObject(MetaType.Dimension, dimensionId);
			}

			try
			{
				DeleteDimensionSubset(dimensionId, subset.Name);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.Dimension, dimensionId);
				}

			}
			catch
			{
				CancelMetaObject(MetaType.Dimension, dimensionId);
				throw;
			}
		}

		/// <summary>
		/// Removes one member from a subset by name, the inverse of AddReferenceItem.
		/// </summary>
		internal void DeleteReference(Subset subset, Api.Member member)
		{
			uint dimensionId = ((InternalObject)subset.Dimension).InternalId;

			if (!IsEditable(MetaType.Dimension, dimensionId))
			{
				OpenMetaObject(MetaType.Dimension, dimensionId);
				AddTransactionObject(MetaType.Dimension, dimensionId);
			}

			try
			{
				DeleteMemberFromSubset(dimensionId, subset.Name, member.Name);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.Dimension, dimensionId);
				}
			}
			catch
			{
				CancelMetaObject(MetaType.Dimension, dimensionId);
				throw;
			}
		}

		#endregion

        #region IPropertyGroup Members

        /// <summary>
        /// Sets the group's internal id to a fresh key before sending it, so the API object and the
        /// server record share the key.
        /// </summary>
        internal void AddItem(CubePropertyGroup group)
        {
            uint dimensionId = ((InternalObject)group.Dimension).InternalId;

            if (!IsEditable(MetaType.Dimension, dimensionId))
            {
                OpenMetaObject(MetaType.Dimension, dimensionId);
                AddTransactionObject(MetaType.Dimension, dimensionId);
            }

            try
            {
                ((Identity)group).InternalId = GenerateUniqueKey();
                EditMetaObject(MetaType.PropertyGroup, MetaOperation.Added, dimensionId, (Tcp.RW.IWrite)group);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.Dimension, dimensionId);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.Dimension, dimensionId);
                throw;
            }
        }

		/// <summary>
		/// Same as the property group case, with the meta type taken from the property itself.
		/// </summary>
		internal void AddItem(CubeProperty prop)
		{
			uint dimensionId = ((InternalObject)prop.Group.Dimension).InternalId;

			if (!IsEditable(MetaType.Dimension, dimensionId))
			{
				OpenMetaObject(MetaType.Dimension, dimensionId);
				AddTransactionObject(MetaType.Dimension, dimensionId);
			}

			try
			{
				((Identity)prop).InternalId = GenerateUniqueKey();
				EditMetaObject(prop.MetaType, MetaOperation.Added, dimensionId, (Tcp.RW.IWrite)prop);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.Dimension, dimensionId);
				}
			}
			catch
			{
				CancelMetaObject(MetaType.Dimension, dimensionId);
				throw;
			}
		}

        #endregion

		#region ISecurityInternal Members
		/// <summary>
		/// For each access record on the cube, finds the principal whose internal id equals the
		/// record's GroupId and copies that principal's Id onto the record. A record with no
		/// matching principal throws garroRenException. The search is linear, so the cost is
		/// records times principals.
		/// </summary>
		internal Tcp.DTO.MetaObjectSecurity[] CubeSecurities(Api.Cube cube, GarroRen.Impl.SecurityPrincipals principals)
		{
			MustBeAdministratorOrOperationalAdministrator();

			ArrayList metaObjectSecurities = MetaObjects(MetaType.MetaSecurity, 0, maxItemCount, ((InternalObject)cube).InternalId, 0, cube.MetaType);
			Tcp.DTO.MetaObjectSecurity[] securities = new MetaObjectSecurity[metaObjectSecurities.Count];
			for (int i = 0; i < metaObjectSecurities.Count; ++i)
			{
				securities[i] = (Tcp.DTO.MetaObjectSecurity)metaObjectSecurities[i];
				int j = 0;
				while (j < principals.Count && ((InternalObject)principals[j]).InternalId != securities[i].GroupId)
				{
					j++;
				}
				if (j < principals.Count)
				{
					securities[i].Id = principals[j].Id;
				}
				else
				{
					throw new garroRenException("exPrincipalIdAbsent");
				}
			}
			return securities;
		}

		/// <summary>
		/// Same matching as CubeSecurities, for a dimension's access records.
		/// </summary>
		internal Tcp.DTO.MetaObjectSecurity[] DimensionSecurities(Api.Dimension dim, GarroRen.Impl.SecurityPrincipals principals)
		{
			MustBeAdministratorOrOperationalAdministrator();
			ArrayList metaObjectSecurities = MetaObjects(MetaType.MetaSecurity, 0, maxItemCount, ((InternalObject)dim).InternalId, 0, dim.MetaType);
			Tcp.DTO.MetaObjectSecurity[] securities = new MetaObjectSecurity[metaObjectSecurities.Count];
			for (int i = 0; i < metaObjectSecurities.Count; ++i)
			{
				securities[i] = (Tcp.DTO.MetaObjectSecurity)metaObjectSecurities[i];
				int j = 0;
				while (j < principals.Count && ((InternalObject)principals[j]).InternalId != securities[i].GroupId)
				{
					j++;
				}
				if (j < principals.Count)
				{
					securities[i].Id = principals[j].Id;
				}
				else
				{
					throw new garroRenException("exPrincipalIdAbsent");
				}
			}

			return securities;
		}

		/// <summary>
		/// Same matching as CubeSecurities, for a slice's access records.
		/// </summary>
		internal Tcp.DTO.MetaObjectSecurity[] SliceSecurities(Api.Slice slice, GarroRen.Impl.SecurityPrincipals principals)
		{
			MustBeAdministratorOrOperationalAdministrator();

			ArrayList metaObjectSecurities = MetaObjects(MetaType.MetaSecurity, 0, maxItemCount, ((InternalObject)slice).InternalId, 0, slice.MetaType);
			Tcp.DTO.MetaObjectSecurity[] securities = new MetaObjectSecurity[metaObjectSecurities.Count];
			for (int i = 0; i < metaObjectSecurities.Count; ++i)
			{
				securities[i] = (Tcp.DTO.MetaObjectSecurity)metaObjectSecurities[i];
				int j = 0;
				while (j < principals.Count && ((InternalObject)principals[j]).InternalId != securities[i].GroupId)
				{
					j++;
				}
				if (j < principals.Count)
				{
					securities[i].Id = principals[j].Id;
				}
				else
				{
					throw new garroRenException("exPrincipalIdAbsent");
				}
			}

			return securities;
		}

        #endregion

        #region ISecurityPrincipal Members

        /// <summary>
        /// Returns the cube's fact-security rules as wire records, after the role check.
        /// </summary>
        internal Tcp.DTO.DataSecurity[] DataSecurityRules(Api.Cube parent)
		{
			MustBeAdministratorOrOperationalAdministrator();

            ArrayList dataSecurityRules = MetaObjects(MetaType.DataSecurity, 0, maxItemCount, ((InternalObject)parent).InternalId, 0, MetaType.Cube);
			DataSecurity[] securities = new DataSecurity[dataSecurityRules.Count];
			for (int i = 0; i < dataSecurityRules.Count; ++i)
			{
				securities[i] = (Tcp.DTO.DataSecurity)dataSecurityRules[i];
			}

			return securities;
		}

		/// <summary>
		/// Builds the record from the API principal and sends it under no parent.
		/// </summary>
		internal void AddItem(GarroRen.Impl.SecurityPrincipal principal)
		{
			MustBeAdministratorOrOperationalAdministrator();

			Tcp.DTO.SecurityGroup data = new Tcp.DTO.SecurityGroup(principal);

			// The new principal keeps its key: memberships and rights name it by that key.
			principal.InternalId = data.UniqueKey = GenerateUniqueKey();

			EditMetaObject(MetaType.SecurityGroup, MetaOperation.Added, 0, data);

			if (InTransaction)
			{
				AddTransactionObject(MetaType.SecurityGroup, data.UniqueKey);
			}
			else
			{
				UpdateMetaObject(MetaType.SecurityGroup, data.UniqueKey);
			}
		}

		/// <summary>
		/// A membership record of type Group links user and group by their internal ids. Adding to
		/// group 4294967294, the value of administratorGroupId, needs a full administrator.
		/// </summary>
		internal void AddItem(Api.SecurityGroupUser user)
		{
			MustBeAdministratorOrOperationalAdministrator();

			uint userId = ((InternalObject)user.User).InternalId;
			uint groupId = ((InternalObject)user.Group).InternalId;

			if (groupId == 4294967294)
			{
				MustBeAdministrator();
			}
			
			Tcp.DTO.SecurityGroup data = new Tcp.DTO.SecurityGroup();

			data.UniqueKey = GenerateUniqueKey();
			data.Type = PrincipalType.Group;
			data.ParentGroupId = groupId;
			data.UserId = userId;

			EditMetaObject(MetaType.SecurityGroup, MetaOperation.Added, 0, data);

			if (InTransaction)
			{
				AddTransactionObject(MetaType.SecurityGroup, data.UniqueKey);
			}
			else
			{
				UpdateMetaObject(MetaType.SecurityGroup, data.UniqueKey);
			}
		}

		/// <summary>
		/// Does nothing unless the principal reports a change. Otherwise it sends the whole
		/// principal as a Modified record within the usual open, edit, commit cycle.
		/// </summary>
		internal void ApplyChanges(GarroRen.Impl.SecurityPrincipal principal)
		{
			MustBeAdministratorOrOperationalAdministrator();

			if (principal.IsModified)
			{
				uint principalId = ((InternalObject)principal).InternalId;

				if (!IsEditable(MetaType.SecurityGroup, principalId))
				{
					OpenMetaObject(MetaType.SecurityGroup, principalId);
					AddTransactionObject(MetaType.SecurityGroup, principalId);
				}

				try
				{
					Tcp.DTO.SecurityGroup data = new Tcp.DTO.SecurityGroup( principal );

					EditMetaObject(MetaType.SecurityGroup, MetaOperation.Modified, principalId, data);

					if (!InTransaction)
					{
						UpdateMetaObject(MetaType.SecurityGroup, principalId);
					}
				}
				catch
				{
					CancelMetaObject(MetaType.SecurityGroup, principalId);
					throw;
				}
			}
		}

		/// <summary>
		/// Protected ids are checked by principal type: the user id uint.MaxValue, and the
		/// administrator and operational administrator group ids. Then the principal record is
		/// deleted within the usual cycle.
		/// </summary>
		internal void Delete(GarroRen.Impl.SecurityPrincipal principal)
		{
			MustBeAdministratorOrOperationalAdministrator();

			uint principalId = ((InternalObject)principal).InternalId;
            PrincipalType principalType = principal.Type;
            
            switch ( principalType )
			{
				case PrincipalType.User:
					{
						if( uint.MaxValue == principalId )
                        {
                        	SelrotoException.RaiseExceptionFromResource("CannotDeleteAdministratorUser");
                        }
                        break;
					}
				case PrincipalType.Group:
					{
						switch( principalId )
						{
                            case administratorGroupId:
                            {
                                SelrotoException.RaiseExceptionFromResource("CannotDeleteAdministratorGroup");
                                break;
                            }
							case operationalAdministratorGroupId:  
                            {
                                SelrotoException.RaiseExceptionFromResource("CannotDeleteOperationalAdministratorGroup");
                                break;
                            }
    					}
    					break;
					}

			}

			if (!IsEditable(MetaType.SecurityGroup, principalId))
			{
				OpenMetaObject(MetaType.SecurityGroup, principalId);
				AddTransactionObject(MetaType.SecurityGroup, principalId);
			}

			try
			{
				Tcp.DTO.SecurityGroup data = new Tcp.DTO.SecurityGroup( principal );

				EditMetaObject(MetaType.SecurityGroup, MetaOperation.Deleted, principalId, data);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.SecurityGroup, principalId);
				}
			}
			catch
			{
				CancelMetaObject(MetaType.SecurityGroup, principalId);
				throw;
			}
		}

		/// <summary>
		/// The pair 4294967295 and 4294967294, the values of administratorUserId and
		/// administratorGroupId, is refused, so the factory administrator stays in the
		/// Administrators group. The membership record is locked and deleted under its own key.
		/// </summary>
		internal void Delete(Api.SecurityGroupUser user)
		{
			MustBeAdministratorOrOperationalAdministrator();

            uint userId = ((InternalObject)user.User).InternalId;
            uint groupId = ((InternalObject)user.Group).InternalId;

			if (userId == 4294967295 && groupId == 4294967294)
			{
				SelrotoException.RaiseExceptionFromResource("CannotDeleteAdministratorUserFromGroup");
			}

			Tcp.DTO.SecurityGroup data = new Tcp.DTO.SecurityGroup( user );

			if (!IsEditable(MetaType.SecurityGroup, data.UniqueKey))
			{
				OpenMetaObject(MetaType.SecurityGroup, data.UniqueKey);
				AddTransactionObject(MetaType.SecurityGroup, data.UniqueKey);
			}

			try
			{
				EditMetaObject(MetaType.SecurityGroup, MetaOperation.Deleted, data.UniqueKey, data);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.SecurityGroup, data.UniqueKey);
				}
			}
			catch
			{
				CancelMetaObject(MetaType.SecurityGroup, data.UniqueKey);
				throw;
			}
		}

		/// <summary>
		/// The three access-right entry points differ only in the operation passed to
		/// ModifyAccessRight.
		/// </summary>
		internal void AddItem(Api.AccessRight item)
		{
			ModifyAccessRight(item, MetaOperation.Added);
		}

		internal void ApplyChanges(Api.AccessRight item)
		{
			ModifyAccessRight(item, MetaOperation.Modified);
		}

		internal void Delete(Api.AccessRight item)
		{
			ModifyAccessRight(item, MetaOperation.Deleted);
		}
		// Common code
		private void ModifyAccessRight(Api.AccessRight item, MetaOperation operation)
		{
			MustBeAdministratorOrOperationalAdministrator();

			MetaType itemType;
			if (item is GarroRen.Impl.CubeAccessRightGroup)
			{
				itemType = MetaType.Cube;
			}
			else if (item is GarroRen.Impl.DimensionAccessRightGroup)
			{
				itemType = MetaType.Dimension;
			}
			else if (item is GarroRen.Impl.SliceAccessRightGroup)
			{
				itemType = MetaType.Slice;
			}
			else
			{
				throw new ArgumentException();
			}
			uint targetId = ((InternalObject)item.Target).InternalId;

			if (!IsEditable(itemType, targetId))
			{
				OpenMetaObject(itemType, targetId);
				AddTransactionObject(itemType, targetId);
			}

			try
			{
				Tcp.DTO.MetaObjectSecurity data = new Tcp.DTO.MetaObjectSecurity( item );
				EditMetaObjectSecurity(itemType, operation, targetId, data);

				if (!InTransaction)
				{
					UpdateMetaObject(itemType, targetId);
				}
			}
			catch
			{
				CancelMetaObject(itemType, targetId);
				throw;
			}

		}

		#endregion

		#region IFactSecurity Members

		/// <summary>
		/// The cube is opened before the rule is built, and the key is assigned outside the try, so
		/// a key request failure does not cancel the cube.
		/// </summary>
		internal void AddItem( Api.FactSecurity item )
		{
			MustBeAdministratorOrOperationalAdministrator();

			uint cubeId = ((InternalObject)item.Cube).InternalId;

			if (!IsEditable(MetaType.Cube, cubeId))
			{
				OpenMetaObject(MetaType.Cube, cubeId);
				AddTransactionObject(MetaType.Cube, cubeId);
			}

			Tcp.DTO.DataSecurity data = new Tcp.DTO.DataSecurity(item);

			// The new rule keeps its key: a later change or delete names it by that key.
			((GarroRen.Impl.FactSecurity)item).InternalId = data.UniqueKey = GenerateUniqueKey();

			try
			{
				EditMetaObject(MetaType.DataSecurity, MetaOperation.Added, cubeId, data);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.Cube, cubeId);
				}
			}
			catch
			{
				CancelMetaObject(MetaType.Cube, cubeId);
				throw;
			}
		}

		/// <summary>
		/// Does nothing unless the rule reports a change; otherwise it resends the whole rule under
		/// its cube.
		/// </summary>
		internal void ApplyChanges(Api.FactSecurity item)
		{
			MustBeAdministratorOrOperationalAdministrator();

			if (item.IsModified)
			{
				uint cubeId = ((InternalObject)item.Cube).InternalId;

				Tcp.DTO.DataSecurity data = new Tcp.DTO.DataSecurity(item);

				if (!IsEditable(MetaType.Cube, cubeId))
				{
					OpenMetaObject(MetaType.Cube, cubeId);
					AddTransactionObject(MetaType.Cube, cubeId);
				}

				try
				{
					EditMetaObject(MetaType.DataSecurity, MetaOperation.Modified, cubeId, data);

					if (!InTransaction)
					{
						UpdateMetaObject(MetaType.Cube, cubeId);
					}
				}
				catch
				{
					CancelMetaObject(MetaType.Cube, cubeId);
					throw;
				}
			}
		}

		/// <summary>
		/// The rule is rebuilt from the API item and deleted under the cube, within the usual open,
		/// edit, commit cycle.
		/// </summary>
		internal void Delete(Api.FactSecurity item)
		{
			MustBeAdministratorOrOperationalAdministrator();

			uint cubeId = ((InternalObject)item.Cube).InternalId;
			Tcp.DTO.DataSecurity data = new Tcp.DTO.DataSecurity(item);

			if (!IsEditable(MetaType.Cube, cubeId))
			{
				OpenMetaObject(MetaType.Cube, cubeId);
				AddTransactionObject(MetaType.Cube, cubeId);
			}
			try
			{
				EditMetaObject(MetaType.DataSecurity, MetaOperation.Deleted, cubeId, data);

				if (!InTransaction)
				{
					UpdateMetaObject(MetaType.Cube, cubeId);
				}
			}
			catch
			{
				CancelMetaObject(MetaType.Cube, cubeId);
				throw;
			}
		}
		
		#endregion
		#region ISecurityAccess Members

        public FactAccess GetAccessToPoint(Api.CubeAccessRightGroup item, Api.Coordinate factPoint)
        {
            return GetAccessToPoint(item.Target, item.Principal, factPoint);
        }

        /// <summary>
        /// Sends target, principal and point, and parses the server's access string into FactAccess
        /// ignoring case. An unknown string raises Failed.
        /// </summary>
        public FactAccess GetAccessToPoint(Api.Meta target, Api.SecurityPrincipal principal, Api.Coordinate factPoint)
        {
            OlapFactSecurityPrivilegesOperation op = new OlapFactSecurityPrivilegesOperation(target.Name, principal.Name, new Variant(factPoint));
            op.Execute(Connection, ConnectionContext);
            selroTo.Api.FactAccess accessRight = default(selroTo.Api.FactAccess);
            try
            {
                accessRight = (FactAccess)Enum.Parse(typeof(FactAccess), (String)op.Access, true);
            }
            catch
            {
                OperationFailed();
            }
            return accessRight;
        }

		#endregion

        #region ICubeFactData Members

		/// <summary>
		/// An empty point list returns an empty array without any server call. Every point must
		/// have one entry per cube dimension, and a null member is sent as id 0. The values come
		/// back in point order.
		/// </summary>
		public Api.FactDataArray BulkReadData(Api.Cube cube, Api.Coordinates factPoints)
		{
			selroTo.GarroRen.Impl.FactDataArray result = new selroTo.GarroRen.Impl.FactDataArray();

			if( factPoints.Count == 0 )
			{
				return result;
			}

			uint[] cubeDimensionIds = new uint[cube.Dimensions.Count];

			for( int i = 0; i < cube.Dimensions.Count; ++i )
			{
				cubeDimensionIds[i] = ((InternalObject)cube.Dimensions[i]).InternalId;
			}

			uint[][] pointMemberIds = new uint[factPoints.Count][];
			
			for( int i = 0; i < factPoints.Count; ++i )
			{
				if ( factPoints[i].Count != cubeDimensionIds.Length ) 
				{
					OperationFailed();
				}

				Api.Coordinate coordinate = factPoints[i];
				uint[] pointIds = new uint[ coordinate.Count ];

				for( int j = 0; j < pointIds.Length; ++j )
				{
                    pointIds[j] = null == coordinate[j] ? 0 : ((InternalObject)coordinate[j]).InternalId;
				}

				pointMemberIds[i] = pointIds;
			}

			// A cloned context with a new ObjectReference keeps this query apart from grids on the
			// same connection. The finally block always destroys it.
			Tcp.DTO.ConnectionContext connCtxt = (ConnectionContext)ConnectionContext.Clone();
			connCtxt.ObjectReference = Registry.ApplicationUniqueId.Next;

			// Init read data of points
            NewQueryPointsOperation newQueryPointsOperation = new NewQueryPointsOperation(((InternalObject)cube).InternalId, cubeDimensionIds);
			
			newQueryPointsOperation.Execute(Connection, connCtxt);

			try
			{
				// Get the values
                GetValueListOperation getValueListOperation = new GetValueListOperation(pointMemberIds);

				getValueListOperation.Execute(Connection, connCtxt);

				// A reply that does not hold exactly one value per requested point raises Failed.
				if( getValueListOperation.Values.Length != factPoints.Count )
				{
					OperationFailed();
				}

				// Non-error values consume fact points in order; an error value yields an empty
				// FactData. For example, values [ok, ERR, ok] with points [f0, f1] give [f0,
				// empty, f1].
				int valueIndex   = 0;
				int coordIndex = 0;
				
				while( valueIndex < getValueListOperation.Values.Length )
				{
					Tcp.DTO.Value value = getValueListOperation.Values[valueIndex];

					if(  value.Type != Tcp.DTO.ValueType.ERR )
					{
						result.Add( Converter.Convert( (Tcp.DTO.FactData) getValueListOperation.FactPoints[coordIndex++] ) );
					}
					else
					{
						result.Add( Converter.Convert( new selroTo.Tcp.DTO.FactData() ) );
					}

					valueIndex++;
				}

				return result;
			}
			finally
			{
				// Destroy read data of points
                DeleteQueryPointsOperation deleteQueryPointsOperation = new DeleteQueryPointsOperation();

				deleteQueryPointsOperation.Execute(Connection, connCtxt);
			}
		}

		/// <summary>
		/// A double or string reply is converted. A server error raises Failed. Any other variant
		/// type trips Trace.Assert and returns the default FactValue.
		/// </summary>
		public Api.FactValue Read(string cubeName, Api.Coordinate factPoint)
        {
            OlapReadOperation op = new OlapReadOperation(cubeName, factPoint);
            op.Execute(Connection, ConnectionContext);

            selroTo.Api.FactValue value = new selroTo.Api.FactValue();

            switch (op.FactData.Type)
            {
                case selroTo.Tcp.DTO.VariantType.VT_R8: value = (selroTo.Api.FactValue)(double)op.FactData; break;
                case selroTo.Tcp.DTO.VariantType.VT_BSTR: value = (selroTo.Api.FactValue)(String)op.FactData; break;
                case selroTo.Tcp.DTO.VariantType.VT_ERROR: OperationFailed(); break;
                default:
                    Trace.Assert(false);
                    break;
            }

            return value;
        }

        /// <summary>
        /// Needs the EditData license feature and a non-empty coordinate. The write's reply is not
        /// checked.
        /// </summary>
        public void Write(string cubeName, Api.Coordinate factPoint, FactValue factValue)
        {

            CheckFeature(Feature.EditData);

            if (factPoint.Count == 0)
            {
                OperationFailed();
            }

            OlapWriteOperation op = new OlapWriteOperation(cubeName, (Variant)factValue, factPoint);
            op.Execute(Connection, ConnectionContext);
        }

        #endregion

        #region ICubeDrillThrough Members

		/// <summary>
		/// The coordinate must name one member per cube dimension, and a relational drill-through
		/// needs a cube built from a relational source. Member names are resolved to ids within
		/// each dimension, in cube order, into a single point.
		/// </summary>
		public Api.DrillThroughResult DrillThrough(Api.Cube apiCube, Api.Coordinate factPoint, DrillThroughFlags flags, Api.IStringCollection drillThroughFields)
        {
            Tcp.DTO.Cube cube = (Tcp.DTO.Cube)MetaObjectFromName(MetaType.Cube, apiCube.Name, true);

            if (cube.CubeDimensions.Length != factPoint.Count)
            {
                OperationFailed();
            }

            if (flags.ToRelationalSource && !cube.FromRelationalSource)
            {
                OperationFailed();
            }

            DispSelectedRange coordinateFlags = new DispSelectedRange(flags);

            // Explicit field names are sent only when the collection is non-empty; otherwise the
            // server's default fields apply.
            if (null != drillThroughFields && 0 < drillThroughFields.Count)
            {
                coordinateFlags.HasDrillThroughFields = true;
                coordinateFlags.DrillThroughFields = drillThroughFields.ToArray();
            }
            else
            {
                coordinateFlags.HasDrillThroughFields = false;
            }

            coordinateFlags.DimensionIds = new uint[cube.CubeDimensions.Length];

            for (int i = 0; i < cube.CubeDimensions.Length; ++i)
            {
                coordinateFlags.DimensionIds[i] = cube.CubeDimensions[i].DimensionId;
            }

            coordinateFlags.Points = new uint[1][];
            coordinateFlags.Points[0] = new uint[factPoint.Count];
            
            for (int i = 0; i < factPoint.Count; ++i)
            {
                coordinateFlags.Points[0][i] = ObjectIdFromName(MetaType.Member, factPoint[i].Name, coordinateFlags.DimensionIds[i]);
            }

            // The reply's records are read with their members looked up by id in the cube's
            // dimensions: load those now, not from the middle of the reply.
            foreach (Api.CubeDimension dimension in apiCube.Dimensions)
                _ = dimension.Members.Count;

            DrillThroughOperation op = new DrillThroughOperation(apiCube, coordinateFlags, flags.ToRelationalSource);

            op.Execute(Connection, ConnectionContext);

            if (!op.Result)
            {
                OperationFailed();
            }

            // The wire result is rebuilt as API objects against the same cube.
            return ConvertDrillThroughResult(apiCube, op.DrillThroughResult);
        }

        #endregion
    }
}
