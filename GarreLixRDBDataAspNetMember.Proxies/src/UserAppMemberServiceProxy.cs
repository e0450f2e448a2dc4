using System;
using System.ServiceModel;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarreLix.RDB.Data.AspNetMember {
    public class UserAppMemberServiceProxy: ClientBase<IUserAppMemberService2>, IUserAppMemberService2 {
        /// <summary>
        /// An optional error sink. When set, no service exception leaves this proxy; every method
        /// returns null, 0 or nothing on failure instead. Callers then cannot tell a failed call
        /// from an empty result or a zero count.
        /// </summary>
        public Action<Exception> DelHandleError;
        /// <summary>
        /// Uses the client endpoint configuration named "HTTP", which must exist in the
        /// application's configuration for this constructor to succeed.
        /// </summary>
        public UserAppMemberServiceProxy(): base("HTTP") {
        }
        /// <summary>
        /// svcConfig names a client endpoint configuration in the application's configuration.
        /// </summary>
        public UserAppMemberServiceProxy(string svcConfig): base(svcConfig) {
        }
        /// <summary>
        /// Uses the given binding and address directly, without reading endpoint configuration.
        /// </summary>
        public UserAppMemberServiceProxy(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress): base(binding, remoteAddress) {
        }

        /// <summary>
        /// This method gets called when an exception happens while calling a service.
        /// If no "DelHandleError" handler is provided this method will raise a wrapper
        /// exception around the original exception.
        /// </summary>
        /// <param name="ex"></param>
        private void HandleError(Exception ex) {
            // The handler is read at the moment of failure, so it can be set or cleared after
            // construction and the next failing call uses the current value.
            if (DelHandleError != null) {
                DelHandleError(ex);
                return;
            }
            // The wrapper is the base Exception type. Callers that need to react to a specific
            // fault type must inspect InnerException.
            throw new Exception("server exception", ex);
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public UserAppMemberSet GetSetInfo(CallContext cntx, string filter) {
            try {
                // Null is returned both for a handled failure and for a null service reply.
                return Channel.GetSetInfo(cntx, filter);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<UserAppMemberSet> GetSetInfoAsync(CallContext cntx, string filter) {
            try {
                // Awaiting inside the try means faults of the service task are caught here. When
                // there is no handler, the rethrown wrapper faults the returned task.
                return await Channel.GetSetInfoAsync(cntx, filter);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public ChangeOpResults<UserAppMemberUpdateResult> AddOrUpdateEntities(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities) {
            try {
                // With a handler set, a null return means the call failed and the per-entity
                // results were not received.
                return Channel.AddOrUpdateEntities(cntx, set, entities);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public async Task<ChangeOpResults<UserAppMemberUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities) {
            try {
                // The awaited fault is caught here. A null result means a handled failure.
                return await Channel.AddOrUpdateEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="entities"></param>
        public void EnqueueNewOrUpdateEntities(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities) {
            try {
                // There is no return value, so with a handler set a failure is visible only
                // through that handler.
                Channel.EnqueueNewOrUpdateEntities(cntx, set, entities);
            }
            catch (Exception ex) {
                HandleError(ex);
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="entities"></param>
        public async Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities) {
            try {
                // A failure completes the task normally when a handler is set, and faults it
                // otherwise.
                await Channel.EnqueueNewOrUpdateEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex) {
                HandleError(ex);
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public OperationResults DeleteEntities(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities) {
            try {
                // A null return means a handled failure, not an empty outcome.
                return Channel.DeleteEntities(cntx, set, entities);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public async Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, UserAppMemberSet set, UserAppMember[] entities) {
            try {
                // A null result means a handled failure.
                return await Channel.DeleteEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <param name="prevlast"></param>
        /// <returns></returns>
        public UserAppMemberPageBlock NextPageBlock(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, UserAppMember prevlast) {
            try {
                // The service receives a shallow copy made with ShallowCopy(false, false), not the
                // caller's object. Only the local parameter is reassigned, so the caller's
                // instance is unchanged. A null prevlast is sent as null.
                if (prevlast != null)
                    prevlast = prevlast.ShallowCopy(false, false);
                return Channel.NextPageBlock(cntx, set, qexpr, prevlast);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <param name="prevlast"></param>
        /// <returns></returns>
        public async Task<UserAppMemberPageBlock> NextPageBlockAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, UserAppMember prevlast) {
            try {
                // The shallow copy is sent in place of the caller's object, and null is forwarded
                // unchanged.
                if (prevlast != null)
                    prevlast = prevlast.ShallowCopy(false, false);
                return await Channel.NextPageBlockAsync(cntx, set, qexpr, prevlast);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <param name="prevlast"></param>
        /// <returns></returns>
        public IEnumerable<UserAppMember> GetPageItems(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, UserAppMember prevlast) {
            try {
                // The page anchor is sent as a shallow copy, and a null anchor is forwarded as
                // null.
                if (prevlast != null)
                    prevlast = prevlast.ShallowCopy(false, false);
                var ret = Channel.GetPageItems(cntx, set, qexpr, prevlast);
                // Select is deferred. StartAutoUpdating is set only when the caller enumerates the
                // result, and again on each enumeration. Anything thrown during that enumeration
                // happens outside this try block and never reaches HandleError. If the service
                // returns null, Select throws ArgumentNullException here, which goes to
                // HandleError.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <param name="prevlast"></param>
        /// <returns></returns>
        public async Task<IEnumerable<UserAppMember>> GetPageItemsAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, UserAppMember prevlast) {
            try {
                // The page anchor is sent as a shallow copy, and a null anchor is forwarded as
                // null.
                if (prevlast != null)
                    prevlast = prevlast.ShallowCopy(false, false);
                var ret = await Channel.GetPageItemsAsync(cntx, set, qexpr, prevlast);
                // The same deferred Select as the synchronous version: the flag is set lazily on
                // enumeration, and a null reply from the service is routed to HandleError as
                // ArgumentNullException.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public long QueryEntityCount(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr) {
            try {
                // On failure with a handler set, this returns 0, the same value as an empty match.
                return Channel.QueryEntityCount(cntx, set, qexpr);
            }
            catch (Exception ex) {
                HandleError(ex);
                return 0;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public async Task<long> QueryEntityCountAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr) {
            try {
                // Returns 0 on a handled failure, which cannot be told apart from no matches.
                return await Channel.QueryEntityCountAsync(cntx, set, qexpr);
            }
            catch (Exception ex) {
                HandleError(ex);
                return 0;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public IEnumerable<UserAppMember> QueryDatabase(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr) {
            try {
                var ret = Channel.QueryDatabase(cntx, set, qexpr);
                // StartAutoUpdating is applied lazily, on each enumeration of the returned
                // sequence. A null service reply makes Select throw here, and that exception goes
                // to HandleError.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public async Task<IEnumerable<UserAppMember>> QueryDatabaseAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr) {
            try {
                var ret = await Channel.QueryDatabaseAsync(cntx, set, qexpr);
                // Deferred projection: items get StartAutoUpdating only when the awaited result is
                // enumerated by the caller.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        public IEnumerable<UserAppMember> QueryDatabaseLimited(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, int maxRecords) {
            try {
                var ret = Channel.QueryDatabaseLimited(cntx, set, qexpr, maxRecords);
                // Deferred projection, as in QueryDatabase. maxRecords is passed through
                // unchanged, and any limit on it is applied by the service.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        public async Task<IEnumerable<UserAppMember>> QueryDatabaseLimitedAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, int maxRecords) {
            try {
                var ret = await Channel.QueryDatabaseLimitedAsync(cntx, set, qexpr, maxRecords);
                // Deferred projection: items get StartAutoUpdating only when the caller
                // enumerates.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="constraints"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public long ConstraintQueryEntityCount(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr) {
            try {
                // On a handled failure this returns 0.
                return Channel.ConstraintQueryEntityCount(cntx, set, constraints, qexpr);
            }
            catch (Exception ex) {
                HandleError(ex);
                return 0;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="constraints"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public async Task<long> ConstraintQueryEntityCountAsync(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr) {
            try {
                // Returns 0 on a handled failure.
                return await Channel.ConstraintQueryEntityCountAsync(cntx, set, constraints, qexpr);
            }
            catch (Exception ex) {
                HandleError(ex);
                return 0;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="cnstSets"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public ConstraintsPtr[] ConstraintsFindMatches(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints[] cnstSets, QueryExpresion qexpr) {
            try {
                return Channel.ConstraintsFindMatches(cntx, set, cnstSets, qexpr);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="cnstSets"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public async Task<ConstraintsPtr[]> ConstraintsFindMatchesAsync(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints[] cnstSets, QueryExpresion qexpr) {
            try {
                return await Channel.ConstraintsFindMatchesAsync(cntx, set, cnstSets, qexpr);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="constraints"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public IEnumerable<UserAppMember> ConstraintQuery(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr) {
            try {
                var ret = Channel.ConstraintQuery(cntx, set, constraints, qexpr);
                // Deferred projection: StartAutoUpdating is set per item as the caller enumerates.
                // A null reply reaches HandleError through Select's argument check.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="constraints"></param>
        /// <param name="qexpr"></param>
        /// <returns></returns>
        public async Task<IEnumerable<UserAppMember>> ConstraintQueryAsync(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr) {
            try {
                var ret = await Channel.ConstraintQueryAsync(cntx, set, constraints, qexpr);
                // Deferred projection: items get StartAutoUpdating only when the caller
                // enumerates.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="constraints"></param>
        /// <param name="qexpr"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        public IEnumerable<UserAppMember> ConstraintQueryLimited(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr, int maxRecords) {
            try {
                var ret = Channel.ConstraintQueryLimited(cntx, set, constraints, qexpr, maxRecords);
                // Deferred projection, as in ConstraintQuery, with maxRecords forwarded as is.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="constraints"></param>
        /// <param name="qexpr"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        public async Task<IEnumerable<UserAppMember>> ConstraintQueryLimitedAsync(CallContext cntx, UserAppMemberSet set, UserAppMemberSetConstraints constraints, QueryExpresion qexpr, int maxRecords) {
            try {
                var ret = await Channel.ConstraintQueryLimitedAsync(cntx, set, constraints, qexpr, maxRecords);
                // Deferred projection: items get StartAutoUpdating only when the caller
                // enumerates.
                return ret.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                });
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public Application_ MaterializeApplication_Ref(CallContext cntx, UserAppMember entity) {
            try {
                // entity is not null-checked. A null entity raises NullReferenceException from
                // ShallowCopy, which is routed through HandleError like a service failure. A null
                // reply is returned without setting the flag.
                var ret = Channel.MaterializeApplication_Ref(cntx, entity.ShallowCopy(false, false));
                if (ret != null)
                ret.StartAutoUpdating = true;
                return ret;
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public async Task<Application_> MaterializeApplication_RefAsync(CallContext cntx, UserAppMember entity) {
            try {
                // A null entity fails at ShallowCopy and goes to HandleError. Only a non-null
                // reply gets StartAutoUpdating.
                var ret = await Channel.MaterializeApplication_RefAsync(cntx, entity.ShallowCopy(false, false));
                if (ret != null)
                    ret.StartAutoUpdating = true;
                return ret;
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public User MaterializeUserRef(CallContext cntx, UserAppMember entity) {
            try {
                // A null entity fails at ShallowCopy and is handled as a service error. Only a
                // non-null User is flagged.
                var ret = Channel.MaterializeUserRef(cntx, entity.ShallowCopy(false, false));
                if (ret != null)
                ret.StartAutoUpdating = true;
                return ret;
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public async Task<User> MaterializeUserRefAsync(CallContext cntx, UserAppMember entity) {
            try {
                // A null entity fails at ShallowCopy and goes to HandleError. Only a non-null
                // reply is flagged.
                var ret = await Channel.MaterializeUserRefAsync(cntx, entity.ShallowCopy(false, false));
                if (ret != null)
                    ret.StartAutoUpdating = true;
                return ret;
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <param name="max"></param>
        /// <param name="nextId"></param>
        /// <returns></returns>
        public UserAppMemberSetConstraintsColl QuerySetConstraints(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, int max, string nextId) {
            try {
                // max and nextId are forwarded unchanged, and paging past the first block relies
                // on nextId from the previous reply.
                return Channel.QuerySetConstraints(cntx, set, qexpr, max, nextId);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="set"></param>
        /// <param name="qexpr"></param>
        /// <param name="max"></param>
        /// <param name="nextId"></param>
        /// <returns></returns>
        public async Task<UserAppMemberSetConstraintsColl> QuerySetConstraintsAsync(CallContext cntx, UserAppMemberSet set, QueryExpresion qexpr, int max, string nextId) {
            try {
                return await Channel.QuerySetConstraintsAsync(cntx, set, qexpr, max, nextId);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <returns></returns>
        public UserAppMember LoadEntityByKey(CallContext cntx, String _ApplicationID, String _UserID) {
            try {
                // A key with no match comes back as null, and the null check keeps that from
                // throwing. Only a found entity gets StartAutoUpdating.
                var ret = Channel.LoadEntityByKey(cntx, _ApplicationID, _UserID);
                if (ret != null)
                ret.StartAutoUpdating = true;
                return ret;
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <returns></returns>
        public async Task<UserAppMember> LoadEntityByKeyAsync(CallContext cntx, String _ApplicationID, String _UserID) {
            try {
                // Only a found entity is flagged; a missing key yields null.
                var ret = await Channel.LoadEntityByKeyAsync(cntx, _ApplicationID, _UserID);
                if (ret != null)
                    ret.StartAutoUpdating = true;
                return ret;
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <param name="excludedSets"></param>
        /// <param name="futherDrillSets"></param>
        /// <returns></returns>
        public UserAppMember LoadEntityGraphRecurs(CallContext cntx, String _ApplicationID, String _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) {
            try {
                // The returned graph is passed through as is. StartAutoUpdating is not set on it
                // here, unlike LoadEntityByKey.
                return Channel.LoadEntityGraphRecurs(cntx, _ApplicationID, _UserID, excludedSets, futherDrillSets);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <param name="excludedSets"></param>
        /// <param name="futherDrillSets"></param>
        /// <returns></returns>
        public async Task<UserAppMember> LoadEntityGraphRecursAsync(CallContext cntx, String _ApplicationID, String _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) {
            try {
                // The graph is returned without setting StartAutoUpdating.
                return await Channel.LoadEntityGraphRecursAsync(cntx, _ApplicationID, _UserID, excludedSets, futherDrillSets);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <returns></returns>
        public List<UserAppMember> LoadEntityByNature(CallContext cntx, String _ApplicationID, String _UserID) {
            try {
                var ret = Channel.LoadEntityByNature(cntx, _ApplicationID, _UserID);
                // Unlike the query methods, this is null-tolerant and eager. A null reply is
                // returned as null rather than raising an error, and ToList sets StartAutoUpdating
                // on every item before returning.
                return ret?.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                })
                .ToList();
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <returns></returns>
        public async Task<List<UserAppMember>> LoadEntityByNatureAsync(CallContext cntx, String _ApplicationID, String _UserID) {
            try {
                var ret = await Channel.LoadEntityByNatureAsync(cntx, _ApplicationID, _UserID);
                // Null-tolerant and eager. All items are flagged before the task completes, and a
                // null reply yields null.
                return ret?.Select(r => {
                r.StartAutoUpdating = true;
                return r;
                })
                .ToList();
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <returns></returns>
        public String LoadEntityComment(CallContext cntx, String _ApplicationID, String _UserID) {
            try {
                // Null can mean either no comment or a handled failure.
                return Channel.LoadEntityComment(cntx, _ApplicationID, _UserID);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <returns></returns>
        public async Task<String> LoadEntityCommentAsync(CallContext cntx, String _ApplicationID, String _UserID) {
            try {
                return await Channel.LoadEntityCommentAsync(cntx, _ApplicationID, _UserID);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <param name="data"></param>
        public void UpdateEntityComment(CallContext cntx, String _ApplicationID, String _UserID, String data) {
            try {
                // Failures are silent to the caller when a handler is set.
                Channel.UpdateEntityComment(cntx, _ApplicationID, _UserID, data);
            }
            catch (Exception ex) {
                HandleError(ex);
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="_ApplicationID"></param>
        /// <param name="_UserID"></param>
        /// <param name="data"></param>
        public async Task UpdateEntityCommentAsync(CallContext cntx, String _ApplicationID, String _UserID, String data) {
            try {
                // The task completes normally after a handled failure.
                await Channel.UpdateEntityCommentAsync(cntx, _ApplicationID, _UserID, data);
            }
            catch (Exception ex) {
                HandleError(ex);
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="sorters"></param>
        /// <returns></returns>
        public TokenOptions GetNextSorterOps(CallContext cntx, List<QToken> sorters) {
            try {
                return Channel.GetNextSorterOps(cntx, sorters);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="sorters"></param>
        /// <returns></returns>
        public async Task<TokenOptions> GetNextSorterOpsAsync(CallContext cntx, List<QToken> sorters) {
            try {
                return await Channel.GetNextSorterOpsAsync(cntx, sorters);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is the synchronous version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="qexpr"></param>
        /// <param name="tkstr"></param>
        /// <returns></returns>
        public TokenOptions GetNextFilterOps(CallContext cntx, QueryExpresion qexpr, string tkstr) {
            try {
                return Channel.GetNextFilterOps(cntx, qexpr, tkstr);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// This is the async version of the service method
        /// </summary>
        /// <param name="cntx"></param>
        /// <param name="qexpr"></param>
        /// <param name="tkstr"></param>
        /// <returns></returns>
        public async Task<TokenOptions> GetNextFilterOpsAsync(CallContext cntx, QueryExpresion qexpr, string tkstr) {
            try {
                return await Channel.GetNextFilterOpsAsync(cntx, qexpr, tkstr);
            }
            catch (Exception ex) {
                HandleError(ex);
                return null;
            }
        }
    }
}
