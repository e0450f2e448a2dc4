/*
 * Forwards each call of a WCF data service for Application_ records, and their related roles,
 * members, users and profiles, to the ClientBase channel. Each operation comes in a synchronous
 * and an awaitable form. Entity arguments used as paging anchors or materialize targets are
 * shallow-copied before sending. Entities returned by the item queries, the key and name loads and
 * the MaterializeAll calls get StartAutoUpdating set to true. Every operation catches any
 * exception and passes it to HandleError, which either gives it to the DelHandleError delegate so
 * the method returns a default value, or rethrows it wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Concurrent;    
using System.Collections;
namespace GarreLix.RDB.Data.AspNetMember     
{
    /// <summary>
    /// Client proxy that forwards each IApplication_Service2 operation to the WCF channel, turns on
    /// StartAutoUpdating for returned entities, and routes every exception through HandleError.
    /// </summary>
    public class Application_ServiceProxy :  System.ServiceModel.ClientBase<IApplication_Service2>, IApplication_Service2
    {
            /// <summary>
            /// Optional error sink. When set, every operation reports the exception here and then
            /// returns a default value (null, 0 or nothing) instead of throwing, so callers cannot
            /// tell a failed call from an empty result by the return value alone.
            /// </summary>
            public Action<Exception> DelHandleError;

            #region Constructors
            /// <summary>
            /// Uses the endpoint configuration named "HTTP" from the application config file.
            /// </summary>
            public Application_ServiceProxy() : base("HTTP") { }
            /// <summary>
            /// The name selects an endpoint element in the application configuration, whose binding
            /// and address are then used for every call made through this instance.
            /// </summary>
            public Application_ServiceProxy(string svcConfig) : base(svcConfig) { }
            /// <summary>
            /// Builds the endpoint in code from the given binding and address, so no endpoint entry
            /// is needed in the configuration file.
            /// </summary>
            public Application_ServiceProxy(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
            #endregion

            #region Service operations

            /***************************************/
            /*    SetInfo operations                                    */
            /***************************************/
            #region SetInfo
            /* Delegate Handle Exception */
                public Application_Set GetSetInfo(CallContext cntx, string filter)
                {
                    // The try covers only the forwarded call, so a null return can mean either a
                    // handled fault or a null sent back by the service.
                    try
                    {
                        // The filter string is forwarded unchanged, and the returned set is handed
                        // back without StartAutoUpdating being set on it.
                        return this.Channel.GetSetInfo(cntx, filter);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// The await is inside the try, so a faulted service task is caught here. With no
                /// handler set, the wrapped exception faults the returned task instead of being
                /// thrown when the method is called.
                /// </summary>
                public async Task<Application_Set> GetSetInfoAsync(CallContext cntx, string filter)
                {
                    try
                    {
                        // Exceptions thrown while starting the call and those raised when the task
                        // completes both reach the same catch.
                        return await this.Channel.GetSetInfoAsync(cntx, filter);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                        
            #endregion
            /***************************************/
            /*    ChangeSetOperations                                 */
            /***************************************/    
            #region ChangeSetOperations

                public ChangeOpResults<Application_UpdateResult> AddOrUpdateEntities(CallContext cntx, Application_Set set, Application_[] entities)
                {
                    // Entities are passed to the channel as given, without the shallow copy used
                    // by the paging and materialize calls.
                    try
                    {
                        // The ChangeOpResults comes straight from the service, and a handled
                        // failure gives null, so check for null before reading per-entity results.
                        return this.Channel.AddOrUpdateEntities(cntx, set, entities);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Same contract as AddOrUpdateEntities: a handled fault completes the task with
                /// null instead of faulting it.
                /// </summary>
                public async Task<ChangeOpResults<Application_UpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, Application_Set set, Application_[] entities)
                {
                    try
                    {
                        return await this.Channel.AddOrUpdateEntitiesAsync(cntx, set, entities);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Fire-and-forget variant of AddOrUpdateEntities: no result is returned, so a
                /// handled error leaves no trace for the caller beyond DelHandleError.
                /// </summary>
                public void EnqueueNewOrUpdateEntities(CallContext cntx, Application_Set set, Application_[] entities)
                {
                    // With no handler set, HandleError throws from inside the catch, so this void
                    // method still reports failure to its caller by exception.
                    try
                    {
                        this.Channel.EnqueueNewOrUpdateEntities(cntx, set, entities);

                    }
                    catch (Exception excp) { HandleError(excp);  }
                }
                /// <summary>
                /// When a handler is set, a failure completes the returned Task normally, so
                /// awaiting it does not signal the error; only DelHandleError sees it.
                /// </summary>
                public async Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, Application_Set set, Application_[] entities)
                {
                    try
                    {
                        // The entities array is forwarded as given, so a null or empty array
                        // reaches the service unchanged.
                        await this.Channel.EnqueueNewOrUpdateEntitiesAsync(cntx, set, entities);
                    }
                    catch (Exception excp) { HandleError(excp); }
                }
                /// <summary>
                /// Failures yield null when a handler is set, so callers should check for null
                /// before reading the operation results.
                /// </summary>
                public OperationResults DeleteEntities(CallContext cntx, Application_Set set, Application_[] entities)
                {
                    // Nothing is copied or flagged on the way in or out; the set and entities go
                    // to the service exactly as passed.
                    try
                    {
                        return this.Channel.DeleteEntities(cntx, set, entities);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Async form of DeleteEntities with the same rule that a handled failure returns
                /// null.
                /// </summary>
                public async Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, Application_Set set, Application_[] entities)
                {
                    try
                    {
                        return await this.Channel.DeleteEntitiesAsync(cntx, set, entities);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                
            #endregion
            /***************************************/
            /*    QueryOperations                                   */
            /***************************************/         
            #region QueryOperations
                public Application_PageBlock NextPageBlock(CallContext cntx, Application_Set  set, QueryExpresion qexpr, Application_ prevlast)
                {
                    try
                    {
                        // Only a shallow copy of the last item of the previous page is sent, so
                        // its related collections are not serialized with the paging request. A
                        // null prevlast is passed through unchanged and is used for the first
                        // page.
                        if(prevlast!=null)
                        { prevlast =  prevlast.ShallowCopy(false, false);  }
                        // Reassigning prevlast changes only the local parameter, so the caller's
                        // variable still refers to its own entity.
                        return this.Channel.NextPageBlock(cntx, set, qexpr, prevlast);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// The shallow copy is made inside the try, so an exception from ShallowCopy also
                /// goes to HandleError rather than escaping directly.
                /// </summary>
                public async Task<Application_PageBlock> NextPageBlockAsync(CallContext cntx, Application_Set  set, QueryExpresion qexpr, Application_ prevlast)
                {
                    try
                    {
                        if(prevlast!=null)
                        { prevlast =  prevlast.ShallowCopy(false, false);  }
                        // The page block is returned as received, and no StartAutoUpdating flag is
                        // set on it, unlike in GetPageItems.
                        return await this.Channel.NextPageBlockAsync(cntx, set, qexpr, prevlast);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Takes the same arguments as NextPageBlock, but returns entities that get
                /// StartAutoUpdating when they are enumerated.
                /// </summary>
                public IEnumerable<Application_> GetPageItems(CallContext cntx, Application_Set set, QueryExpresion qexpr, Application_ prevlast)
                {
                    try
                    {
                        if(prevlast!=null)
                        { prevlast =  prevlast.ShallowCopy(false, false);  }
					   // The query is deferred: StartAutoUpdating is set only when the caller
					   // enumerates the result, and each enumeration sets it again on the same
					   // items. Errors thrown during that later enumeration are outside this try
					   // block and reach the caller directly, not HandleError.
					   return this.Channel.GetPageItems(cntx, set, qexpr, prevlast)
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// A handled fault completes the task with null, so callers must check for null
                /// before enumerating, or a NullReferenceException follows.
                /// </summary>
                public async Task<IEnumerable<Application_>> GetPageItemsAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr, Application_ prevlast)
                {
                    try
                    {
                        if(prevlast!=null)
                        { prevlast =  prevlast.ShallowCopy(false, false);  }
						// The await happens inside the try block, so faults from the service call
						// itself go to HandleError; only the later enumeration of the returned
						// sequence runs outside it.
						return (await this.Channel.GetPageItemsAsync(cntx, set, qexpr, prevlast))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// A handled fault returns 0, which cannot be told apart from a query that matched
                /// nothing, so DelHandleError is the only signal of failure.
                /// </summary>
                public long QueryEntityCount(CallContext cntx, Application_Set set, QueryExpresion qexpr)
                {
                    try
                    {
                        // The proxy does not evaluate qexpr itself; the expression is forwarded as
                        // given and the count comes from the service.
                        return this.Channel.QueryEntityCount(cntx, set, qexpr);
                    }
                    catch (Exception excp) { HandleError(excp);  return 0; }
                }
                /// <summary>
                /// The await keeps service faults inside this try, so the task completes with 0
                /// when a handler is set.
                /// </summary>
                public async Task<long> QueryEntityCountAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr)
                {
                    try
                    {
                        return await this.Channel.QueryEntityCountAsync(cntx, set, qexpr);
                    }
                    catch (Exception excp) { HandleError(excp);  return 0; }
                }
                
                /// <summary>
                /// Enumerable.Select checks its source when it is called, so a null result from the
                /// channel throws ArgumentNullException inside the try and is routed to
                /// HandleError.
                /// </summary>
                public IEnumerable<Application_> QueryDatabase(CallContext cntx, Application_Set set, QueryExpresion qexpr)
                {
                    try
                    {
						// Each item is changed in place and the same object is yielded, so the
						// flag is visible through any other reference to that item.
						return this.Channel.QueryDatabase(cntx, set, qexpr)
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// The Select wrapping runs after the await but still inside the try, so a null
                /// result from the service also reaches HandleError through ArgumentNullException.
                /// </summary>
                public async Task<IEnumerable<Application_>> QueryDatabaseAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr)
                {
                    try
                    {
						return (await this.Channel.QueryDatabaseAsync(cntx, set, qexpr))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Works like QueryDatabase with an extra argument. The proxy does not count or
                /// trim the returned items, so any cap applies only as far as the service enforces
                /// maxRecords.
                /// </summary>
                public IEnumerable<Application_> QueryDatabaseLimited(CallContext cntx, Application_Set set, QueryExpresion qexpr, int maxRecords)
                {
                    try
                    {
						// maxRecords is forwarded unchecked; any limit on its range is enforced by
						// the service.
						return this.Channel.QueryDatabaseLimited(cntx, set, qexpr, maxRecords)
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Async form of QueryDatabaseLimited. The flagged sequence is lazy here too, so
                /// the flag is set only when the result is enumerated.
                /// </summary>
                public async Task<IEnumerable<Application_>> QueryDatabaseLimitedAsync(CallContext cntx, Application_Set set, QueryExpresion qexpr, int maxRecords)
                {
                    try
                    {
						return (await this.Channel.QueryDatabaseLimitedAsync(cntx, set, qexpr, maxRecords))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
            #endregion
            /***************************************/
            /*    materialize many to one          */
            /***************************************/           
            #region materialize many to one
                public RoleSet MaterializeRoles(CallContext cntx, Application_ entity)
                {
                    try
                    {
                        // entity must not be null: ShallowCopy is called on it before the service
                        // call, so a null entity raises NullReferenceException, which is then
                        // routed through HandleError like a service fault.
                        return this.Channel.MaterializeRoles(cntx, entity.ShallowCopy(false, false));
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// A null entity throws inside the async body before any await and is caught here.
                /// With no handler set, the wrapped exception is placed on the returned task.
                /// </summary>
                public async Task<RoleSet> MaterializeRolesAsync(CallContext cntx, Application_ entity)
                {
                    try
                    {
                        // The RoleSet is returned as received, with no StartAutoUpdating flag,
                        // unlike the MaterializeAllRoles sequence.
                        return await this.Channel.MaterializeRolesAsync(cntx, entity.ShallowCopy(false, false));
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Returns Role items as a lazy, flagged sequence, whereas MaterializeRoles returns
                /// a RoleSet unchanged.
                /// </summary>
                public IEnumerable<Role> MaterializeAllRoles(CallContext cntx, Application_ entity)
                {
                    try
                    {
						// Deferred like the other query projections: each Role gets
						// StartAutoUpdating only when the sequence is enumerated.
						return this.Channel.MaterializeAllRoles(cntx, entity.ShallowCopy(false, false))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Role objects are flagged only when the caller enumerates them after the task
                /// completes, and errors during that enumeration are not routed to HandleError.
                /// </summary>
                public async Task<IEnumerable<Role>> MaterializeAllRolesAsync(CallContext cntx, Application_ entity)
                {
                    try
                    {
						return (await this.Channel.MaterializeAllRolesAsync(cntx, entity.ShallowCopy(false, false)))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Same pattern as MaterializeRoles for UserAppMemberSet: the entity is copied
                /// shallowly, and the result is returned unflagged or as null after a handled
                /// failure.
                /// </summary>
                public UserAppMemberSet MaterializeUserAppMembers(CallContext cntx, Application_ entity)
                {
                    try
                    {
                        return this.Channel.MaterializeUserAppMembers(cntx, entity.ShallowCopy(false, false));
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Async form; a null entity or a faulted service task both end in HandleError.
                /// </summary>
                public async Task<UserAppMemberSet> MaterializeUserAppMembersAsync(CallContext cntx, Application_ entity)
                {
                    try
                    {
                        return await this.Channel.MaterializeUserAppMembersAsync(cntx, entity.ShallowCopy(false, false));
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Lazy flagged sequence of UserAppMember items. A null from the channel makes
                /// Select throw ArgumentNullException, which is handled like a service fault.
                /// </summary>
                public IEnumerable<UserAppMember> MaterializeAllUserAppMembers(CallContext cntx, Application_ entity)
                {
                    try
                    {
						return this.Channel.MaterializeAllUserAppMembers(cntx, entity.ShallowCopy(false, false))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Flagging happens per item at enumeration time, after this method has returned
                /// its task.
                /// </summary>
                public async Task<IEnumerable<UserAppMember>> MaterializeAllUserAppMembersAsync(CallContext cntx, Application_ entity)
                {
                    try
                    {
						return (await this.Channel.MaterializeAllUserAppMembersAsync(cntx, entity.ShallowCopy(false, false)))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Returns the UserSet as received, without flags; the shallow copy keeps the
                /// caller's entity out of the request.
                /// </summary>
                public UserSet MaterializeAppUsers(CallContext cntx, Application_ entity)
                {
                    try
                    {
                        return this.Channel.MaterializeAppUsers(cntx, entity.ShallowCopy(false, false));
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Async form of MaterializeAppUsers with the same null-on-handled-failure rule.
                /// </summary>
                public async Task<UserSet> MaterializeAppUsersAsync(CallContext cntx, Application_ entity)
                {
                    try
                    {
                        return await this.Channel.MaterializeAppUsersAsync(cntx, entity.ShallowCopy(false, false));
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// User items get StartAutoUpdating lazily; enumerating twice sets the flag again
                /// on the same objects.
                /// </summary>
                public IEnumerable<User> MaterializeAllAppUsers(CallContext cntx, Application_ entity)
                {
                    try
                    {
						return this.Channel.MaterializeAllAppUsers(cntx, entity.ShallowCopy(false, false))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// The awaited result is wrapped lazily, so no User is flagged until the caller
                /// enumerates the sequence.
                /// </summary>
                public async Task<IEnumerable<User>> MaterializeAllAppUsersAsync(CallContext cntx, Application_ entity)
                {
                    try
                    {
						return (await this.Channel.MaterializeAllAppUsersAsync(cntx, entity.ShallowCopy(false, false)))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// The UserProfileSet is returned unflagged, matching the other set-returning
                /// materialize calls.
                /// </summary>
                public UserProfileSet MaterializeUserProfiles(CallContext cntx, Application_ entity)
                {
                    try
                    {
                        return this.Channel.MaterializeUserProfiles(cntx, entity.ShallowCopy(false, false));
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Async form; with no handler set, the wrapped exception faults the returned task.
                /// </summary>
                public async Task<UserProfileSet> MaterializeUserProfilesAsync(CallContext cntx, Application_ entity)
                {
                    try
                    {
                        return await this.Channel.MaterializeUserProfilesAsync(cntx, entity.ShallowCopy(false, false));
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// UserProfile items are flagged as they are enumerated, not when this method
                /// returns.
                /// </summary>
                public IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, Application_ entity)
                {
                    try
                    {
						return this.Channel.MaterializeAllUserProfiles(cntx, entity.ShallowCopy(false, false))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Same lazy flagging as the synchronous form, applied after the service task
                /// completes.
                /// </summary>
                public async Task<IEnumerable<UserProfile>> MaterializeAllUserProfilesAsync(CallContext cntx, Application_ entity)
                {
                    try
                    {
						return (await this.Channel.MaterializeAllUserProfilesAsync(cntx, entity.ShallowCopy(false, false)))
                              .Select(d =>{d.StartAutoUpdating=true; return d;});
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
            #endregion
            /***************************************/
            /*    LoadOperations                                    */
            /***************************************/     
            #region LoadOperations
                public Application_ LoadEntityByKey(CallContext cntx, string _ID)
                {
                    try
                    {
                        // The _ID string goes to the service unchecked, so a null or empty key is
                        // forwarded as it is.
                        var result=this.Channel.LoadEntityByKey(cntx, _ID);
                        // The service may return null for an unknown key; the flag is set only on
                        // a found entity so a missing key returns null without error.
                        if(result!=null)
                        {
                            // The flag is set on the returned object itself, so the caller
                            // receives an entity that is already flagged.
                            result.StartAutoUpdating=true;
                        }
                        return result;
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// The null check runs after the await, so a missing key completes the task with
                /// null, the same value as a handled fault.
                /// </summary>
                public async Task<Application_> LoadEntityByKeyAsync(CallContext cntx, string _ID)
                {
                    try
                    {
                        var result=await this.Channel.LoadEntityByKeyAsync(cntx, _ID);
                        if(result!=null)
                        {
                            result.StartAutoUpdating=true;
                        }
                        return result;
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                public Application_ LoadEntityGraphRecurs(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
                {
                    try
                    {
                        // Results of the graph load are returned as received; StartAutoUpdating is
                        // not set here, unlike LoadEntityByKey.
                        return this.Channel.LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Like the synchronous graph load, the result is returned unflagged, and
                /// excludedSets and futherDrillSets are passed through unchanged.
                /// </summary>
                public async Task<Application_> LoadEntityGraphRecursAsync(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
                {
                    try
                    {
                        return await this.Channel.LoadEntityGraphRecursAsync(cntx, _ID, excludedSets, futherDrillSets);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                /// <summary>
                /// Loads all applications matching _Name; the service may return several, hence a
                /// list.
                /// </summary>
                public List<Application_> LoadEntityByNature(CallContext cntx, string _Name)
                {
                    try
                    {
                        // A null _Name is forwarded as it is; the proxy does no validation before
                        // the call.
                        var result=this.Channel.LoadEntityByNature(cntx, _Name);
                        // Unlike the query methods, this list is materialized here, so
                        // StartAutoUpdating is set exactly once per item before return, and a null
                        // result from the service stays null rather than becoming an empty list.
                        return result==null? null: result.Select(d=>{d.StartAutoUpdating=true; return d;}).ToList();
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// ToList runs after the await inside the try, so every item is flagged before the
                /// task completes, and a null from the service stays null.
                /// </summary>
                public async Task<List<Application_>> LoadEntityByNatureAsync(CallContext cntx, string _Name)
                {
                    try
                    {
                        var result=await this.Channel.LoadEntityByNatureAsync(cntx, _Name);
                        return result==null? null: result.Select(d=>{d.StartAutoUpdating=true; return d;}).ToList();
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
            #endregion
            /***************************************/
            /*    misc operations                   */
            /***************************************/   
            #region misc        
                  
                public TokenOptions GetNextSorterOps(CallContext cntx, List<QToken> sorters)
                {
                    try
                    {
                        // The sorter list is passed as given, and the returned TokenOptions is not
                        // altered.
                        return this.Channel.GetNextSorterOps(cntx, sorters);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Async form of GetNextSorterOps; a handled fault completes the task with null.
                /// </summary>
                public async Task<TokenOptions> GetNextSorterOpsAsync(CallContext cntx, List<QToken> sorters)
                {
                    try
                    {
                        return await this.Channel.GetNextSorterOpsAsync(cntx, sorters);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
                public TokenOptions GetNextFilterOps(CallContext cntx, QueryExpresion qexpr, string tkstr)
                {
                    try
                    {
                        // tkstr and the current query expression are sent together; the proxy
                        // parses neither of them.
                        return this.Channel.GetNextFilterOps(cntx, qexpr, tkstr);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                /// <summary>
                /// Async form of GetNextFilterOps with the same null-on-handled-failure rule.
                /// </summary>
                public async Task<TokenOptions> GetNextFilterOpsAsync(CallContext cntx, QueryExpresion qexpr, string tkstr)
                {
                    try
                    {
                        return await this.Channel.GetNextFilterOpsAsync(cntx, qexpr, tkstr);
                    }
                    catch (Exception excp) { HandleError(excp);  return null; }
                }
                
            #endregion
            #endregion
            #region Error handling
            /// <summary>
            /// Runs synchronously inside each catch block; a handler that throws will propagate its
            /// own exception to the caller.
            /// </summary>
            private void HandleError(Exception ex)
            {
                // The field is read when the error occurs, so changing DelHandleError between
                // calls changes how later failures behave.
                if (this.DelHandleError != null) 
                { 
                    // If the delegate has several handlers attached, each runs in order. The
                    // calling operation then returns its default value.
                    this.DelHandleError(ex); 
                } 
                else     
                { 
                    // With no handler set, every service fault is rethrown wrapped in a plain
                    // Exception whose InnerException holds the original, so callers must inspect
                    // InnerException to see the WCF fault type.
                    throw new Exception("server exception", ex);
                }          
            }
            #endregion
    }
}
