/*
 * Holds the fixed English texts this implementation uses to describe its metadata objects and
 * collections, and the provider strings it accepts. Collection classes return these texts from
 * ContainingElementKind and TargetCollectionKind; for example, a cube member's children report
 * MEMBER and CUBE_CHILD_MEMBERS. The two message templates take such kinds as their first and
 * third arguments. PROVIDERS pairs each provider name from Api.Provider with the same version,
 * culture and public key token text.
 */
namespace selroTo.GarroRen.Impl 
{
	using selroTo.Api;

	/// <summary>
	/// Every member is static, so the class only groups shared values and is never needed as an
	/// instance.
	/// </summary>
	class Localization
	{
		/// <summary>
		/// Provider allowed to work with this implementation.
		/// </summary>
		public static string[] PROVIDERS = new string[] { Api.Provider.selroToAdo+", Version="+ "7.1.3.49"+", Culture=neutral, PublicKeyToken=9816a6fb814b0b7d",
															Api.Provider.selroTo+", Version="+ "7.1.3.49"+", Culture=neutral, PublicKeyToken=9816a6fb814b0b7d" };

		public static readonly string SERVER = "server";
		public static readonly string SERVERS = "servers";

		public static readonly string DATABASE = "database";
		public static readonly string DATABASES = "databases";

		public static readonly string DATABASE_INFO = "database info";
		public static readonly string DATABASES_INFO = "databases info";

		public static readonly string CUBE = "cube";
		public static readonly string CUBES = "cubes";

		public static readonly string DIMENSION = "dimension";
		/// <summary>
		/// Database-side collection kinds carry the Database_ prefix and cube-side ones the CUBE_
		/// prefix, matching the two families of metadata classes.
		/// </summary>
		public static readonly string Database_DIMENSIONS = "dimensions";
		public static readonly string CUBE_DIMENSIONS = "cube dimensions";

		public static readonly string SLICE_DIMENSIONS = "slice dimensions";

		public static readonly string SLICE = "slice";
		public static readonly string SLICES = "slices";

		public static readonly string SLICING_CONDITION = "slicing condition";
		public static readonly string SLICING_CONDITIONS = "slicing conditions";

		public static readonly string AXIS = "axis";
		public static readonly string AXES = "axes";

		/// <summary>
		/// The element kind reported both by the cube child collection and by the database member
		/// collection.
		/// </summary>
		public static readonly string MEMBER = "member";
		/// <summary>
		/// The collection kind for the list of all members of a database dimension.
		/// </summary>
		public static readonly string Database_ALL_MEMBERS = "dimension members";
		public static readonly string CUBE_ALL_MEMBERS = "cube dimension members";
		public static readonly string Database_ROOT_MEMBERS = "dimension root members";
		public static readonly string CUBE_ROOT_MEMBERS = "cube dimension root members";
		/// <summary>
		/// Database and cube child collections share the same text, so a message that names this
		/// kind reads the same for both.
		/// </summary>
		public static readonly string Database_CHILD_MEMBERS = "child members";
		public static readonly string CUBE_CHILD_MEMBERS = "child members";
		public static readonly string Database_SUBSET_MEMBERS = "subset members";
		public static readonly string CUBE_SUBSET_MEMBERS = "cube subset members";
		public static readonly string COORDINATE_MEMBERS = "coordinate members";

		public static readonly string SUBSET = "subset";
		public static readonly string Database_SUBSETS = "subsets";
		public static readonly string CUBE_SUBSETS = "cube subsets";

		public static readonly string ALIAS_GROUP = "alias group";
		public static readonly string Database_ALIAS_GROUPS = "alias groups";
		public static readonly string CUBE_ALIAS_GROUPS = "cube alias groups";

		public static readonly string PROPERTY_GROUP = "property group";
		public static readonly string Database_PROPERTY_GROUPS = "property groups";
		public static readonly string CUBE_PROPERTY_GROUPS = "cube property groups";

		public static readonly string ALIAS = "alias";
		public static readonly string Database_ALIASES = "aliases";
		public static readonly string CUBE_ALIASES = "cube aliases";

		public static readonly string PROPERTY = "property";
		public static readonly string Database_PROPERTIES = "properties";
		public static readonly string CUBE_PROPERTIES = "cube properties";

		/// <summary>
		/// Uses composite format placeholders: {0} is an element kind, {1} the id that was sought
		/// and {2} a collection kind. With MEMBER, "X" and CUBE_CHILD_MEMBERS, it says that a
		/// member object with the 'X' id was not found in the collection of child members.
		/// </summary>
		public static readonly string KEY_NOT_FOUND_MESSAGE = "Metadata object was not found; (Details: {0} object with the '{1}' id was not found in the collection of {2})";

		/// <summary>
		/// Same layout as the message above, but {1} holds the id expression that failed to resolve
		/// rather than a plain id.
		/// </summary>
		public static readonly string KEYEXPR_NOT_RESOLVED_MESSAGE = "Metadata object was not resolved; (Details: {0} object requested by '{1}' expression was not resolved within the collection of {2})";

        public static readonly string SECURITY = "security";
		public static readonly string PRINCIPAL = "security principal";
		public static readonly string PRINCIPALS = "security principals";
        public static readonly string GROUP = "security group";
		public static readonly string GROUPS = "security groups";
		public static readonly string USER = "security user";
		public static readonly string USERS = "security users";

		/// <summary>
		/// The access righter texts come in cube, dimension and slice sets, each with a singular
		/// and a plural form for the righter itself, its groups and its users.
		/// </summary>
		public static readonly string CUBE_ACCESS_RIGHTER = "cube access righter";
		public static readonly string CUBE_ACCESS_RIGHTERS = "cube access righters";
		public static readonly string CUBE_ACCESS_RIGHTER_GROUP = "cube access righter group";
		public static readonly string CUBE_ACCESS_RIGHTER_GROUPS = "cube access righter groups";
		public static readonly string CUBE_ACCESS_RIGHTER_USER = "cube access righter user";
		public static readonly string CUBE_ACCESS_RIGHTER_USERS = "cube access righter users";

		public static readonly string DIMENSION_ACCESS_RIGHTER = "dimension access righter";
		public static readonly string DIMENSION_ACCESS_RIGHTERS = "dimension access righters";
		public static readonly string DIMENSION_ACCESS_RIGHTER_GROUP = "dimension access righter group";
		public static readonly string DIMENSION_ACCESS_RIGHTER_GROUPS = "dimension access righter groups";
		public static readonly string DIMENSION_ACCESS_RIGHTER_USER = "dimension access righter user";
		public static readonly string DIMENSION_ACCESS_RIGHTER_USERS = "dimension access righter users";

		public static readonly string SLICE_ACCESS_RIGHTER = "slice access righter";
		public static readonly string SLICE_ACCESS_RIGHTERS = "slice access righters";
		public static readonly string SLICE_ACCESS_RIGHTER_GROUP = "slice access righter group";
		public static readonly string SLICE_ACCESS_RIGHTER_GROUPS = "slice access righter groups";
		public static readonly string SLICE_ACCESS_RIGHTER_USER = "slice access righter user";
		public static readonly string SLICE_ACCESS_RIGHTER_USERS = "slice access righter users";

		public static readonly string FACT_SECURITY = "fact security";
		public static readonly string FACT_SECURITIES = "fact securities";
	}
}
