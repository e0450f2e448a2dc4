/*
 * Defines the remote operations on Application_ entities: set information for a filter, adding,
 * updating, queuing and deleting, paging and querying with a QueryExpresion, and loading by key or
 * by Name. It also covers fetching the roles, memberships, users and profiles tied to one
 * application, and offering next sorter and filter options. GetSetInfo returns an Application_Set,
 * which is the type the change, paging and query operations take back as their set argument,
 * carrying page sizes, filter and sorters. Every operation takes a CallContext as its first
 * argument.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GarreLix.RDB.Data.AspNetMember
{
	/// <summary>
	/// WCF service contract for applications, the units that users are members of. Every operation has a synchronous and a Task form,
	/// which WCF maps to the same operation name, so a change to one must be made to both.
	/// </summary>
	[ServiceContract(Namespace = "http://relationaldb.example/AspNetMember/", SessionMode = SessionMode.Allowed)]
	public interface IApplication_Service2
	{
		[OperationContract]
		Application_Set GetSetInfo(CallContext cntx, string filter);

		[OperationContract]
		Task<Application_Set> GetSetInfoAsync(CallContext cntx, string filter);

		/// <summary>
		/// The results are typed as Application_UpdateResult, so a caller can read status codes,
		/// the stored item and any conflicting item.
		/// </summary>
		[OperationContract]
		ChangeOpResults<Application_UpdateResult> AddOrUpdateEntities(CallContext cntx, Application_Set set, Application_[] entities);

		[OperationContract]
		Task<ChangeOpResults<Application_UpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, Application_Set set, Application_[] entities);

		/// <summary>
		/// Returns void, and its Task form a plain Task, so no status or conflict data come back to
		/// the caller, unlike AddOrUpdateEntities.
		/// </summary>
		[OperationContract]
		void EnqueueNewOrUpdateEntities(CallContext cntx, Application_Set set, Application_[] entities);

		[OperationContract]
		Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, Application_Set set, Application_[] entities);

		/// <summary>
		/// Returns OperationResults rather than ChangeOpResults, so no Application_UpdateResult
		/// items come back for deletes.
		/// </summary>
		[OperationContract]
		OperationResults DeleteEntities(CallContext cntx, Application_Set set, Application_[] entities);

		[OperationContract]
		Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, Application_Set set, Application_[] entities);

		/// <summary>
		/// There is no page index or offset parameter. The position is given only by prevlast, an
		/// Application_, together with the set and the query expression.
		/// </summary>
		[OperationContract]
		Application_PageBlock NextPageBlock(CallContext cntx, Application_Set set, QueryExpresion qexpr, Application_ prevlast);

		[OperationContract]
		Task<Application_PageBlock> NextPageBlockAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr, Application_ prevlast);

		/// <summary>
		/// Takes the same inputs as NextPageBlock but returns the entities themselves.
		/// Application_Page.Items is not a data member, so a block sent through this contract does
		/// not carry page contents.
		/// </summary>
		[OperationContract]
		IEnumerable<Application_> GetPageItems(CallContext cntx, Application_Set set, QueryExpresion qexpr, Application_ prevlast);

		[OperationContract]
		Task<IEnumerable<Application_>> GetPageItemsAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr, Application_ prevlast);

		/// <summary>
		/// Returns a long, the type of Application_Set.EntityCount and
		/// Application_PageBlock.TotalEntities.
		/// </summary>
		[OperationContract]
		long QueryEntityCount(CallContext cntx, Application_Set set, QueryExpresion qexpr);

		[OperationContract]
		Task<long> QueryEntityCountAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<Application_> QueryDatabase(CallContext cntx, Application_Set set, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<Application_>> QueryDatabaseAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr);

		/// <summary>
		/// Same inputs as QueryDatabase, plus an int maxRecords.
		/// </summary>
		[OperationContract]
		IEnumerable<Application_> QueryDatabaseLimited(CallContext cntx, Application_Set set, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<Application_>> QueryDatabaseLimitedAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// Each relation has a pair of operations: the Materialize form returns a set object such
		/// as RoleSet, and the MaterializeAll form returns the entities. The same pairing holds for
		/// user app members, app users and user profiles below.
		/// </summary>
		[OperationContract]
		RoleSet MaterializeRoles(CallContext cntx, Application_ entity);

		[OperationContract]
		Task<RoleSet> MaterializeRolesAsync(CallContext cntx, Application_ entity);

		[OperationContract]
		IEnumerable<Role> MaterializeAllRoles(CallContext cntx, Application_ entity);

		[OperationContract]
		Task<IEnumerable<Role>> MaterializeAllRolesAsync(CallContext cntx, Application_ entity);

		[OperationContract]
		UserAppMemberSet MaterializeUserAppMembers(CallContext cntx, Application_ entity);

		[OperationContract]
		Task<UserAppMemberSet> MaterializeUserAppMembersAsync(CallContext cntx, Application_ entity);

		[OperationContract]
		IEnumerable<UserAppMember> MaterializeAllUserAppMembers(CallContext cntx, Application_ entity);

		[OperationContract]
		Task<IEnumerable<UserAppMember>> MaterializeAllUserAppMembersAsync(CallContext cntx, Application_ entity);

		[OperationContract]
		UserSet MaterializeAppUsers(CallContext cntx, Application_ entity);

		[OperationContract]
		Task<UserSet> MaterializeAppUsersAsync(CallContext cntx, Application_ entity);

		[OperationContract]
		IEnumerable<User> MaterializeAllAppUsers(CallContext cntx, Application_ entity);

		[OperationContract]
		Task<IEnumerable<User>> MaterializeAllAppUsersAsync(CallContext cntx, Application_ entity);

		[OperationContract]
		UserProfileSet MaterializeUserProfiles(CallContext cntx, Application_ entity);

		[OperationContract]
		Task<UserProfileSet> MaterializeUserProfilesAsync(CallContext cntx, Application_ entity);

		[OperationContract]
		IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, Application_ entity);

		[OperationContract]
		Task<IEnumerable<UserProfile>> MaterializeAllUserProfilesAsync(CallContext cntx, Application_ entity);

		/// <summary>
		/// Takes the string _ID, matching the [Key] property ID of Application_.
		/// </summary>
		[OperationContract]
		Application_ LoadEntityByKey(CallContext cntx, string _ID);

		[OperationContract]
		Task<Application_> LoadEntityByKeyAsync(CallContext cntx, string _ID);

		/// <summary>
		/// excludedSets and futherDrillSets are passed as arrays alongside the key. Their names
		/// stand as written, since renaming parameters changes the operation's message.
		/// </summary>
		[OperationContract]
		Application_ LoadEntityGraphRecurs(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		[OperationContract]
		Task<Application_> LoadEntityGraphRecursAsync(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		/// <summary>
		/// Takes _Name, which is what DistinctString returns when it has not been set. Returns a
		/// List, which may hold any number of entries.
		/// </summary>
		[OperationContract]
		List<Application_> LoadEntityByNature(CallContext cntx, string _Name);

		[OperationContract]
		Task<List<Application_>> LoadEntityByNatureAsync(CallContext cntx, string _Name);

		/// <summary>
		/// The sorters argument has the same type as Application_Set.Sorters.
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
