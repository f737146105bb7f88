/*
 * Specializes the alias group proxy for a cube dimension, returning CubeMember and CubeAliases
 * where the base returns plain types. The same CubeDimension is stored here and passed to the
 * base, so the inherited RestoreItem and the cube members see one dimension. Its Aliases getter
 * follows the base pattern: it creates the CubeAliases proxy once and re-points it at the current
 * wrapped collection on every later read.
 */
using System.Runtime.InteropServices;
using obneDor;
using selroTo.GarroRen;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.ProxyObjects
{
    [ComDefaultInterface(typeof(_CubeAliasGroup))]
    [ComSourceInterfaces(typeof(_NotifyObject))]
    [ComVisible(true)]
    public class CubeAliasGroup
        :
        AliasGroup,

        selroTo.Api.CubeAliasGroup,
        _CubeAliasGroup,
        _Meta
	{

		/// <summary>
		/// Link on parent dimension
		/// </summary>
		CubeDimension dimension;

		/// <summary>
		/// Link on branches that belongs to 
		/// this alias group
		/// </summary>
		CubeAliases aliases;

		/// <summary>
		/// Initializes a new instance of the <see cref="CubeAliasGroup"/> class.
		/// </summary>
		public CubeAliasGroup(CollectionProxy parentCollection)
			: base(parentCollection)
		{
		}

        public CubeAliasGroup(CubeDimension dimension, CollectionProxy parentCollection, selroTo.Api.CubeAliasGroup wrappedAliasGroup)
			: base(dimension, parentCollection, wrappedAliasGroup)
		{
			this.dimension = dimension;
		}

		internal new selroTo.Api.CubeAliasGroup WrappedObject
		{
			get { return (selroTo.Api.CubeAliasGroup)base.WrappedObject; }
			set { base.WrappedObject = value; }
		}


        public selroTo.Api.CubeMember AliasToMember(string strAlias)
		{
			ValidateItem();
			return dimension.EnsureMember(WrappedObject.AliasToMember(strAlias));
		}

        public selroTo.Api.CubeAliases Aliases
		{
			get
			{
				ValidateItem();
				if (aliases == null)
				{
					// The proxy is created on first read and kept, so every later read returns the
					// same CubeAliases instance with a refreshed wrapped collection.
					aliases = new CubeAliases(dimension, this, WrappedObject.Aliases);
				}
				else
				{
					aliases.WrappedObject = WrappedObject.Aliases;
				}
				return aliases;
			}
		}

        public selroTo.Api.CubeDimension Dimension
		{
			get
			{
				ValidateItem();
				return dimension;
			}
		}

		#region ICubeAliasGroup Members

        /// <summary>
        /// Re-implementing these members makes callers that hold the plain AliasGroup interface
        /// receive the cube collection and cube dimension.
        /// </summary>
        selroTo.Api.Aliases selroTo.Api.AliasGroup.Aliases
        {
            get { return Aliases; }
        }

        selroTo.Api.Dimension selroTo.Api.AliasGroup.Dimension
        {
            get { return Dimension; }
        }

		#endregion

		#region _CubeAliasGroup Members

        _CubeMember _CubeAliasGroup.AliasToMember(string strAlias)
        {
            return (_CubeMember)AliasToMember(strAlias);
        }

        _CubeAliases _CubeAliasGroup.Aliases
        {
            get { return (_CubeAliases)Aliases; }
        }

        _CubeDimension _CubeAliasGroup.Dimension
        {
            get { return (_CubeDimension) Dimension; }
        }

		obneDor.MetaType _Meta.MetaType
		{
            get { return (obneDor.MetaType)MetaType; }
        }

        obneDor.MetaType _CubeAliasGroup.MetaType
        {
            get { return (obneDor.MetaType)MetaType; }
        }

		#endregion
	}
}
