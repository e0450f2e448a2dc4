/*
 * Wraps a WCF client channel for the user-profile service so that each operation, in blocking and
 * Task-based form, is forwarded to base.Channel with the caller's arguments. Every call runs
 * inside a try block that hands any exception to HandleError. HandleError either passes the
 * exception to the DelHandleError callback, after which the method returns null, 0 or nothing, or
 * throws a new exception wrapping it. Entities returned by query, load and materialize calls get
 * StartAutoUpdating = true before the caller sees them. Entities sent as paging anchors or
 * reference sources first go through ShallowCopy(false, false).
 */
namespace GarreLix.RDB.Data.AspNetMember {
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Linq;

    // UserProfileService Service Proxy
    public class UserProfileServiceProxy : System.ServiceModel.ClientBase<IUserProfileService2>, IUserProfileService2 {
        /// <summary>
        /// Optional error callback, read by HandleError on every failed call. While it is null,
        /// failures come out as a thrown exception. Once set, the callback gets the raw exception
        /// and the proxy method returns its fallback (null, 0, or nothing for void methods), so
        /// callers must check results for null. It is a plain public field, so it can be replaced
        /// between calls.
        /// </summary>
        public System.Action<System.Exception> DelHandleError;

        /// <summary>
        /// Uses the client endpoint configuration named "HTTP", so the application's configuration
        /// must define an endpoint with that name for this contract.
        /// </summary>
        public UserProfileServiceProxy() : base("HTTP") { }

        /// <summary>
        /// Selects a named endpoint from configuration instead of the default "HTTP" one.
        /// </summary>
        public UserProfileServiceProxy(string svcConfig) : base(svcConfig) { }

