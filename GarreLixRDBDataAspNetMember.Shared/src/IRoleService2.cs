/*
 * Defines the remote operations on Role entities, keyed by an int. It has the same set, change,
 * paging, query and option operations as the application contract, plus constraint-based queries.
 * It adds links to the Application_ and Role a role refers to, the roles and users-in-roles under
 * a role, and tree navigation with EntityAbs<Role> nodes. It also reads and writes a role's
 * description by key. Every operation takes a CallContext as its first argument.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GarreLix.RDB.Data.AspNetMember
{
	/// <summary>
	/// WCF service contract for roles, which form one tree per application through ParentID. Every operation has a synchronous and a Task form,
	/// which WCF maps to the same operation name, so a change to one must be made to both.
	/// </summary>
	[ServiceContract(Namespace = "http://relationaldb.example/AspNetMember/", SessionMode = SessionMode.Allowed)]
	public interface IRoleService2
	{
		[OperationContract]
		RoleSet GetSetInfo(CallContext cntx, string filter);

		[OperationContract]
		Task<RoleSet> GetSetInfoAsync(CallContext cntx, string filter);

		[OperationContract]
		ChangeOpResults<RoleUpdateResult> AddOrUpdateEntities(CallContext cntx, RoleSet set, Role[] entities);

		[OperationContract]
		Task<ChangeOpResults<RoleUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, RoleSet set, Role[] entities);

		[OperationContract]
		void EnqueueNewOrUpdateEntities(CallContext cntx, RoleSet set, Role[] entities);

		[OperationContract]
		Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, RoleSet set, Role[] entities);

		[OperationContract]
		OperationResults DeleteEntities(CallContext cntx, RoleSet set, Role[] entities);

		[OperationContract]
		Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, RoleSet set, Role[] entities);

		[OperationContract]
		RolePageBlock NextPageBlock(CallContext cntx, RoleSet set, QueryExpresion qexpr, Role prevlast);

		[OperationContract]
		Task<RolePageBlock> NextPageBlockAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr, Role prevlast);

		[OperationContract]
		IEnumerable<Role> GetPageItems(CallContext cntx, RoleSet set, QueryExpresion qexpr, Role prevlast);

		[OperationContract]
		Task<IEnumerable<Role>> GetPageItemsAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr, Role prevlast);

		[OperationContract]
		long QueryEntityCount(CallContext cntx, RoleSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<long> QueryEntityCountAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<Role> QueryDatabase(CallContext cntx, RoleSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<Role>> QueryDatabaseAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<Role> QueryDatabaseLimited(CallContext cntx, RoleSet set, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<Role>> QueryDatabaseLimitedAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// Each Constraint operation takes one RoleSetConstraints alongside the QueryExpresion.
		/// ConstraintQueryEntityCount returns a long, ConstraintQuery returns entities, and
		/// ConstraintQueryLimited adds an int maxRecords.
		/// </summary>
		[OperationContract]
		long ConstraintQueryEntityCount(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		Task<long> ConstraintQueryEntityCountAsync(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr);

		/// <summary>
		/// The only constraint operation that takes an array of RoleSetConstraints; it returns an
		/// array of ConstraintsPtr.
		/// </summary>
		[OperationContract]
		ConstraintsPtr[] ConstraintsFindMatches(CallContext cntx, RoleSet set, RoleSetConstraints[] cnstSets, QueryExpresion qexpr);

		[OperationContract]
		Task<ConstraintsPtr[]> ConstraintsFindMatchesAsync(CallContext cntx, RoleSet set, RoleSetConstraints[] cnstSets, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<Role> ConstraintQuery(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<Role>> ConstraintQueryAsync(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<Role> ConstraintQueryLimited(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<Role>> ConstraintQueryLimitedAsync(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// Returns a single Application_ for a role. IApplication_Service2.MaterializeRoles goes
		/// the other way, returning a RoleSet for an application.
		/// </summary>
		[OperationContract]
		Application_ MaterializeApplication_Ref(CallContext cntx, Role entity);

		[OperationContract]
		Task<Application_> MaterializeApplication_RefAsync(CallContext cntx, Role entity);

		/// <summary>
		/// Returns one Role for a Role, while MaterializeRoles and MaterializeAllRoles take the
		/// same argument and return a RoleSet or many roles.
		/// </summary>
		[OperationContract]
		Role MaterializeUpperRef(CallContext cntx, Role entity);

		[OperationContract]
		Task<Role> MaterializeUpperRefAsync(CallContext cntx, Role entity);

		/// <summary>
		/// Takes an int max and a string nextId, although LoadEntityByKey takes an int role key.
		/// </summary>
		[OperationContract]
		RoleSetConstraintsColl QuerySetConstraints(CallContext cntx, RoleSet set, QueryExpresion qexpr, int max, string nextId);

		[OperationContract]
		Task<RoleSetConstraintsColl> QuerySetConstraintsAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr, int max, string nextId);

		[OperationContract]
		RoleSet MaterializeRoles(CallContext cntx, Role entity);

		[OperationContract]
		Task<RoleSet> MaterializeRolesAsync(CallContext cntx, Role entity);

		[OperationContract]
		IEnumerable<Role> MaterializeAllRoles(CallContext cntx, Role entity);

		[OperationContract]
		Task<IEnumerable<Role>> MaterializeAllRolesAsync(CallContext cntx, Role entity);

		/// <summary>
		/// Same set-or-entities pairing as MaterializeRoles, for UsersInRole.
		/// </summary>
		[OperationContract]
		UsersInRoleSet MaterializeUsersInRoles(CallContext cntx, Role entity);

		[OperationContract]
		Task<UsersInRoleSet> MaterializeUsersInRolesAsync(CallContext cntx, Role entity);

		[OperationContract]
		IEnumerable<UsersInRole> MaterializeAllUsersInRoles(CallContext cntx, Role entity);

		[OperationContract]
		Task<IEnumerable<UsersInRole>> MaterializeAllUsersInRolesAsync(CallContext cntx, Role entity);

		/// <summary>
		/// Takes the int key; Application_ keys are strings, so the two key types must not be
		/// mixed.
		/// </summary>
		[OperationContract]
		Role LoadEntityByKey(CallContext cntx, int _ID);

		[OperationContract]
		Task<Role> LoadEntityByKeyAsync(CallContext cntx, int _ID);

		[OperationContract]
		Role LoadEntityGraphRecurs(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		[OperationContract]
		Task<Role> LoadEntityGraphRecursAsync(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		/// <summary>
		/// The natural key has three parts: role name, application ID and parent ID. _ParentID is
		/// the only nullable part. A List comes back, which may hold any number of roles.
		/// </summary>
		[OperationContract]
		List<Role> LoadEntityByNature(CallContext cntx, string _RoleName, string _ApplicationID, int? _ParentID);

		[OperationContract]
		Task<List<Role>> LoadEntityByNatureAsync(CallContext cntx, string _RoleName, string _ApplicationID, int? _ParentID);

		/// <summary>
		/// Takes only a CallContext, with no set, filter or query expression.
		/// </summary>
		[OperationContract]
		IEnumerable<EntityAbs<Role>> LoadEntitySetRoots(CallContext cntx);

		[OperationContract]
		Task<IEnumerable<EntityAbs<Role>>> LoadEntitySetRootsAsync(CallContext cntx);

		/// <summary>
		/// LoadEntityParent and LoadEntityChildren take and return EntityAbs&lt;Role&gt; nodes, so
		/// a tree can be walked one step at a time from a node already held.
		/// </summary>
		[OperationContract]
		EntityAbs<Role> LoadEntityParent(CallContext cntx, EntityAbs<Role> node);

		[OperationContract]
		Task<EntityAbs<Role>> LoadEntityParentAsync(CallContext cntx, EntityAbs<Role> node);

		[OperationContract]
		IEnumerable<EntityAbs<Role>> LoadEntityChildren(CallContext cntx, EntityAbs<Role> node);

		[OperationContract]
		Task<IEnumerable<EntityAbs<Role>>> LoadEntityChildrenAsync(CallContext cntx, EntityAbs<Role> node);

		/// <summary>
		/// Takes a Role and no level limits, while LoadEntityHierarchyRecurs takes int uplev and
		/// lowlev as well.
		/// </summary>
		[OperationContract]
		EntityAbs<Role> LoadEntityFullHierarchyRecurs(CallContext cntx, Role entity);

		[OperationContract]
		Task<EntityAbs<Role>> LoadEntityFullHierarchyRecursAsync(CallContext cntx, Role entity);

		[OperationContract]
		EntityAbs<Role> LoadEntityHierarchyRecurs(CallContext cntx, Role entity, int uplev, int lowlev);

		[OperationContract]
		Task<EntityAbs<Role>> LoadEntityHierarchyRecursAsync(CallContext cntx, Role entity, int uplev, int lowlev);

		/// <summary>
		/// The description is read and written by the int key alone, without loading or sending the
		/// Role itself.
		/// </summary>
		[OperationContract]
		string LoadEntityDescription(CallContext cntx, int _ID);

		[OperationContract]
		Task<string> LoadEntityDescriptionAsync(CallContext cntx, int _ID);

		/// <summary>
		/// Returns void, and its Task form a plain Task, so no status comes back from the write.
		/// </summary>
		[OperationContract]
		void UpdateEntityDescription(CallContext cntx, int _ID, string data);

		[OperationContract]
		Task UpdateEntityDescriptionAsync(CallContext cntx, int _ID, string data);

		/// <summary>
		/// The sorters argument has the same list type as the Sorters of a set.
		/// </summary>
		[OperationContract]
		TokenOptions GetNextSorterOps(CallContext cntx, List<QToken> sorters);

		[OperationContract]
		Task<TokenOptions> GetNextSorterOpsAsync(CallContext cntx, List<QToken> sorters);

		[OperationContract]
		TokenOptions GetNextFilterOps(CallContext cntx, QueryExpresion qexpr, string tkstr);

		[OperationContract]
		Task<TokenOptions> GetNextFilterOpsAsync(CallContext cntx, QueryExpresion qexpr, string tkstr);
	}
}
