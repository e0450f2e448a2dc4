/*
 * Declares the WCF operations for user profile type records: reading a set descriptor, batch
 * writes and deletes, paging, querying, loading by key or by three strings, and reaching the user
 * profiles linked to one type. Each operation takes a CallContext first, and the set-level ones
 * take a UserProfileTypeSet. Two operations lead from a type into the user profile contract.
 * MaterializeUserProfiles returns a UserProfileSet, and MaterializeAllUserProfiles returns the
 * records.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GarreLix.RDB.Data.AspNetMember
{
	/// <summary>
	/// WCF service contract for the types of user profile values. Every operation has a synchronous and a Task form,
	/// which WCF maps to the same operation name, so a change to one must be made to both.
	/// </summary>
	[ServiceContract(Namespace = "http://relationaldb.example/AspNetMember/", SessionMode = SessionMode.Allowed)]
	public interface IUserProfileTypeService2
	{
		/// <summary>
		/// This is the only operation here that returns a UserProfileTypeSet without taking one;
		/// the others expect that set as their set argument.
		/// </summary>
		[OperationContract]
		UserProfileTypeSet GetSetInfo(CallContext cntx, string filter);

		[OperationContract]
		Task<UserProfileTypeSet> GetSetInfoAsync(CallContext cntx, string filter);

		/// <summary>
		/// Returns one ChangeOpResults of UserProfileTypeUpdateResult for the whole array.
		/// </summary>
		[OperationContract]
		ChangeOpResults<UserProfileTypeUpdateResult> AddOrUpdateEntities(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities);

		[OperationContract]
		Task<ChangeOpResults<UserProfileTypeUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities);

		/// <summary>
		/// Returns void, so unlike AddOrUpdateEntities, no per-entity outcome comes back.
		/// </summary>
		[OperationContract]
		void EnqueueNewOrUpdateEntities(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities);

		[OperationContract]
		Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities);

		[OperationContract]
		OperationResults DeleteEntities(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities);

		[OperationContract]
		Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities);

		/// <summary>
		/// Takes a UserProfileType named prevlast with the query and returns a
		/// UserProfileTypePageBlock; GetPageItems takes the same arguments and returns the
		/// entities.
		/// </summary>
		[OperationContract]
		UserProfileTypePageBlock NextPageBlock(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, UserProfileType prevlast);

		[OperationContract]
		Task<UserProfileTypePageBlock> NextPageBlockAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, UserProfileType prevlast);

		[OperationContract]
		IEnumerable<UserProfileType> GetPageItems(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, UserProfileType prevlast);

		[OperationContract]
		Task<IEnumerable<UserProfileType>> GetPageItemsAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, UserProfileType prevlast);

		[OperationContract]
		long QueryEntityCount(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<long> QueryEntityCountAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UserProfileType> QueryDatabase(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<UserProfileType>> QueryDatabaseAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr);

		/// <summary>
		/// This is QueryDatabase with an int maxRecords bound added.
		/// </summary>
		[OperationContract]
		IEnumerable<UserProfileType> QueryDatabaseLimited(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<UserProfileType>> QueryDatabaseLimitedAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// Returns a UserProfileSet, the set type that IUserProfileService2 takes, rather than user
		/// profile records; MaterializeAllUserProfiles below returns the records themselves.
		/// </summary>
		[OperationContract]
		UserProfileSet MaterializeUserProfiles(CallContext cntx, UserProfileType entity);

		[OperationContract]
		Task<UserProfileSet> MaterializeUserProfilesAsync(CallContext cntx, UserProfileType entity);

		[OperationContract]
		IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, UserProfileType entity);

		[OperationContract]
		Task<IEnumerable<UserProfile>> MaterializeAllUserProfilesAsync(CallContext cntx, UserProfileType entity);

		/// <summary>
		/// Keys here are int, unlike the long keys of IUserProfileService2, so a key must be sent
		/// to the contract it belongs to.
		/// </summary>
		[OperationContract]
		UserProfileType LoadEntityByKey(CallContext cntx, int _ID);

		[OperationContract]
		Task<UserProfileType> LoadEntityByKeyAsync(CallContext cntx, int _ID);

		[OperationContract]
		UserProfileType LoadEntityGraphRecurs(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		[OperationContract]
		Task<UserProfileType> LoadEntityGraphRecursAsync(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		/// <summary>
		/// Takes three strings and returns a List, so several types can match.
		/// </summary>
		[OperationContract]
		List<UserProfileType> LoadEntityByNature(CallContext cntx, string _ClrType, string _SerializationProvider, string _SerializeType);

		[OperationContract]
		Task<List<UserProfileType>> LoadEntityByNatureAsync(CallContext cntx, string _ClrType, string _SerializationProvider, string _SerializeType);

		/// <summary>
		/// Sorter options come from the QToken list alone, while filter options take the query
		/// expression and a token string.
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
