/*
 * Declares the operations a WCF client can call for user profile records: reading a set
 * descriptor, batch writes and deletes, paging, querying, constraint listings, key lookups and
 * reading or writing a record's binary or string value. Every operation takes a CallContext first.
 * Most set-level operations also take a UserProfileSet and a QueryExpresion. GetSetInfo is the
 * only operation here that returns a UserProfileSet without taking one. The contract holds no
 * state; it fixes operation names, argument order and return types, and renaming or reordering
 * parameters changes the messages clients must send.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GarreLix.RDB.Data.AspNetMember
{
	/// <summary>
	/// WCF service contract for user profile values. Every operation has a synchronous and a Task form,
	/// which WCF maps to the same operation name, so a change to one must be made to both.
	/// </summary>
	[ServiceContract(Namespace = "http://relationaldb.example/AspNetMember/", SessionMode = SessionMode.Allowed)]
	public interface IUserProfileService2
	{
		/// <summary>
		/// Takes a filter string and no set, and its UserProfileSet result is the type that every
		/// set-level operation below expects as its set argument.
		/// </summary>
		[OperationContract]
		UserProfileSet GetSetInfo(CallContext cntx, string filter);

		[OperationContract]
		Task<UserProfileSet> GetSetInfoAsync(CallContext cntx, string filter);

		/// <summary>
		/// Returns a single ChangeOpResults of UserProfileUpdateResult for the whole entities
		/// array, so a caller gets the outcomes of a batch from one reply.
		/// </summary>
		[OperationContract]
		ChangeOpResults<UserProfileUpdateResult> AddOrUpdateEntities(CallContext cntx, UserProfileSet set, UserProfile[] entities);

		[OperationContract]
		Task<ChangeOpResults<UserProfileUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, UserProfileSet set, UserProfile[] entities);

		/// <summary>
		/// Unlike AddOrUpdateEntities, this returns void, so the caller gets no per-entity result
		/// value back from this operation.
		/// </summary>
		[OperationContract]
		void EnqueueNewOrUpdateEntities(CallContext cntx, UserProfileSet set, UserProfile[] entities);

		[OperationContract]
		Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UserProfileSet set, UserProfile[] entities);

		/// <summary>
		/// Takes the same set and entities arguments as the write operations but returns an
		/// OperationResults rather than per-entity update results.
		/// </summary>
		[OperationContract]
		OperationResults DeleteEntities(CallContext cntx, UserProfileSet set, UserProfile[] entities);

		[OperationContract]
		Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, UserProfileSet set, UserProfile[] entities);

		/// <summary>
		/// Takes a UserProfile named prevlast along with the query and returns a
		/// UserProfilePageBlock rather than the items themselves; GetPageItems takes the same four
		/// arguments and returns the records.
		/// </summary>
		[OperationContract]
		UserProfilePageBlock NextPageBlock(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, UserProfile prevlast);

		[OperationContract]
		Task<UserProfilePageBlock> NextPageBlockAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, UserProfile prevlast);

		[OperationContract]
		IEnumerable<UserProfile> GetPageItems(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, UserProfile prevlast);

		[OperationContract]
		Task<IEnumerable<UserProfile>> GetPageItemsAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, UserProfile prevlast);

		/// <summary>
		/// Returns the count as a long, the same type as the keys LoadEntityByKey takes.
		/// </summary>
		[OperationContract]
		long QueryEntityCount(CallContext cntx, UserProfileSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<long> QueryEntityCountAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UserProfile> QueryDatabase(CallContext cntx, UserProfileSet set, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<UserProfile>> QueryDatabaseAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr);

		/// <summary>
		/// Takes the same arguments as QueryDatabase plus an int maxRecords that bounds the result.
		/// </summary>
		[OperationContract]
		IEnumerable<UserProfile> QueryDatabaseLimited(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<UserProfile>> QueryDatabaseLimitedAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// The Constraint operations add a UserProfileSetConstraints argument between the set and
		/// the query expression, and existing clients depend on that order staying as declared.
		/// </summary>
		[OperationContract]
		long ConstraintQueryEntityCount(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		Task<long> ConstraintQueryEntityCountAsync(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr);

		/// <summary>
		/// Takes an array of constraint sets and returns ConstraintsPtr values rather than
		/// entities.
		/// </summary>
		[OperationContract]
		ConstraintsPtr[] ConstraintsFindMatches(CallContext cntx, UserProfileSet set, UserProfileSetConstraints[] cnstSets, QueryExpresion qexpr);

		[OperationContract]
		Task<ConstraintsPtr[]> ConstraintsFindMatchesAsync(CallContext cntx, UserProfileSet set, UserProfileSetConstraints[] cnstSets, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UserProfile> ConstraintQuery(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		Task<IEnumerable<UserProfile>> ConstraintQueryAsync(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr);

		[OperationContract]
		IEnumerable<UserProfile> ConstraintQueryLimited(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr, int maxRecords);

		[OperationContract]
		Task<IEnumerable<UserProfile>> ConstraintQueryLimitedAsync(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr, int maxRecords);

		/// <summary>
		/// Each Materialize…Ref operation takes one UserProfile and returns a single related
		/// entity: an Application_, a UserProfileType or a User respectively.
		/// </summary>
		[OperationContract]
		Application_ MaterializeApplication_Ref(CallContext cntx, UserProfile entity);

		[OperationContract]
		Task<Application_> MaterializeApplication_RefAsync(CallContext cntx, UserProfile entity);

		[OperationContract]
		UserProfileType MaterializeUserProfileTypeRef(CallContext cntx, UserProfile entity);

		[OperationContract]
		Task<UserProfileType> MaterializeUserProfileTypeRefAsync(CallContext cntx, UserProfile entity);

		[OperationContract]
		User MaterializeUserRef(CallContext cntx, UserProfile entity);

		[OperationContract]
		Task<User> MaterializeUserRefAsync(CallContext cntx, UserProfile entity);

		/// <summary>
		/// Takes an int max and a string nextId and returns a UserProfileSetConstraintsColl, so
		/// this listing is paged by an id string rather than by a prevlast entity.
		/// </summary>
		[OperationContract]
		UserProfileSetConstraintsColl QuerySetConstraints(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, int max, string nextId);

		[OperationContract]
		Task<UserProfileSetConstraintsColl> QuerySetConstraintsAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, int max, string nextId);

		/// <summary>
		/// User profile keys are long here, while IUserProfileTypeService2 keys its entities by
		/// int.
		/// </summary>
		[OperationContract]
		UserProfile LoadEntityByKey(CallContext cntx, long _ID);

		[OperationContract]
		Task<UserProfile> LoadEntityByKeyAsync(CallContext cntx, long _ID);

		/// <summary>
		/// Along with the key, takes an array of EntitySetType values and an array of
		/// EntitySetRelation entries.
		/// </summary>
		[OperationContract]
		UserProfile LoadEntityGraphRecurs(CallContext cntx, long _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		[OperationContract]
		Task<UserProfile> LoadEntityGraphRecursAsync(CallContext cntx, long _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets);

		/// <summary>
		/// Takes two strings and returns a List, so more than one UserProfile can match.
		/// </summary>
		[OperationContract]
		List<UserProfile> LoadEntityByNature(CallContext cntx, string _PropName, string _UserID);

		[OperationContract]
		Task<List<UserProfile>> LoadEntityByNatureAsync(CallContext cntx, string _PropName, string _UserID);

		/// <summary>
		/// The value operations address a record by its long key alone, with no set or query; the
		/// Update forms return void, so a write reports no result value.
		/// </summary>
		[OperationContract]
		byte[] LoadEntityBinaryValue(CallContext cntx, long _ID);

		[OperationContract]
		Task<byte[]> LoadEntityBinaryValueAsync(CallContext cntx, long _ID);

		[OperationContract]
		void UpdateEntityBinaryValue(CallContext cntx, long _ID, byte[] data);

		[OperationContract]
		Task UpdateEntityBinaryValueAsync(CallContext cntx, long _ID, byte[] data);

		[OperationContract]
		string LoadEntityStringValue(CallContext cntx, long _ID);

		[OperationContract]
		Task<string> LoadEntityStringValueAsync(CallContext cntx, long _ID);

		[OperationContract]
		void UpdateEntityStringValue(CallContext cntx, long _ID, string data);

		[OperationContract]
		Task UpdateEntityStringValueAsync(CallContext cntx, long _ID, string data);

		/// <summary>
		/// GetNextSorterOps works from the current QToken sorter list alone, while GetNextFilterOps
		/// takes the query expression and a token string.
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
