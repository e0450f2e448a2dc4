/*
 * Client-side proxy for the users-in-role service. Each public method forwards its arguments to
 * the matching operation on the WCF channel that ClientBase opens for the chosen endpoint, and
 * returns the service's answer. Every call is wrapped the same way: any exception goes to
 * HandleError. HandleError either passes it to the DelHandleError callback, after which the method
 * returns null, 0 or nothing, or, when no callback is set, rethrows it wrapped in a new exception.
 * Many lookups and queries set StartAutoUpdating to true on returned entities. Paging and
 * reference-loading calls send the result of ShallowCopy(false, false) in place of the caller's
 * entity argument.
 */
namespace GarreLix.RDB.Data.AspNetMember
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Dispatcher;
    using System.Collections;
    using System.Data.Services.Client;
    using System.Data;

/// <summary>
/// Derives from ClientBase of the service contract and also implements that contract, so it can
/// stand wherever IUsersInRoleService2 is expected while adding error routing and entity
/// post-processing. ClientBase owns the channel; opening, closing or aborting it is left to whoever
/// holds the proxy.
/// </summary>
public  class UsersInRoleServiceProxy : System.ServiceModel.ClientBase<IUsersInRoleService2>, IUsersInRoleService2 {
    /// <summary>
    /// WCF looks up a client endpoint configuration named "HTTP" for this contract in the
    /// application's configuration and builds the channel from it.
    /// </summary>
    public UsersInRoleServiceProxy() : 
            base("HTTP") {
    }
    
    /// <summary>
    /// svcConfig names the client endpoint configuration to load, so callers can choose among
    /// several configured endpoints for the same contract.
    /// </summary>
    public UsersInRoleServiceProxy(string svcConfig) : 
            base(svcConfig) {
    }
    
