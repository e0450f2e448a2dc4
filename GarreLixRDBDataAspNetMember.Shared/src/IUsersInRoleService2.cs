/*
 * Declares the WCF service contract for UsersInRole entities, which carry a two-part key of an
 * Int32 role ID and a String user ID. Its first group of operations has the same shape as
 * IUserService2, with UsersInRole types in place of User types. Beyond that it adds constraint
 * operations, which insert a UsersInRoleSetConstraints argument before the QueryExpresion. It also
 * has two operations that go from a UsersInRole to the single Role or User it refers to. Each
 * operation has a synchronous form and a Task-returning Async form, which WCF maps to one
 * operation name.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GarreLix.RDB.Data.AspNetMember
{
	/// <summary>
	/// The contract attributes match those on IUserService2, including the XML namespace and
	/// SessionMode.Allowed, under which a session is permitted but not required.
	/// </summary>
	[ServiceContract(Namespace = "http://relationaldb.example/AspNetMember/", SessionMode = SessionMode.Allowed)]
	public interface IUsersInRoleService2
	{
		/// <summary>
		/// GetSetInfo, the paging operations, add or update, enqueue, delete, count and query keep
		/// the same parameter order as in IUserService2, so callers of both contracts follow one
		/// pattern.
		/// </summary>
		[OperationContract]
		UsersInRoleSet GetSetInfo(CallContext cntx, string filter);

		[OperationContract]
		Task<UsersInRoleSet> GetSetInfoAsync(CallContext cntx, string filter);

		[OperationContract]
		UsersInRolePageBlock NextPageBlock(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr, UsersInRole prevlast);

		[OperationContract]
		Task<UsersInRolePageBlock> NextPageBlockAsync(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr, UsersInRole prevlast);

		[OperationContract]
		IEnumerable<UsersInRole> GetPageItems(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr, UsersInRole prevlast);

		[OperationContract]
		Task<IEnumerable<UsersInRole>> GetPageItemsAsync(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr, UsersInRole prevlast);

		[OperationContract]
		ChangeOpResults<UsersInRoleUpdateResult> AddOrUpdateEntities(CallContext cntx, UsersInRoleSet set, UsersInRole[] entities);

		[OperationContract]
		Task<ChangeOpResults<UsersInRoleUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, UsersInRoleSet set, UsersInRole[] entities);

		/// <summary>
		/// As in IUserService2, this void operation is not one-way, so the caller waits for an
		/// empty reply.
		/// </summary>
		[OperationContract]
		void EnqueueNewOrUpdateEntities(CallContext cntx, UsersInRoleSet set, UsersInRole[] entities);

		[OperationContract]
		Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UsersInRoleSet set, UsersInRole[] entities);

		[OperationContract]
		OperationResults DeleteEntities(CallContext cntx, UsersInRoleSet set, UsersInRole[] entities);

		[OperationContract]
		Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, UsersInRoleSet set, UsersInRole[] entities);

		[OperationContract]
		long QueryEntityCount(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<long> QueryEntityCountAsync(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UsersInRole> QueryDatabase(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<UsersInRole>> QueryDatabaseAsync(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UsersInRole> QueryDatabaseLimited(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<UsersInRole>> QueryDatabaseLimitedAsync(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr, int maxRecords);


		/// <summary>
		/// Each Constraint operation repeats an unconstrained operation above and adds only a
		/// UsersInRoleSetConstraints between set and qexpr. ConstraintQueryEntityCount mirrors
		/// QueryEntityCount, ConstraintQuery mirrors QueryDatabase and ConstraintQueryLimited
		/// mirrors QueryDatabaseLimited.
		/// </summary>
		[OperationContract]
		long ConstraintQueryEntityCount(CallContext cntx, UsersInRoleSet set, UsersInRoleSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		Task<long> ConstraintQueryEntityCountAsync(CallContext cntx, UsersInRoleSet set, UsersInRoleSetConstraints constraints, QueryExpresion qexpr);

		/// <summary>
		/// ConstraintsFindMatches is the only operation that takes an array of constraint sets
		/// rather than a single one, and it returns an array of ConstraintsPtr.
		/// </summary>
		[OperationContract]
		ConstraintsPtr[] ConstraintsFindMatches(CallContext cntx, UsersInRoleSet set, UsersInRoleSetConstraints[] cnstSets, QueryExpresion qexpr);

		[OperationContract]
		Task<ConstraintsPtr[]> ConstraintsFindMatchesAsync(CallContext cntx, UsersInRoleSet set, UsersInRoleSetConstraints[] cnstSets, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UsersInRole> ConstraintQuery(CallContext cntx, UsersInRoleSet set, UsersInRoleSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<UsersInRole>> ConstraintQueryAsync(CallContext cntx, UsersInRoleSet set, UsersInRoleSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UsersInRole> ConstraintQueryLimited(CallContext cntx, UsersInRoleSet set, UsersInRoleSetConstraints constraints, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<UsersInRole>> ConstraintQueryLimitedAsync(CallContext cntx, UsersInRoleSet set, UsersInRoleSetConstraints constraints, QueryExpresion qexpr, int maxRecords);


		/// <summary>
		/// These operations go in the opposite direction to the Materialize operations of
		/// IUserService2. They take one UsersInRole and return a single Role or User instead of a
		/// set or sequence.
		/// </summary>
		[OperationContract]
		Role MaterializeRoleRef(CallContext cntx, UsersInRole entity);

		[OperationContract]
		Task<Role> MaterializeRoleRefAsync(CallContext cntx, UsersInRole entity);


		[OperationContract]
		User MaterializeUserRef(CallContext cntx, UsersInRole entity);

		[OperationContract]
		Task<User> MaterializeUserRefAsync(CallContext cntx, UsersInRole entity);

		
		/// <summary>
		/// QuerySetConstraints takes an int max and a string nextId along with the set and query.
		/// It returns a UsersInRoleSetConstraintsColl, the collection type for the constraints
		/// consumed by the Constraint operations above.
		/// </summary>
		[OperationContract]
		UsersInRoleSetConstraintsColl QuerySetConstraints(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr, int max, string nextId);

		[OperationContract]
		Task<UsersInRoleSetConstraintsColl> QuerySetConstraintsAsync(CallContext cntx, UsersInRoleSet set, QueryExpresion qexpr, int max, string nextId);


		/// <summary>
		/// The key has two parts and they come in this order: the Int32 _RoleID, which a caller
		/// cannot pass as null, then the String _UserID, which a caller can.
		/// </summary>
		[OperationContract]
		UsersInRole LoadEntityByKey(CallContext cntx, Int32 _RoleID, String _UserID);

		[OperationContract]
		Task<UsersInRole> LoadEntityByKeyAsync(CallContext cntx, Int32 _RoleID, String _UserID);


		/// <summary>
		/// This takes the same two key parts as LoadEntityByKey plus the excluded-set and drill-set
		/// arrays, as in IUserService2.
		/// </summary>
		[OperationContract]
		UsersInRole LoadEntityGraphRecurs(CallContext cntx, Int32 _RoleID, String _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		[OperationContract]
		Task<UsersInRole> LoadEntityGraphRecursAsync(CallContext cntx, Int32 _RoleID, String _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		/// <summary>
		/// LoadEntityByNature takes the same two key parts as LoadEntityByKey but returns a List,
		/// which can hold zero, one or several entries, instead of a single UsersInRole.
		/// </summary>
		[OperationContract]
		List<UsersInRole> LoadEntityByNature(CallContext cntx, Int32 _RoleID, String _UserID);

		[OperationContract]
		Task<List<UsersInRole>> LoadEntityByNatureAsync(CallContext cntx, Int32 _RoleID, String _UserID);
		


		/// <summary>
		/// The sorter and filter operations have the same signatures as those in IUserService2 and
		/// take no UsersInRoleSet, so they depend only on the tokens passed in.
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
