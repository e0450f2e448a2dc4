/*
 * Declares the WCF service contract for querying and changing User entities, together with the
 * entities related to a User. The UserSet type that GetSetInfo returns is the same type that the
 * page, query, count, change and delete operations take as their set argument. A QueryExpresion is
 * passed through the paging and query operations, and a User is the input to each Materialize
 * operation. Every operation is declared twice, once synchronous and once returning a Task. WCF
 * treats a Task-returning method whose name is the synchronous name plus Async as the same
 * operation, so each pair is one operation on the wire.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GarreLix.RDB.Data.AspNetMember
{
	/// <summary>
	/// SessionMode.Allowed lets a session-capable binding be used but does not require one, so an
	/// implementation cannot count on per-session state. The Namespace sets the XML namespace of
	/// this contract's messages, and IUsersInRoleService2 uses the same one.
	/// </summary>
	[ServiceContract(Namespace = "http://relationaldb.example/AspNetMember/", SessionMode = SessionMode.Allowed)]
	public interface IUserService2
	{
		/// <summary>
		/// GetSetInfo is the only operation here that takes a plain string filter and no set, and
		/// it is the one that returns a UserSet.
		/// </summary>
		[OperationContract]
		UserSet GetSetInfo(CallContext cntx, string filter);

		[OperationContract]
		Task<UserSet> GetSetInfoAsync(CallContext cntx, string filter);

		/// <summary>
		/// NextPageBlock and GetPageItems take identical arguments (set, qexpr and a User named
		/// prevlast). They differ only in returning a UserPageBlock or a plain sequence of User.
		/// </summary>
		[OperationContract]
		UserPageBlock NextPageBlock(CallContext cntx, UserSet set, QueryExpresion qexpr, User prevlast);

		[OperationContract]
		Task<UserPageBlock> NextPageBlockAsync(CallContext cntx, UserSet set, QueryExpresion qexpr, User prevlast);

		[OperationContract]
		IEnumerable<User> GetPageItems(CallContext cntx, UserSet set, QueryExpresion qexpr, User prevlast);

		[OperationContract]
		Task<IEnumerable<User>> GetPageItemsAsync(CallContext cntx, UserSet set, QueryExpresion qexpr, User prevlast);

		/// <summary>
		/// AddOrUpdateEntities returns typed per-change results, while EnqueueNewOrUpdateEntities
		/// takes the same arguments and returns nothing.
		/// </summary>
		[OperationContract]
		ChangeOpResults<UserUpdateResult> AddOrUpdateEntities(CallContext cntx, UserSet set, User[] entities);

		[OperationContract]
		Task<ChangeOpResults<UserUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, UserSet set, User[] entities);

		/// <summary>
		/// The void return is not marked IsOneWay, so the caller still waits for the reply message,
		/// but that reply carries no result data.
		/// </summary>
		[OperationContract]
		void EnqueueNewOrUpdateEntities(CallContext cntx, UserSet set, User[] entities);

		[OperationContract]
		Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UserSet set, User[] entities);

		/// <summary>
		/// DeleteEntities reports through the non-generic OperationResults, unlike the generic
		/// ChangeOpResults returned for add or update.
		/// </summary>
		[OperationContract]
		OperationResults DeleteEntities(CallContext cntx, UserSet set, User[] entities);

		[OperationContract]
		Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, UserSet set, User[] entities);

		[OperationContract]
		long QueryEntityCount(CallContext cntx, UserSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<long> QueryEntityCountAsync(CallContext cntx, UserSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<User> QueryDatabase(CallContext cntx, UserSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<User>> QueryDatabaseAsync(CallContext cntx, UserSet set, QueryExpresion qexpr);

		/// <summary>
		/// This adds only the int maxRecords to the arguments of QueryDatabase.
		/// </summary>
		[OperationContract]
		IEnumerable<User> QueryDatabaseLimited(CallContext cntx, UserSet set, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<User>> QueryDatabaseLimitedAsync(CallContext cntx, UserSet set, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// Each of the four related kinds (UserAppMember, UserProfile, UsersInRole, Role) has the
		/// same shape of operation. The plain form returns a set object, and the MaterializeAll
		/// form returns the items as a sequence.
		/// </summary>
		[OperationContract]
		UserAppMemberSet MaterializeUserAppMembers(CallContext cntx, User entity);

		[OperationContract]
		Task<UserAppMemberSet> MaterializeUserAppMembersAsync(CallContext cntx, User entity);

		[OperationContract]
		IEnumerable<UserAppMember> MaterializeAllUserAppMembers(CallContext cntx, User entity);

		[OperationContract]
		Task<IEnumerable<UserAppMember>> MaterializeAllUserAppMembersAsync(CallContext cntx, User entity);


		[OperationContract]
		UserProfileSet MaterializeUserProfiles(CallContext cntx, User entity);

		[OperationContract]
		Task<UserProfileSet> MaterializeUserProfilesAsync(CallContext cntx, User entity);

		[OperationContract]
		IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, User entity);

		[OperationContract]
		Task<IEnumerable<UserProfile>> MaterializeAllUserProfilesAsync(CallContext cntx, User entity);


		[OperationContract]
		UsersInRoleSet MaterializeUsersInRoles(CallContext cntx, User entity);

		[OperationContract]
		Task<UsersInRoleSet> MaterializeUsersInRolesAsync(CallContext cntx, User entity);

		[OperationContract]
		IEnumerable<UsersInRole> MaterializeAllUsersInRoles(CallContext cntx, User entity);

		[OperationContract]
		Task<IEnumerable<UsersInRole>> MaterializeAllUsersInRolesAsync(CallContext cntx, User entity);


		[OperationContract]
		RoleSet MaterializeRoles(CallContext cntx, User entity);

		[OperationContract]
		Task<RoleSet> MaterializeRolesAsync(CallContext cntx, User entity);

		[OperationContract]
		IEnumerable<Role> MaterializeAllRoles(CallContext cntx, User entity);

		[OperationContract]
		Task<IEnumerable<Role>> MaterializeAllRolesAsync(CallContext cntx, User entity);



		/// <summary>
		/// The key is a single String, which contrasts with the two-part Int32/String key of
		/// UsersInRole.
		/// </summary>
		[OperationContract]
		User LoadEntityByKey(CallContext cntx, String _ID);

		[OperationContract]
		Task<User> LoadEntityByKeyAsync(CallContext cntx, String _ID);


		/// <summary>
		/// This takes the same key as LoadEntityByKey plus two arrays, one of EntitySetType and one
		/// of EntitySetRelation.
		/// </summary>
		[OperationContract]
		User LoadEntityGraphRecurs(CallContext cntx, String _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		[OperationContract]
		Task<User> LoadEntityGraphRecursAsync(CallContext cntx, String _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		/// <summary>
		/// LoadEntityByNature takes a username string rather than the key and returns a List, which
		/// can hold zero, one or several User objects.
		/// </summary>
		[OperationContract]
		List<User> LoadEntityByNature(CallContext cntx, String _Username);

		[OperationContract]
		Task<List<User>> LoadEntityByNatureAsync(CallContext cntx, String _Username);
		


		/// <summary>
		/// The sorter and filter operations take no set, only a QToken list or a QueryExpresion
		/// plus a token string, and both return TokenOptions.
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