    /// <summary>
    /// Builds the endpoint entirely in code from an explicit binding and address, without reading
    /// endpoint settings from configuration.
    /// </summary>
    public UsersInRoleServiceProxy(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    /// <summary>
    /// Optional error callback read by HandleError. It is null by default, which makes every
    /// failure rethrow. Once set, failures are reported here and each proxy method returns its
    /// fallback instead of throwing: null, 0, or nothing for the Enqueue calls. Because it is a
    /// public field, it can be replaced at any time, and the value read at the moment of a failure
    /// is the one used.
    /// </summary>
    public  System.Action<System.Exception> DelHandleError;
    
    /// <summary>
    /// filter is passed through unchanged. Any failure, including one raised while base.Channel
    /// creates the channel, happens inside the try, goes through HandleError and yields null if the
    /// callback absorbs it.
    /// </summary>
    public  GarreLix.RDB.Data.AspNetMember.UsersInRoleSet GetSetInfo(GarreLix.RDB.Data.AspNetMember.CallContext cntx, string filter) {
        try {
            return base.Channel.GetSetInfo(cntx, filter);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    /// <summary>
    /// Awaiting inside the try means a fault of the channel's task is caught here as well. A
    /// rethrow from HandleError therefore surfaces as a faulted Task carrying the wrapped
    /// exception, not as a synchronous throw.
    /// </summary>
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.UsersInRoleSet> GetSetInfoAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, string filter) {
        try {
            return await base.Channel.GetSetInfoAsync(cntx, filter);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    /// <summary>
    /// Returns the service's change results for the given entities. A null return means a failure
    /// was absorbed by DelHandleError, not that nothing changed.
    /// </summary>
    public  GarreLix.RDB.Data.AspNetMember.ChangeOpResults<GarreLix.RDB.Data.AspNetMember.UsersInRoleUpdateResult> AddOrUpdateEntities(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRole[] entities) {
        try {
            return base.Channel.AddOrUpdateEntities(cntx, set, entities);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    /// <summary>
    /// Same null-on-handled-failure contract as AddOrUpdateEntities; a rethrow from HandleError
    /// faults the returned Task.
    /// </summary>
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.ChangeOpResults<GarreLix.RDB.Data.AspNetMember.UsersInRoleUpdateResult>> AddOrUpdateEntitiesAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRole[] entities) {
        try {
            return await base.Channel.AddOrUpdateEntitiesAsync(cntx, set, entities);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }

    /// <summary>
    /// No result comes back, so with DelHandleError set a failed enqueue is visible only through
    /// the callback.
    /// </summary>
    public  void EnqueueNewOrUpdateEntities(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRole[] entities) {
        try {
            base.Channel.EnqueueNewOrUpdateEntities(cntx, set, entities);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
        }
    }

    /// <summary>
    /// The returned Task completes normally after a handled failure and faults only when
    /// HandleError rethrows.
    /// </summary>
    public async  System.Threading.Tasks.Task EnqueueNewOrUpdateEntitiesAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRole[] entities) {
        try {
            await base.Channel.EnqueueNewOrUpdateEntitiesAsync(cntx, set, entities);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
        }
    }
    
    /// <summary>
    /// A null OperationResults signals a failure absorbed by DelHandleError.
    /// </summary>
    public  GarreLix.RDB.Data.AspNetMember.OperationResults DeleteEntities(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRole[] entities) {
        try {
            return base.Channel.DeleteEntities(cntx, set, entities);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    /// <summary>
    /// Async form of DeleteEntities, with the same null-on-handled-failure result.
    /// </summary>
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.OperationResults> DeleteEntitiesAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRole[] entities) {
        try {
            return await base.Channel.DeleteEntitiesAsync(cntx, set, entities);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    /// <summary>
    /// Asks the service for the page block following prevlast under qexpr. A null prevlast is sent
    /// as null.
    /// </summary>
    public  GarreLix.RDB.Data.AspNetMember.UsersInRolePageBlock NextPageBlock(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, GarreLix.RDB.Data.AspNetMember.UsersInRole prevlast) {
        try {
            if (prevlast != null) {
                // Only the local parameter is reassigned, so the caller's variable keeps referring
                // to its own object. The service receives whatever ShallowCopy(false, false)
                // returns.
                prevlast = prevlast.ShallowCopy(false, false);
            }
            return base.Channel.NextPageBlock(cntx, set, qexpr, prevlast);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    /// <summary>
    /// Same prevlast handling as NextPageBlock, awaited inside the try so faults reach HandleError.
    /// </summary>
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.UsersInRolePageBlock> NextPageBlockAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, GarreLix.RDB.Data.AspNetMember.UsersInRole prevlast) {
        try {
            if (prevlast != null) {
                prevlast = prevlast.ShallowCopy(false, false);
            }
            return await base.Channel.NextPageBlockAsync(cntx, set, qexpr, prevlast);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole> GetPageItems(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, GarreLix.RDB.Data.AspNetMember.UsersInRole prevlast) {
        try {
            if (prevlast != null) {
                prevlast = prevlast.ShallowCopy(false, false);
            }
            // The channel call runs immediately, but Select is lazy. StartAutoUpdating is set on
            // each item only as the caller enumerates, and again on every re-enumeration. If the
            // service returns null, Select throws ArgumentNullException here inside the try, so
            // that case also goes through HandleError. Exceptions raised later during enumeration
            // occur outside this try.
            return base.Channel.GetPageItems(cntx, set, qexpr, prevlast).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole>> GetPageItemsAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, GarreLix.RDB.Data.AspNetMember.UsersInRole prevlast) {
        try {
            if (prevlast != null) {
                prevlast = prevlast.ShallowCopy(false, false);
            }
            // The awaited result is projected in the same lazy way as in GetPageItems, so a null
            // reply and the per-item flag behave identically.
            return (await base.Channel.GetPageItemsAsync(cntx, set, qexpr, prevlast)).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    /// <summary>
    /// A handled failure returns 0, which a caller cannot tell apart from a real empty count by
    /// value alone.
    /// </summary>
    public  long QueryEntityCount(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            return base.Channel.QueryEntityCount(cntx, set, qexpr);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return 0;
        }
    }
    
    /// <summary>
    /// Async count with the same 0-on-handled-failure rule.
    /// </summary>
    public async  System.Threading.Tasks.Task<long> QueryEntityCountAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            return await base.Channel.QueryEntityCountAsync(cntx, set, qexpr);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return 0;
        }
    }
    
    public  System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole> QueryDatabase(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            // Runs qexpr against the set with no record cap. Items are flagged lazily as in
            // GetPageItems, and a null reply reaches HandleError through Select.
            return base.Channel.QueryDatabase(cntx, set, qexpr).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole>> QueryDatabaseAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            // Awaited, then projected lazily like QueryDatabase.
            return (await base.Channel.QueryDatabaseAsync(cntx, set, qexpr)).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole> QueryDatabaseLimited(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, int maxRecords) {
        try {
            // maxRecords is passed through without any check here. The per-item flag is set lazily
            // on enumeration.
            return base.Channel.QueryDatabaseLimited(cntx, set, qexpr, maxRecords).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole>> QueryDatabaseLimitedAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, int maxRecords) {
        try {
            // Async form of QueryDatabaseLimited with the same lazy projection.
            return (await base.Channel.QueryDatabaseLimitedAsync(cntx, set, qexpr, maxRecords)).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  long ConstraintQueryEntityCount(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraints constraints, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            // Same 0-on-handled-failure rule as QueryEntityCount; constraints is sent along with
            // qexpr.
            return base.Channel.ConstraintQueryEntityCount(cntx, set, constraints, qexpr);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return 0;
        }
    }
    
    public async  System.Threading.Tasks.Task<long> ConstraintQueryEntityCountAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraints constraints, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            return await base.Channel.ConstraintQueryEntityCountAsync(cntx, set, constraints, qexpr);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return 0;
        }
    }
    
    /// <summary>
    /// Takes an array of constraint sets and returns the service's ConstraintsPtr array untouched.
    /// No entity flagging applies here.
    /// </summary>
    public  GarreLix.RDB.Data.AspNetMember.ConstraintsPtr[] ConstraintsFindMatches(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraints[] cnstSets, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            return base.Channel.ConstraintsFindMatches(cntx, set, cnstSets, qexpr);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.ConstraintsPtr[]> ConstraintsFindMatchesAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraints[] cnstSets, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            return await base.Channel.ConstraintsFindMatchesAsync(cntx, set, cnstSets, qexpr);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole> ConstraintQuery(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraints constraints, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            // Same lazy StartAutoUpdating projection and null-reply handling as QueryDatabase.
            return base.Channel.ConstraintQuery(cntx, set, constraints, qexpr).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole>> ConstraintQueryAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraints constraints, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr) {
        try {
            // Awaited inside the try, then projected lazily.
            return (await base.Channel.ConstraintQueryAsync(cntx, set, constraints, qexpr)).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole> ConstraintQueryLimited(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraints constraints, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, int maxRecords) {
        try {
            // maxRecords is forwarded unchecked; items are flagged lazily on enumeration.
            return base.Channel.ConstraintQueryLimited(cntx, set, constraints, qexpr, maxRecords).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.UsersInRole>> ConstraintQueryLimitedAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraints constraints, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, int maxRecords) {
        try {
            // Async form of ConstraintQueryLimited with the same projection.
            return (await base.Channel.ConstraintQueryLimitedAsync(cntx, set, constraints, qexpr, maxRecords)).Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      });
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  GarreLix.RDB.Data.AspNetMember.Role MaterializeRoleRef(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRole entity) {
        try {
            // entity is not null-checked. A null argument throws NullReferenceException at
            // ShallowCopy inside the try and is handled like a service failure.
            GarreLix.RDB.Data.AspNetMember.Role result = base.Channel.MaterializeRoleRef(cntx, entity.ShallowCopy(false, false));
            // A null Role passes through unflagged; the caller cannot tell it from an absorbed
            // failure.
            if (result != null) {
                result.StartAutoUpdating = true;
            }
            return result;
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.Role> MaterializeRoleRefAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRole entity) {
        try {
            // Same ShallowCopy-before-send and null-guarded flagging as MaterializeRoleRef.
            GarreLix.RDB.Data.AspNetMember.Role result = await base.Channel.MaterializeRoleRefAsync(cntx, entity.ShallowCopy(false, false));
            if (result != null) {
                result.StartAutoUpdating = true;
            }
            return result;
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  GarreLix.RDB.Data.AspNetMember.User MaterializeUserRef(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRole entity) {
        try {
            // Mirrors MaterializeRoleRef for the User side of the pair: the copy is sent, and the
            // result is flagged only when non-null.
            GarreLix.RDB.Data.AspNetMember.User result = base.Channel.MaterializeUserRef(cntx, entity.ShallowCopy(false, false));
            if (result != null) {
                result.StartAutoUpdating = true;
            }
            return result;
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.User> MaterializeUserRefAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRole entity) {
        try {
            // Async form; a null entity again fails inside the try at ShallowCopy.
            GarreLix.RDB.Data.AspNetMember.User result = await base.Channel.MaterializeUserRefAsync(cntx, entity.ShallowCopy(false, false));
            if (result != null) {
                result.StartAutoUpdating = true;
            }
            return result;
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraintsColl QuerySetConstraints(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, int max, string nextId) {
        try {
            // max and nextId are passed through untouched, with no local checks.
            return base.Channel.QuerySetConstraints(cntx, set, qexpr, max, nextId);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.UsersInRoleSetConstraintsColl> QuerySetConstraintsAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.UsersInRoleSet set, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, int max, string nextId) {
        try {
            // Async form with the same null-on-handled-failure result.
            return await base.Channel.QuerySetConstraintsAsync(cntx, set, qexpr, max, nextId);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  GarreLix.RDB.Data.AspNetMember.UsersInRole LoadEntityByKey(GarreLix.RDB.Data.AspNetMember.CallContext cntx, int _RoleID, string _UserID) {
        try {
            // The key is the (_RoleID, _UserID) pair. A null result can mean the service returned
            // nothing; after a handled failure null is returned as well.
            GarreLix.RDB.Data.AspNetMember.UsersInRole result = base.Channel.LoadEntityByKey(cntx, _RoleID, _UserID);
            if (result != null) {
                // Flagging only a found entity keeps a null reply from throwing here.
                result.StartAutoUpdating = true;
            }
            return result;
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.UsersInRole> LoadEntityByKeyAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, int _RoleID, string _UserID) {
        try {
            // Same null-guarded flagging as LoadEntityByKey.
            GarreLix.RDB.Data.AspNetMember.UsersInRole result = await base.Channel.LoadEntityByKeyAsync(cntx, _RoleID, _UserID);
            if (result != null) {
                result.StartAutoUpdating = true;
            }
            return result;
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  GarreLix.RDB.Data.AspNetMember.UsersInRole LoadEntityGraphRecurs(GarreLix.RDB.Data.AspNetMember.CallContext cntx, int _RoleID, string _UserID, GarreLix.RDB.Data.AspNetMember.EntitySetType[] excludedSets, GarreLix.RDB.Data.AspNetMember.EntitySetRelation[] futherDrillSets) {
        try {
            // Unlike LoadEntityByKey, the returned entity is handed back without StartAutoUpdating
            // being set. excludedSets and futherDrillSets go to the service as given.
            return base.Channel.LoadEntityGraphRecurs(cntx, _RoleID, _UserID, excludedSets, futherDrillSets);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.UsersInRole> LoadEntityGraphRecursAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, int _RoleID, string _UserID, GarreLix.RDB.Data.AspNetMember.EntitySetType[] excludedSets, GarreLix.RDB.Data.AspNetMember.EntitySetRelation[] futherDrillSets) {
        try {
            // Async form; the result is likewise not flagged.
            return await base.Channel.LoadEntityGraphRecursAsync(cntx, _RoleID, _UserID, excludedSets, futherDrillSets);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.UsersInRole> LoadEntityByNature(GarreLix.RDB.Data.AspNetMember.CallContext cntx, int _RoleID, string _UserID) {
        try {
            System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.UsersInRole> result = base.Channel.LoadEntityByNature(cntx, _RoleID, _UserID);
            // The null check returns a null reply as null rather than sending it to HandleError.
            // ToList forces the projection, so every item is flagged before the method returns,
            // unlike the lazy query methods.
            return result == null ? null : result.Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      }).ToList();
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.UsersInRole>> LoadEntityByNatureAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, int _RoleID, string _UserID) {
        try {
            System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.UsersInRole> result = await base.Channel.LoadEntityByNatureAsync(cntx, _RoleID, _UserID);
            // Same eager, null-guarded projection as LoadEntityByNature.
            return result == null ? null : result.Select((d) => {
                        d.StartAutoUpdating = true;
                        return d;
                      }).ToList();
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  GarreLix.RDB.Data.AspNetMember.TokenOptions GetNextSorterOps(GarreLix.RDB.Data.AspNetMember.CallContext cntx, System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.QToken> sorters) {
        try {
            // Sends the current sorter tokens and returns the service's TokenOptions without local
            // processing.
            return base.Channel.GetNextSorterOps(cntx, sorters);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.TokenOptions> GetNextSorterOpsAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.QToken> sorters) {
        try {
            // Async form with null on a handled failure.
            return await base.Channel.GetNextSorterOpsAsync(cntx, sorters);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public  GarreLix.RDB.Data.AspNetMember.TokenOptions GetNextFilterOps(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, string tkstr) {
        try {
            // qexpr and tkstr go to the service unchanged; the TokenOptions reply is returned as
            // is.
            return base.Channel.GetNextFilterOps(cntx, qexpr, tkstr);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    public async  System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.TokenOptions> GetNextFilterOpsAsync(GarreLix.RDB.Data.AspNetMember.CallContext cntx, GarreLix.RDB.Data.AspNetMember.QueryExpresion qexpr, string tkstr) {
        try {
            // Async form with null on a handled failure.
            return await base.Channel.GetNextFilterOpsAsync(cntx, qexpr, tkstr);
        }
        catch (System.Exception _ex) {
            HandleError(_ex);
            return null;
        }
    }
    
    /// <summary>
    /// Called only from catch blocks. With a callback set, it reports ex and returns, and the
    /// calling method falls back to its default result. Without one, it throws a new Exception
    /// whose InnerException is ex. The original type and stack trace stay reachable through
    /// InnerException, but catch clauses written for a specific type, such as FaultException, no
    /// longer match the outer exception.
    /// </summary>
    private  void HandleError(System.Exception ex) {
        if (this.DelHandleError != null) {
            this.DelHandleError(ex);
            return;
        }
        throw new System.Exception("server exception", ex);
    }
}
}
