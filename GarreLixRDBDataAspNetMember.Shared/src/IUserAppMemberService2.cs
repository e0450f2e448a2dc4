/*
 * Defines the remote operations on UserAppMember entities, each keyed by a pair of string IDs: an
 * application ID and a user ID. It has the same set, change, paging, query, constraint and option
 * operations as the role contract. It adds links to the Application_ and User an entry refers to,
 * and a comment text read and written by key. It has no hierarchy operations and no Materialize
 * operations that return sets. Every operation takes a CallContext as its first argument.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GarreLix.RDB.Data.AspNetMember
{
	/// <summary>
	/// WCF service contract for the membership of users in applications. Every operation has a synchronous and a Task form,
	/// which WCF maps to the same operation name, so a change to one must be made to both.
	/// </summary>
	[ServiceContract(Namespace = "http://relationaldb.example/AspNetMember/", SessionMode = SessionMode.Allowed)]
	public interface IUserAppMemberService2
	{
		[OperationContract]
		UserAppMemberSet GetSetInfo(CallContext cntx, string filter);

		[OperationContract]
		Task<UserAppMemberSet> GetSetInfoAsync(CallContext cntx, string filter);

		/// <summary>
		/// The results are typed as UserAppMemberUpdateResult, the counterpart of
		/// Application_UpdateResult for this entity.
		/// </summary>
		[OperationContract]
		ChangeOpResults<UserAppMemberUpdateResult> AddOrUpdateEntities(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities);

		[OperationContract]
		Task<ChangeOpResults<UserAppMemberUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities);

		[OperationContract]
		void EnqueueNewOrUpdateEntities(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities);

		[OperationContract]
		Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities);

		[OperationContract]
		OperationResults DeleteEntities(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities);

		[OperationContract]
		Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities);

		[OperationContract]
		UserAppMemberPageBlock NextPageBlock(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, UserAppMember prevlast);

		[OperationContract]
		Task<UserAppMemberPageBlock> NextPageBlockAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, UserAppMember prevlast);

		[OperationContract]
		IEnumerable<UserAppMember> GetPageItems(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, UserAppMember prevlast);

		[OperationContract]
		Task<IEnumerable<UserAppMember>> GetPageItemsAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, UserAppMember prevlast);

		[OperationContract]
		long QueryEntityCount(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<long> QueryEntityCountAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UserAppMember> QueryDatabase(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<UserAppMember>> QueryDatabaseAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UserAppMember> QueryDatabaseLimited(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<UserAppMember>> QueryDatabaseLimitedAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// Each Constraint operation takes one UserAppMemberSetConstraints alongside the
		/// QueryExpresion; the Limited form adds an int maxRecords.
		/// </summary>
		[OperationContract]
		long ConstraintQueryEntityCount(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		Task<long> ConstraintQueryEntityCountAsync(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr);

		/// <summary>
		/// The only constraint operation taking an array of constraint sets; it returns an array of
		/// ConstraintsPtr.
		/// </summary>
		[OperationContract]
		ConstraintsPtr[] ConstraintsFindMatches(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints[] cnstSets, QueryExpresion qexpr);

		[OperationContract]
		Task<ConstraintsPtr[]> ConstraintsFindMatchesAsync(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints[] cnstSets, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UserAppMember> ConstraintQuery(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<UserAppMember>> ConstraintQueryAsync(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UserAppMember> ConstraintQueryLimited(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<UserAppMember>> ConstraintQueryLimitedAsync(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// MaterializeApplication_Ref and MaterializeUserRef each return one entity, covering both
		/// sides of a membership. IApplication_Service2.MaterializeUserAppMembers goes from an
		/// application back to its memberships.
		/// </summary>
		[OperationContract]
		Application_ MaterializeApplication_Ref(CallContext cntx, UserAppMember entity);

		[OperationContract]
		Task<Application_> MaterializeApplication_RefAsync(CallContext cntx, UserAppMember entity);

		[OperationContract]
		User MaterializeUserRef(CallContext cntx, UserAppMember entity);

		[OperationContract]
		Task<User> MaterializeUserRefAsync(CallContext cntx, UserAppMember entity);

		/// <summary>
		/// Takes an int max and a string nextId.
		/// </summary>
		[OperationContract]
		UserAppMemberSetConstraintsColl QuerySetConstraints(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, int max, string nextId);

		[OperationContract]
		Task<UserAppMemberSetConstraintsColl> QuerySetConstraintsAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, int max, string nextId);

		/// <summary>
		/// The key is the application ID followed by the user ID. Both are String, so swapped
		/// arguments still compile and simply name another pair.
		/// </summary>
		[OperationContract]
		UserAppMember LoadEntityByKey(CallContext cntx, String _ApplicationID, String _UserID);

		[OperationContract]
		Task<UserAppMember> LoadEntityByKeyAsync(CallContext cntx, String _ApplicationID, String _UserID);

		/// <summary>
		/// Takes the same two-part key in the same order, plus the excluded and drill-down set
		/// arrays.
		/// </summary>
		[OperationContract]
		UserAppMember LoadEntityGraphRecurs(CallContext cntx, String _ApplicationID, String _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		[OperationContract]
		Task<UserAppMember> LoadEntityGraphRecursAsync(CallContext cntx, String _ApplicationID, String _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		/// <summary>
		/// Takes the same two parts as LoadEntityByKey but returns a List, which may hold any
		/// number of entries.
		/// </summary>
		[OperationContract]
		List<UserAppMember> LoadEntityByNature(CallContext cntx, String _ApplicationID, String _UserID);

		[OperationContract]
		Task<List<UserAppMember>> LoadEntityByNatureAsync(CallContext cntx, String _ApplicationID, String _UserID);

		/// <summary>
		/// The comment is read by the two-part key alone, without loading the UserAppMember.
		/// </summary>
		[OperationContract]
		String LoadEntityComment(CallContext cntx, String _ApplicationID, String _UserID);

		[OperationContract]
		Task<String> LoadEntityCommentAsync(CallContext cntx, String _ApplicationID, String _UserID);

		/// <summary>
		/// The new text comes after both key parts. The operation returns void, so no status comes
		/// back.
		/// </summary>
		[OperationContract]
		void UpdateEntityComment(CallContext cntx, String _ApplicationID, String _UserID, String data);

		[OperationContract]
		Task UpdateEntityCommentAsync(CallContext cntx, String _ApplicationID, String _UserID, String data);

		/// <summary>
		/// The sorters argument has the same list type as the Sorters of a set.
		/// </summary>
		[OperationContract]
		TokenOptions GetNextSorterOps(CallContext cntx, List<QToken> sorters);

		[OperationContract]
		Task<TokenOptions> GetNextSorterOpsAsync(CallContext cntx, List<QToken> sorters);

		/// <summary>
		/// Takes the current QueryExpresion and a token string tkstr.
		/// </summary>
		[OperationContract]
		TokenOptions GetNextFilterOps(CallContext cntx, QueryExpresion qexpr, string tkstr);

		[OperationContract]
		Task<TokenOptions> GetNextFilterOpsAsync(CallContext cntx, QueryExpresion qexpr, string tkstr);
	}
}
