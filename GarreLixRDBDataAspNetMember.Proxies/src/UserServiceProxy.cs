/*
 * Wraps the IUserService2 contract in a WCF client that sends every call over the channel that
 * ClientBase keeps. Each method forwards its arguments to Channel and passes any exception to
 * HandleError. When the public DelHandleError delegate is set, a failed call returns null or 0
 * after the delegate runs. When it is not set, the failure is rethrown wrapped in a generic
 * Exception. Entities returned from query and materialize calls get StartAutoUpdating set to true.
 * Where a User goes out as a paging anchor or materialize parent, the result of ShallowCopy(false,
 * false) is sent instead of the caller's object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.ServiceModel.Channels;
using GarreLix.RDB.Data.AspNetMember;

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// Derives from ClientBase&lt;IUserService2&gt; and also implements IUserService2, so it can
    /// stand wherever the contract is expected. Every member repeats one pattern: call the
    /// same-named Channel operation inside try, and on any exception call HandleError and then
    /// return a default value.
    /// </summary>
    public class UserServiceProxy : ClientBase<IUserService2>, IUserService2
    {
        /// <summary>
        /// Optional error sink that HandleError reads on every failure. If it is null, each failed
        /// call throws. If it is set, the delegate gets the raw exception and the method returns
        /// null, 0 or nothing. The delegate can also throw, and its exception then leaves the
        /// calling method.
        /// </summary>
        public Action<Exception> DelHandleError;

        /// <summary>
        /// Uses the client endpoint configuration named "HTTP". That endpoint must exist in the
        /// application's configuration, or ClientBase fails while the proxy is being constructed.
        /// </summary>
        public UserServiceProxy() :
            base("HTTP")
        { }
        
        /// <summary>
        /// svcConfig is the name of an endpoint configuration element, passed straight to
        /// ClientBase.
        /// </summary>
        public UserServiceProxy(string svcConfig) :
            base(svcConfig)
        { }

        /// <summary>
        /// Builds the endpoint from code with the given binding and address, without reading
        /// configuration.
        /// </summary>
        public UserServiceProxy(Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        { }

        /// <summary>
        /// Returns the server's UserSet unchanged. The null after HandleError is reached only when
        /// DelHandleError is set, because otherwise HandleError throws.
        /// </summary>
        public UserSet GetSetInfo(CallContext cntx, string filter)
        {
            try
            {
                return Channel.GetSetInfo(cntx, filter);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Exceptions from the awaited task are caught here just as synchronous ones are. With no
        /// DelHandleError set, the wrapped exception from HandleError faults the returned Task
        /// instead of being thrown at the call site.
        /// </summary>
        public async Task<UserSet> GetSetInfoAsync(CallContext cntx, string filter)
        {
            try
            {
                return await Channel.GetSetInfoAsync(cntx, filter);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// The entities array goes to the server as given, with no ShallowCopy, unlike the paging
        /// and materialize methods. The result object is returned unflagged.
        /// </summary>
        public ChangeOpResults<UserUpdateResult> AddOrUpdateEntities(CallContext cntx, UserSet set, User[] entities)
        {
            try
            {
                return Channel.AddOrUpdateEntities(cntx, set, entities);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<ChangeOpResults<UserUpdateResult>> AddOrUpdateEntitiesAsync(CallContext cntx, UserSet set, User[] entities)
        {
            try
            {
                return await Channel.AddOrUpdateEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// One-way style call with no result. After a handled failure, the only sign the caller
        /// gets is the DelHandleError invocation.
        /// </summary>
        public void EnqueueNewOrUpdateEntities(CallContext cntx, UserSet set, User[] entities)
        {
            try
            {
                Channel.EnqueueNewOrUpdateEntities(cntx, set, entities);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        public async Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UserSet set, User[] entities)
        {
            try
            {
                await Channel.EnqueueNewOrUpdateEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Returns the server's OperationResults, or null once DelHandleError has absorbed a
        /// failure.
        /// </summary>
        public OperationResults DeleteEntities(CallContext cntx, UserSet set, User[] entities)
        {
            try
            {
                return Channel.DeleteEntities(cntx, set, entities);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, UserSet set, User[] entities)
        {
            try
            {
                return await Channel.DeleteEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// prevlast is the last item of the previous block. A copy of it is sent in its place, so
        /// the caller's own instance is not the object passed to the channel.
        /// </summary>
        public UserPageBlock NextPageBlock(CallContext cntx, UserSet set, QueryExpresion qexpr, User prevlast)
        {
            try
            {
                // A null prevlast is passed through unchanged, because calling ShallowCopy on it
                // would throw.
                if (prevlast != null)
                {
                    prevlast = prevlast.ShallowCopy(false, false);
                }
                return Channel.NextPageBlock(cntx, set, qexpr, prevlast);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserPageBlock> NextPageBlockAsync(CallContext cntx, UserSet set, QueryExpresion qexpr, User prevlast)
        {
            try
            {
                if (prevlast != null)
                {
                    prevlast = prevlast.ShallowCopy(false, false);
                }
                return await Channel.NextPageBlockAsync(cntx, set, qexpr, prevlast);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Same anchor handling as NextPageBlock, but it returns the items themselves, flagged for
        /// auto-updating.
        /// </summary>
        public IEnumerable<User> GetPageItems(CallContext cntx, UserSet set, QueryExpresion qexpr, User prevlast)
        {
            try
            {
                if (prevlast != null)
                {
                    prevlast = prevlast.ShallowCopy(false, false);
                }
                // Select is deferred. StartAutoUpdating is set only when the caller enumerates,
                // again on each enumeration, and outside this try block. A null reply from the
                // channel makes Select throw ArgumentNullException, and HandleError receives that
                // exception.
                return Channel.GetPageItems(cntx, set, qexpr, prevlast).Select((User d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<User>> GetPageItemsAsync(CallContext cntx, UserSet set, QueryExpresion qexpr, User prevlast)
        {
            try
            {
                if (prevlast != null)
                {
                    prevlast = prevlast.ShallowCopy(false, false);
                }
                // The parentheses make the await finish before Select runs on the array. The
                // flagging is still deferred until the caller enumerates.
                return (await Channel.GetPageItemsAsync(cntx, set, qexpr, prevlast)).Select((User d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns 0 on a handled failure, because long has no null. A count of 0 from the server
        /// looks the same.
        /// </summary>
        public long QueryEntityCount(CallContext cntx, UserSet set, QueryExpresion qexpr)
        {
            try
            {
                return Channel.QueryEntityCount(cntx, set, qexpr);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return 0;
            }
        }

        public async Task<long> QueryEntityCountAsync(CallContext cntx, UserSet set, QueryExpresion qexpr)
        {
            try
            {
                return await Channel.QueryEntityCountAsync(cntx, set, qexpr);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return 0;
            }
        }
        
        /// <summary>
        /// Returns every match for qexpr, lazily flagged as in GetPageItems.
        /// </summary>
        public IEnumerable<User> QueryDatabase(CallContext cntx, UserSet set, QueryExpresion qexpr)
        {
            try
            {
                return Channel.QueryDatabase(cntx, set, qexpr).Select((User d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<User>> QueryDatabaseAsync(CallContext cntx, UserSet set, QueryExpresion qexpr)
        {
            try
            {
                return (await Channel.QueryDatabaseAsync(cntx, set, qexpr)).Select((User d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// maxRecords goes to the server unchecked. Any limit or validation happens on the server
        /// side.
        /// </summary>
        public IEnumerable<User> QueryDatabaseLimited(CallContext cntx, UserSet set, QueryExpresion qexpr, int maxRecords)
        {
            try
            {
                return Channel.QueryDatabaseLimited(cntx, set, qexpr, maxRecords).Select((User d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<User>> QueryDatabaseLimitedAsync(CallContext cntx, UserSet set, QueryExpresion qexpr, int maxRecords)
        {
            try
            {
                return (await Channel.QueryDatabaseLimitedAsync(cntx, set, qexpr, maxRecords)).Select((User d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// entity is dereferenced here for ShallowCopy, so a null entity raises
        /// NullReferenceException inside the try, and HandleError receives it. The returned set
        /// object is not flagged.
        /// </summary>
        public UserAppMemberSet MaterializeUserAppMembers(CallContext cntx, User entity)
        {
            try
            {
                return Channel.MaterializeUserAppMembers(cntx, entity.ShallowCopy(false, false));
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserAppMemberSet> MaterializeUserAppMembersAsync(CallContext cntx, User entity)
        {
            try
            {
                return await Channel.MaterializeUserAppMembersAsync(cntx, entity.ShallowCopy(false, false));
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Combines the materialize pattern with the deferred flagging: each UserAppMember yielded
        /// gets StartAutoUpdating = true when enumerated.
        /// </summary>
        public IEnumerable<UserAppMember> MaterializeAllUserAppMembers(CallContext cntx, User entity)
        {
            try
            {
                return Channel.MaterializeAllUserAppMembers(cntx, entity.ShallowCopy(false, false)).Select((UserAppMember d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<UserAppMember>> MaterializeAllUserAppMembersAsync(CallContext cntx, User entity)
        {
            try
            {
                return (await Channel.MaterializeAllUserAppMembersAsync(cntx, entity.ShallowCopy(false, false))).Select((UserAppMember d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Same shape as MaterializeUserAppMembers, for the user's profile set.
        /// </summary>
        public UserProfileSet MaterializeUserProfiles(CallContext cntx, User entity)
        {
            try
            {
                return Channel.MaterializeUserProfiles(cntx, entity.ShallowCopy(false, false));
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UserProfileSet> MaterializeUserProfilesAsync(CallContext cntx, User entity)
        {
            try
            {
                return await Channel.MaterializeUserProfilesAsync(cntx, entity.ShallowCopy(false, false));
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Profiles are flagged lazily on enumeration, like the other MaterializeAll methods.
        /// </summary>
        public IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, User entity)
        {
            try
            {
                return Channel.MaterializeAllUserProfiles(cntx, entity.ShallowCopy(false, false)).Select((UserProfile d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<UserProfile>> MaterializeAllUserProfilesAsync(CallContext cntx, User entity)
        {
            try
            {
                return (await Channel.MaterializeAllUserProfilesAsync(cntx, entity.ShallowCopy(false, false))).Select((UserProfile d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Same shape as MaterializeUserAppMembers, for the user's role-membership set.
        /// </summary>
        public UsersInRoleSet MaterializeUsersInRoles(CallContext cntx, User entity)
        {
            try
            {
                return Channel.MaterializeUsersInRoles(cntx, entity.ShallowCopy(false, false));
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<UsersInRoleSet> MaterializeUsersInRolesAsync(CallContext cntx, User entity)
        {
            try
            {
                return await Channel.MaterializeUsersInRolesAsync(cntx, entity.ShallowCopy(false, false));
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        public IEnumerable<UsersInRole> MaterializeAllUsersInRoles(CallContext cntx, User entity)
        {
            try
            {
                return Channel.MaterializeAllUsersInRoles(cntx, entity.ShallowCopy(false, false)).Select((UsersInRole d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<UsersInRole>> MaterializeAllUsersInRolesAsync(CallContext cntx, User entity)
        {
            try
            {
                return (await Channel.MaterializeAllUsersInRolesAsync(cntx, entity.ShallowCopy(false, false))).Select((UsersInRole d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Same shape as MaterializeUserAppMembers, for the role set reached through the user.
        /// </summary>
        public RoleSet MaterializeRoles(CallContext cntx, User entity)
        {
            try
            {
                return Channel.MaterializeRoles(cntx, entity.ShallowCopy(false, false));
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<RoleSet> MaterializeRolesAsync(CallContext cntx, User entity)
        {
            try
            {
                return await Channel.MaterializeRolesAsync(cntx, entity.ShallowCopy(false, false));
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        public IEnumerable<Role> MaterializeAllRoles(CallContext cntx, User entity)
        {
            try
            {
                return Channel.MaterializeAllRoles(cntx, entity.ShallowCopy(false, false)).Select((Role d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<IEnumerable<Role>> MaterializeAllRolesAsync(CallContext cntx, User entity)
        {
            try
            {
                return (await Channel.MaterializeAllRolesAsync(cntx, entity.ShallowCopy(false, false))).Select((Role d) => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// A null reply means nothing came back for _ID. The null check skips flagging and returns
        /// that null, so a missing entity and a handled failure both look like null.
        /// </summary>
        public User LoadEntityByKey(CallContext cntx, string _ID)
        {
            try
            {
                // The reply is kept in a local so it can be checked for null before
                // StartAutoUpdating is touched.
                var retobj = Channel.LoadEntityByKey(cntx, _ID);
                if (retobj != null)
                {
                    retobj.StartAutoUpdating = true;
                }
                return retobj;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<User> LoadEntityByKeyAsync(CallContext cntx, string _ID)
        {
            try
            {
                var retobj = await Channel.LoadEntityByKeyAsync(cntx, _ID);
                if (retobj != null)
                {
                    retobj.StartAutoUpdating = true;
                }
                return retobj;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Passes excludedSets and futherDrillSets through as given. Unlike LoadEntityByKey, the
        /// returned graph is handed back without setting StartAutoUpdating.
        /// </summary>
        public User LoadEntityGraphRecurs(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
        {
            try
            {
                return Channel.LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<User> LoadEntityGraphRecursAsync(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
        {
            try
            {
                return await Channel.LoadEntityGraphRecursAsync(cntx, _ID, excludedSets, futherDrillSets);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// ToList runs the flagging at once, inside the try. The returned list is already flagged,
        /// and a null reply is returned as null instead of reaching Select.
        /// </summary>
        public List<User> LoadEntityByNature(CallContext cntx, string _Username)
        {
            try
            {
                var retobj = Channel.LoadEntityByNature(cntx, _Username);
                return retobj == null ? null : retobj.Select((User d) => { d.StartAutoUpdating = true; return d; }).ToList();
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Behaves like the synchronous version: flagging happens eagerly after the await, and a
        /// null reply stays null.
        /// </summary>
        public async Task<List<User>> LoadEntityByNatureAsync(CallContext cntx, string _Username)
        {
            try
            {
                var retobj = await Channel.LoadEntityByNatureAsync(cntx, _Username);
                return retobj == null ? null : retobj.Select((User d) => { d.StartAutoUpdating = true; return d; }).ToList();
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Forwards the current sorters list and returns the server's TokenOptions, or null after a
        /// handled failure.
        /// </summary>
        public TokenOptions GetNextSorterOps(CallContext cntx, List<QToken> sorters)
        {
            try
            {
                return Channel.GetNextSorterOps(cntx, sorters);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<TokenOptions> GetNextSorterOpsAsync(CallContext cntx, List<QToken> sorters)
        {
            try
            {
                return await Channel.GetNextSorterOpsAsync(cntx, sorters);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// tkstr and qexpr are passed to the server as they are. The next valid filter options come
        /// back as TokenOptions.
        /// </summary>
        public TokenOptions GetNextFilterOps(CallContext cntx, QueryExpresion qexpr, string tkstr)
        {
            try
            {
                return Channel.GetNextFilterOps(cntx, qexpr, tkstr);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        public async Task<TokenOptions> GetNextFilterOpsAsync(CallContext cntx, QueryExpresion qexpr, string tkstr)
        {
            try
            {
                return await Channel.GetNextFilterOpsAsync(cntx, qexpr, tkstr);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// The single error path for every method. For example, if GetSetInfo's channel call throws
        /// CommunicationException: with DelHandleError set, the delegate receives it and GetSetInfo
        /// returns null; without it, the caller gets Exception("server exception") whose
        /// InnerException is that CommunicationException.
        /// </summary>
        private void HandleError(Exception ex)
        {
            // The delegate is read twice, once for the check and once for the call. A handler
            // cleared from another thread in between would cause a NullReferenceException here.
            if (DelHandleError != null)
            {
                this.DelHandleError(ex);
                // The return skips the throw, and this is what lets the calling method go on to
                // its default return value.
                return;
            }

            // Callers that want the real fault type must look at InnerException, because the outer
            // type is always the base Exception.
            throw new Exception("server exception", ex);
        }
    }
}