        /// <summary>
        /// Builds the endpoint in code from a binding and an address, so no endpoint configuration
        /// entry is looked up.
        /// </summary>
        public UserProfileServiceProxy(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// The filter is passed through untouched and the set description comes back as received,
        /// without any StartAutoUpdating marking. On a handled failure the caller gets null.
        /// </summary>
        public UserProfileSet GetSetInfo(CallContext cntx, string filter) {
            try {
                return base.Channel.GetSetInfo(cntx, filter);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserProfileSet> GetSetInfoAsync(CallContext cntx, string filter) {
            try {
                // The await sits inside the try, so a faulted task from the channel is caught here
                // like a synchronous throw. If HandleError rethrows, the returned task faults with
                // the wrapped exception instead.
                return await base.Channel.GetSetInfoAsync(cntx, filter);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the service's change results as received. A null here means the call failed and
        /// DelHandleError consumed the exception, not that nothing changed.
        /// </summary>
        public ChangeOpResults<UserProfileUpdateResult> AddOrUpdateEntities(CallContext cntx, UserProfileSet set, UserProfile[] entities) {
            try {
                return base.Channel.AddOrUpdateEntities(cntx, set, entities);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<ChangeOpResults<UserProfileUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, UserProfileSet set, UserProfile[] entities) {
            try {
                return await base.Channel.AddOrUpdateEntitiesAsync(cntx, set, entities);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Nothing comes back from this call, so with DelHandleError set a failure is visible only
        /// through that callback.
        /// </summary>
        public void EnqueueNewOrUpdateEntities(CallContext cntx, UserProfileSet set, UserProfile[] entities) {
            try {
                base.Channel.EnqueueNewOrUpdateEntities(cntx, set, entities);
            } catch (System.Exception ex) {
                HandleError(ex);
            }
        }

        public async Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UserProfileSet set, UserProfile[] entities) {
            try {
                await base.Channel.EnqueueNewOrUpdateEntitiesAsync(cntx, set, entities);
            } catch (System.Exception ex) {
                HandleError(ex);
            }
        }

        /// <summary>
        /// The entities array is sent as given, without the ShallowCopy used for paging anchors and
        /// reference sources. The result is null on a handled failure.
        /// </summary>
        public OperationResults DeleteEntities(CallContext cntx, UserProfileSet set, UserProfile[] entities) {
            try {
                return base.Channel.DeleteEntities(cntx, set, entities);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, UserProfileSet set, UserProfile[] entities) {
            try {
                return await base.Channel.DeleteEntitiesAsync(cntx, set, entities);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public UserProfilePageBlock NextPageBlock(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, UserProfile prevlast) {
            try {
                // Sends the result of ShallowCopy(false, false) in place of the caller's anchor
                // entity. Only the local parameter is reassigned, so the caller's reference is
                // untouched. A null anchor is forwarded as null.
                if (prevlast != null) prevlast = prevlast.ShallowCopy(false, false);
                return base.Channel.NextPageBlock(cntx, set, qexpr, prevlast);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserProfilePageBlock> NextPageBlockAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, UserProfile prevlast) {
            try {
                // Same anchor handling as NextPageBlock, applied before the awaited call.
                if (prevlast != null) prevlast = prevlast.ShallowCopy(false, false);
                return await base.Channel.NextPageBlockAsync(cntx, set, qexpr, prevlast);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public IEnumerable<UserProfile> GetPageItems(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, UserProfile prevlast) {
            try {
                if (prevlast != null) prevlast = prevlast.ShallowCopy(false, false);
                // The Select is lazy, so StartAutoUpdating is set on each item only when the
                // sequence is enumerated. That happens after this method has returned, outside the
                // try block, and again on every re-enumeration. A null result from the channel
                // makes Select throw ArgumentNullException inside the try, so it reaches
                // HandleError like a service failure.
                return base.Channel.GetPageItems(cntx, set, qexpr, prevlast).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<UserProfile>> GetPageItemsAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, UserProfile prevlast) {
            try {
                if (prevlast != null) prevlast = prevlast.ShallowCopy(false, false);
                // The parentheses make Select apply to the awaited result rather than to the task.
                // Marking is still deferred until the caller enumerates.
                return (await base.Channel.GetPageItemsAsync(cntx, set, qexpr, prevlast)).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public long QueryEntityCount(CallContext cntx, UserProfileSet set, QueryExpresion qexpr) {
            try {
                return base.Channel.QueryEntityCount(cntx, set, qexpr);
            } catch (System.Exception ex) {
                HandleError(ex);
                // 0 is the fallback on a handled failure, so it cannot be told apart from a query
                // that matched nothing unless DelHandleError records the error.
                return 0;
            }
        }

        public async Task<long> QueryEntityCountAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr) {
            try {
                return await base.Channel.QueryEntityCountAsync(cntx, set, qexpr);
            } catch (System.Exception ex) {
                HandleError(ex);
                return 0;
            }
        }

        public IEnumerable<UserProfile> QueryDatabase(CallContext cntx, UserProfileSet set, QueryExpresion qexpr) {
            try {
                // Same deferred marking as GetPageItems, but there is no anchor here, so nothing
                // is passed through ShallowCopy.
                return base.Channel.QueryDatabase(cntx, set, qexpr).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<UserProfile>> QueryDatabaseAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr) {
            try {
                return (await base.Channel.QueryDatabaseAsync(cntx, set, qexpr)).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public IEnumerable<UserProfile> QueryDatabaseLimited(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, int maxRecords) {
            try {
                // maxRecords is forwarded without any check here. The returned items are marked
                // lazily, as in QueryDatabase.
                return base.Channel.QueryDatabaseLimited(cntx, set, qexpr, maxRecords).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<UserProfile>> QueryDatabaseLimitedAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, int maxRecords) {
            try {
                return (await base.Channel.QueryDatabaseLimitedAsync(cntx, set, qexpr, maxRecords)).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public long ConstraintQueryEntityCount(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr) {
            try {
                return base.Channel.ConstraintQueryEntityCount(cntx, set, constraints, qexpr);
            } catch (System.Exception ex) {
                HandleError(ex);
                // Same rule as QueryEntityCount: 0 on a handled failure.
                return 0;
            }
        }

        public async Task<long> ConstraintQueryEntityCountAsync(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr) {
            try {
                return await base.Channel.ConstraintQueryEntityCountAsync(cntx, set, constraints, qexpr);
            } catch (System.Exception ex) {
                HandleError(ex);
                return 0;
            }
        }

        public ConstraintsPtr[] ConstraintsFindMatches(CallContext cntx, UserProfileSet set, UserProfileSetConstraints[] cnstSets, QueryExpresion qexpr) {
            try {
                // The returned array is passed back unchanged, or null on a handled failure.
                return base.Channel.ConstraintsFindMatches(cntx, set, cnstSets, qexpr);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<ConstraintsPtr[]> ConstraintsFindMatchesAsync(CallContext cntx, UserProfileSet set, UserProfileSetConstraints[] cnstSets, QueryExpresion qexpr) {
            try {
                return await base.Channel.ConstraintsFindMatchesAsync(cntx, set, cnstSets, qexpr);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public IEnumerable<UserProfile> ConstraintQuery(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr) {
            try {
                // Marking is deferred to enumeration as in QueryDatabase, and a null channel
                // result is routed to HandleError through the ArgumentNullException from Select.
                return base.Channel.ConstraintQuery(cntx, set, constraints, qexpr).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<UserProfile>> ConstraintQueryAsync(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr) {
            try {
                return (await base.Channel.ConstraintQueryAsync(cntx, set, constraints, qexpr)).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public IEnumerable<UserProfile> ConstraintQueryLimited(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr, int maxRecords) {
            try {
                return base.Channel.ConstraintQueryLimited(cntx, set, constraints, qexpr, maxRecords).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<UserProfile>> ConstraintQueryLimitedAsync(CallContext cntx, UserProfileSet set, UserProfileSetConstraints constraints, QueryExpresion qexpr, int maxRecords) {
            try {
                // The awaited sequence is wrapped in a lazy Select, so the items are marked only
                // when the caller enumerates them.
                return (await base.Channel.ConstraintQueryLimitedAsync(cntx, set, constraints, qexpr, maxRecords)).Select(d => { d.StartAutoUpdating = true; return d; });
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public Application_ MaterializeApplication_Ref(CallContext cntx, UserProfile entity) {
            try {
                // entity is dereferenced before the call, so a null entity throws
                // NullReferenceException inside the try and is routed to HandleError. Only the
                // ShallowCopy result is sent. The single returned reference is marked right away,
                // and a null result is returned as null without error.
                var rslt = base.Channel.MaterializeApplication_Ref(cntx, entity.ShallowCopy(false, false));
                if (rslt != null) rslt.StartAutoUpdating = true;
                return rslt;
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<Application_> MaterializeApplication_RefAsync(CallContext cntx, UserProfile entity) {
            try {
                // The result is marked before the task completes, so awaiting callers see the same
                // state as in the blocking version.
                var rslt = await base.Channel.MaterializeApplication_RefAsync(cntx, entity.ShallowCopy(false, false));
                if (rslt != null) rslt.StartAutoUpdating = true;
                return rslt;
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public UserProfileType MaterializeUserProfileTypeRef(CallContext cntx, UserProfile entity) {
            try {
                // Same pattern as MaterializeApplication_Ref: a copied entity is sent and a
                // non-null result is marked.
                var rslt = base.Channel.MaterializeUserProfileTypeRef(cntx, entity.ShallowCopy(false, false));
                if (rslt != null) rslt.StartAutoUpdating = true;
                return rslt;
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserProfileType> MaterializeUserProfileTypeRefAsync(CallContext cntx, UserProfile entity) {
            try {
                var rslt = await base.Channel.MaterializeUserProfileTypeRefAsync(cntx, entity.ShallowCopy(false, false));
                if (rslt != null) rslt.StartAutoUpdating = true;
                return rslt;
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public User MaterializeUserRef(CallContext cntx, UserProfile entity) {
            try {
                // Same copy-then-mark pattern as MaterializeApplication_Ref, returning a User.
                var rslt = base.Channel.MaterializeUserRef(cntx, entity.ShallowCopy(false, false));
                if (rslt != null) rslt.StartAutoUpdating = true;
                return rslt;
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<User> MaterializeUserRefAsync(CallContext cntx, UserProfile entity) {
            try {
                var rslt = await base.Channel.MaterializeUserRefAsync(cntx, entity.ShallowCopy(false, false));
                if (rslt != null) rslt.StartAutoUpdating = true;
                return rslt;
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public UserProfileSetConstraintsColl QuerySetConstraints(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, int max, string nextId) {
            try {
                // max and nextId are forwarded untouched, and the returned collection is passed
                // back without any marking.
                return base.Channel.QuerySetConstraints(cntx, set, qexpr, max, nextId);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserProfileSetConstraintsColl> QuerySetConstraintsAsync(CallContext cntx, UserProfileSet set, QueryExpresion qexpr, int max, string nextId) {
            try {
                return await base.Channel.QuerySetConstraintsAsync(cntx, set, qexpr, max, nextId);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public UserProfile LoadEntityByKey(CallContext cntx, long _ID) {
            try {
                var rslt = base.Channel.LoadEntityByKey(cntx, _ID);
                // The null check keeps marking from throwing when the service returns no entity.
                // The caller therefore sees null both for that case and, with DelHandleError set,
                // for a failed call.
                if (rslt != null) rslt.StartAutoUpdating = true;
                return rslt;
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserProfile> LoadEntityByKeyAsync(CallContext cntx, long _ID) {
            try {
                var rslt = await base.Channel.LoadEntityByKeyAsync(cntx, _ID);
                if (rslt != null) rslt.StartAutoUpdating = true;
                return rslt;
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public UserProfile LoadEntityGraphRecurs(CallContext cntx, long _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) {
            try {
                // Unlike LoadEntityByKey, the loaded graph is returned without setting
                // StartAutoUpdating on the root or on any entity reachable from it.
                return base.Channel.LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserProfile> LoadEntityGraphRecursAsync(CallContext cntx, long _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) {
            try {
                return await base.Channel.LoadEntityGraphRecursAsync(cntx, _ID, excludedSets, futherDrillSets);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public List<UserProfile> LoadEntityByNature(CallContext cntx, string _PropName, string _UserID) {
            try {
                var rslt = base.Channel.LoadEntityByNature(cntx, _PropName, _UserID);
                // ToList forces the marking to happen here, inside the try, exactly once. The
                // explicit null check returns null instead of letting Select throw. Example: a
                // service list of 3 profiles becomes a new 3-element List with all three marked.
                return rslt == null ? null : rslt.Select(d => { d.StartAutoUpdating = true; return d; }).ToList();
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<List<UserProfile>> LoadEntityByNatureAsync(CallContext cntx, string _PropName, string _UserID) {
            try {
                var rslt = await base.Channel.LoadEntityByNatureAsync(cntx, _PropName, _UserID);
                // Same eager, null-guarded marking as LoadEntityByNature, done after the await.
                return rslt == null ? null : rslt.Select(d => { d.StartAutoUpdating = true; return d; }).ToList();
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public byte[] LoadEntityBinaryValue(CallContext cntx, long _ID) {
            try {
                // The raw bytes are returned as received, or null on a handled failure.
                return base.Channel.LoadEntityBinaryValue(cntx, _ID);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<byte[]> LoadEntityBinaryValueAsync(CallContext cntx, long _ID) {
            try {
                return await base.Channel.LoadEntityBinaryValueAsync(cntx, _ID);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public void UpdateEntityBinaryValue(CallContext cntx, long _ID, byte[] data) {
            try {
                // No result is returned. With DelHandleError set, a failed write returns normally
                // and is reported only to the callback.
                base.Channel.UpdateEntityBinaryValue(cntx, _ID, data);
            } catch (System.Exception ex) {
                HandleError(ex);
            }
        }

        public async Task UpdateEntityBinaryValueAsync(CallContext cntx, long _ID, byte[] data) {
            try {
                await base.Channel.UpdateEntityBinaryValueAsync(cntx, _ID, data);
            } catch (System.Exception ex) {
                HandleError(ex);
            }
        }

        public string LoadEntityStringValue(CallContext cntx, long _ID) {
            try {
                // The string is returned as received. Null can mean a stored null or a handled
                // failure.
                return base.Channel.LoadEntityStringValue(cntx, _ID);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<string> LoadEntityStringValueAsync(CallContext cntx, long _ID) {
            try {
                return await base.Channel.LoadEntityStringValueAsync(cntx, _ID);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public void UpdateEntityStringValue(CallContext cntx, long _ID, string data) {
            try {
                // Like UpdateEntityBinaryValue, a handled failure returns normally, so the
                // callback is the only sign the write did not happen.
                base.Channel.UpdateEntityStringValue(cntx, _ID, data);
            } catch (System.Exception ex) {
                HandleError(ex);
            }
        }

        public async Task UpdateEntityStringValueAsync(CallContext cntx, long _ID, string data) {
            try {
                await base.Channel.UpdateEntityStringValueAsync(cntx, _ID, data);
            } catch (System.Exception ex) {
                HandleError(ex);
            }
        }

        public TokenOptions GetNextSorterOps(CallContext cntx, List<QToken> sorters) {
            try {
                // The sorter token list is forwarded as given, and the service's TokenOptions come
                // back unchanged, or null on a handled failure.
                return base.Channel.GetNextSorterOps(cntx, sorters);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<TokenOptions> GetNextSorterOpsAsync(CallContext cntx, List<QToken> sorters) {
            try {
                return await base.Channel.GetNextSorterOpsAsync(cntx, sorters);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public TokenOptions GetNextFilterOps(CallContext cntx, QueryExpresion qexpr, string tkstr) {
            try {
                // qexpr and tkstr are forwarded unchanged, and the returned TokenOptions are not
                // post-processed.
                return base.Channel.GetNextFilterOps(cntx, qexpr, tkstr);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        public async Task<TokenOptions> GetNextFilterOpsAsync(CallContext cntx, QueryExpresion qexpr, string tkstr) {
            try {
                return await base.Channel.GetNextFilterOpsAsync(cntx, qexpr, tkstr);
            } catch (System.Exception ex) {
                HandleError(ex);
                return null;
            }
        }

        // Handler generated code exception
        // Pass it to the user handler, or rethrow when there is none
        void HandleError(System.Exception ex) {
            // With a callback set, the exception is swallowed after the callback returns and the
            // caller's fallback value follows. If the callback itself throws, that exception
            // leaves the proxy method. Without a callback, a new Exception with message "server
            // exception" wraps the original as InnerException, so code catching specific WCF
            // exception types must inspect InnerException.
            if (DelHandleError != null) DelHandleError(ex);
            else throw new System.Exception("server exception", ex);
        }
    }

} // namespace GarreLix.RDB.Data.AspNetMember {
