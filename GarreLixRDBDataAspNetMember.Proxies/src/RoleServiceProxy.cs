/*
 * A client proxy for the role service, built on WCF's ClientBase<IRoleService2>; each operation
 * forwards its arguments to Channel, with a blocking version and an awaited Task version side by
 * side. Role arguments sent to the materializer and hierarchy calls go through ShallowCopy(false,
 * false) first, and most Role results get StartAutoUpdating = true before they reach the caller,
 * on each node when a tree comes back. Every public method catches any exception and passes it to
 * HandleError. That method either hands it to the DelHandleError delegate, after which the method
 * returns null, 0 or nothing, or rethrows it wrapped.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using GarreLix.RDB.Data.AspNetMember;
using AspNetMemberShared = GarreLix.RDB.Data.AspNetMember;
using System.Linq;

namespace GarreLix.RDB.Data.AspNetMember
{

    //Asynchronous client proxy class
    #region Class RoleServiceProxy

	public class RoleServiceProxy : ClientBase<IRoleService2>, IRoleService2
	{
        /// <summary>
        /// Optional error sink used by HandleError. While null, a failed call rethrows as a
        /// wrapping Exception. When set, the exception goes to this delegate instead and the proxy
        /// method returns its fallback value. It is a public field, so the owner can assign or
        /// replace it at any time between calls.
        /// </summary>
        public Action<Exception> DelHandleError;
        
		/// <summary>
		/// Loads the endpoint configuration named "HTTP", so the application's service model
		/// configuration must define a client endpoint by that name for IRoleService2.
		/// </summary>
		public RoleServiceProxy() : base("HTTP")
		{
		}
 
		/// <summary>
		/// svcConfig is the endpoint configuration name to look up, the same lookup the
		/// parameterless constructor does with "HTTP".
		/// </summary>
		public RoleServiceProxy(string svcConfig) : base(svcConfig)
		{
		}

		/// <summary>
		/// Builds the channel from the given binding and address in code, without reading endpoint
		/// configuration.
		/// </summary>
		public RoleServiceProxy(Binding binding, EndpointAddress remoteAddress) 
            : base(binding, remoteAddress)
		{
		}
        
        #region SetInfo ops...

		/// <summary>
		/// The shape every operation below repeats: call Channel inside try, send any exception to
		/// HandleError, and fall back to null when HandleError returns. Nothing is retried.
		/// </summary>
		public RoleSet GetSetInfo(CallContext cntx, string filter)
		{
			try {
				return Channel.GetSetInfo(cntx, filter);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		/// <summary>
		/// The await sits inside the try so that a fault carried by the returned task is raised
		/// here and reaches HandleError; returning the task unawaited would let the fault skip this
		/// catch.
		/// </summary>
		public async System.Threading.Tasks.Task<RoleSet> GetSetInfoAsync(CallContext cntx, string filter)
		{
			try {
				return await Channel.GetSetInfoAsync(cntx, filter);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		/// <summary>
		/// The entities array is sent as given, without the ShallowCopy used by the materializer
		/// calls, and the change results come back unmodified.
		/// </summary>
		public AspNetMemberShared.ChangeOpResults<RoleUpdateResult> 
				AddOrUpdateEntities(CallContext cntx, RoleSet set, Role[] entities)
		{
			try {
				return Channel.AddOrUpdateEntities(cntx, set, entities);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<AspNetMemberShared.ChangeOpResults<RoleUpdateResult>> 
				AddOrUpdateEntitiesAsync(CallContext cntx, RoleSet set, Role[] entities)
		{
			try {
				return await Channel.AddOrUpdateEntitiesAsync(cntx, set, entities);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		/// <summary>
		/// There is no result, so success only means no exception was raised. With DelHandleError
		/// set, a failure is visible only through that delegate.
		/// </summary>
		public void EnqueueNewOrUpdateEntities(CallContext cntx, RoleSet set, Role[] entities)
		{
			try {
				Channel.EnqueueNewOrUpdateEntities(cntx, set, entities);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				}
		}
		public async System.Threading.Tasks.Task 
				EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, RoleSet set, Role[] entities)
		{
			try {
				await Channel.EnqueueNewOrUpdateEntitiesAsync(cntx, set, entities);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				}
		}

		/// <summary>
		/// A handled failure returns null, so callers must check for null before reading the
		/// OperationResults.
		/// </summary>
		public OperationResults DeleteEntities(CallContext cntx, RoleSet set, Role[] entities)
		{
			try {
				return Channel.DeleteEntities(cntx, set, entities);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<OperationResults> 
				DeleteEntitiesAsync(CallContext cntx, RoleSet set, Role[] entities)
		{
			try {
				return await Channel.DeleteEntitiesAsync(cntx, set, entities);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		#endregion SetInfo ops...		

		#region RDB paging operations
        
		// Invokes the NextPageBlock method from IRoleService
		public RolePageBlock 
			NextPageBlock(CallContext cntx, RoleSet set, QueryExpresion qexpr, Role prevlast)
		{
			try {
				// prevlast is reassigned only locally, so the caller's variable still points to
				// its own object and the service receives the ShallowCopy result. A null prevlast
				// is sent as null.
				if (prevlast != null)
					prevlast = prevlast.ShallowCopy(false, false);
				return Channel.NextPageBlock(cntx, set, qexpr, prevlast);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the NextPageBlock method from IRoleService
		public async System.Threading.Tasks.Task<RolePageBlock> 
			NextPageBlockAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr, Role prevlast)
		{
			try {
				// Same local copy step as the blocking NextPageBlock, done before the await.
				if (prevlast != null)
					prevlast = prevlast.ShallowCopy(false, false);
				return await Channel.NextPageBlockAsync(cntx, set, qexpr, prevlast);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
        
		//Invokes the GetPageItems method from IRoleService
		public System.Collections.Generic.IEnumerable<Role>
			GetPageItems(CallContext cntx, RoleSet set, QueryExpresion qexpr, Role prevlast)
		{
			try {
				if (prevlast != null)
					prevlast = prevlast.ShallowCopy(false, false);
				// Select is lazy: StartAutoUpdating is set on each Role only as the caller
				// enumerates the sequence, and again on every new enumeration, outside this try
				// block. If the service returns null, Select throws ArgumentNullException at once,
				// which is caught and handled like a service fault.
				return Channel.GetPageItems(cntx, set, qexpr, prevlast).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		//Invokes the GetPageItems method from IRoleService
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<Role>>
			GetPageItemsAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr, Role prevlast)
		{
			try {
				if (prevlast != null)
					prevlast = prevlast.ShallowCopy(false, false);
				// The parentheses make the await finish first, so Select runs over the returned
				// sequence rather than over the Task.
				return (await Channel.GetPageItemsAsync(cntx, set, qexpr, prevlast)).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		#endregion RDB paging operations
		#region Query..

		public long QueryEntityCount(CallContext cntx, RoleSet set, QueryExpresion qexpr)
		{
			try {
				return Channel.QueryEntityCount(cntx, set, qexpr);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				// With a handler installed, a failure yields 0, the same value as a real count of
				// zero matches.
				return 0;
				}
		}
		public async System.Threading.Tasks.Task<long> QueryEntityCountAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr)
		{
			try {
				return await Channel.QueryEntityCountAsync(cntx, set, qexpr);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return 0;
				}
		}
        
		public System.Collections.Generic.IEnumerable<Role> 
			QueryDatabase(CallContext cntx, RoleSet set, QueryExpresion qexpr)
		{
			try {
				// Same lazy flagging as GetPageItems; nothing is materialized here.
				return Channel.QueryDatabase(cntx, set, qexpr).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<Role>> 
			QueryDatabaseAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr)
		{
			try {
				return (await Channel.QueryDatabaseAsync(cntx, set, qexpr)).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
        
		public System.Collections.Generic.IEnumerable<Role> 
			QueryDatabaseLimited(CallContext cntx, RoleSet set, QueryExpresion qexpr, int maxRecords)
		{
			try {
				// maxRecords is forwarded unchanged; any bound on it is applied by the service.
				return Channel.QueryDatabaseLimited(cntx, set, qexpr, maxRecords).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<Role>> 
			QueryDatabaseLimitedAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr, int maxRecords)
		{
			try {
				return (await Channel.QueryDatabaseLimitedAsync(cntx, set, qexpr, maxRecords)).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		public long ConstraintQueryEntityCount(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr)
		{
			try {
				// constraints is sent alongside qexpr in one call; the fallback on a handled
				// failure is 0, as in QueryEntityCount.
				return Channel.ConstraintQueryEntityCount(cntx, set, constraints, qexpr);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return 0;
				}
		}
		public async System.Threading.Tasks.Task<long> ConstraintQueryEntityCountAsync(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr)
		{
			try {
				return await Channel.ConstraintQueryEntityCountAsync(cntx, set, constraints, qexpr);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return 0;
				}
		}

		public ConstraintsPtr[] ConstraintsFindMatches(CallContext cntx, RoleSet set, RoleSetConstraints[] cnstSets, QueryExpresion qexpr)
		{
			try {
				// The ConstraintsPtr array comes back without post-processing, so no auto-updating
				// flag is touched here.
				return Channel.ConstraintsFindMatches(cntx, set, cnstSets, qexpr);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<ConstraintsPtr[]> ConstraintsFindMatchesAsync(CallContext cntx, RoleSet set, RoleSetConstraints[] cnstSets, QueryExpresion qexpr)
		{
			try {
				return await Channel.ConstraintsFindMatchesAsync(cntx, set, cnstSets, qexpr);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		public System.Collections.Generic.IEnumerable<Role> ConstraintQuery(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr)
		{
			try {
				// Same lazy per-item flagging as QueryDatabase, applied to the constrained result.
				return Channel.ConstraintQuery(cntx, set, constraints, qexpr).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<Role>> ConstraintQueryAsync(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr)
		{
			try {
				return (await Channel.ConstraintQueryAsync(cntx, set, constraints, qexpr)).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public System.Collections.Generic.IEnumerable<Role> ConstraintQueryLimited(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr, int maxRecords)
		{
			try {
				// Combines the constraint filter with the maxRecords limit; both are forwarded as
				// given.
				return Channel.ConstraintQueryLimited(cntx, set, constraints, qexpr, maxRecords).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<Role>> ConstraintQueryLimitedAsync(CallContext cntx, RoleSet set, RoleSetConstraints constraints, QueryExpresion qexpr, int maxRecords)
		{
			try {
				return (await Channel.ConstraintQueryLimitedAsync(cntx, set, constraints, qexpr, maxRecords)).Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		#endregion Query..


		#region Materializers...
		// Invokes the method Application_ MaterializeApplication_Ref(Role entity) from IRoleService
		public AspNetMemberShared.Application_
					MaterializeApplication_Ref(CallContext cntx, Role entity)
		{
			try {
				// ShallowCopy is called on entity itself, so a null entity raises
				// NullReferenceException inside the try and ends in HandleError before any call
				// reaches the service.
				var proxRes = Channel.MaterializeApplication_Ref(
							cntx, entity.ShallowCopy(false, false));
				// The reply may be null, so the flag is set only when an object came back.
				if (proxRes != null) proxRes.StartAutoUpdating = true;
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method Application_ MaterializeApplication_Ref(Role entity) from IRoleService
		public async System.Threading.Tasks.Task<AspNetMemberShared.Application_>
					MaterializeApplication_RefAsync(CallContext cntx, Role entity)
		{
			try {
				var proxRes = await Channel.MaterializeApplication_RefAsync(cntx, entity.ShallowCopy(false, false));
				if (proxRes != null) proxRes.StartAutoUpdating = true;
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		// Invokes the method Role MaterializeUpperRef(Role entity) from IRoleService
		public GarreLix.RDB.Data.AspNetMember.Role
					MaterializeUpperRef(CallContext cntx, Role entity)
		{
			try {
				// Same copy-then-flag sequence as MaterializeApplication_Ref, here for a Role
				// result.
				var proxRes = Channel.MaterializeUpperRef(
							cntx, entity.ShallowCopy(false, false));
				if (proxRes != null) proxRes.StartAutoUpdating = true;
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method Role MaterializeUpperRef(Role entity) from IRoleService
		public async System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.Role>
					MaterializeUpperRefAsync(CallContext cntx, Role entity)
		{
			try {
				var proxRes = await Channel.MaterializeUpperRefAsync(cntx, entity.ShallowCopy(false, false));
				if (proxRes != null) proxRes.StartAutoUpdating = true;
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		// Invokes the method RoleSetConstraintsColl QuerySetConstraints(QueryExpresion qexpr, int max, string nextId) from IRoleService
		public AspNetMemberShared.RoleSetConstraintsColl
					QuerySetConstraints(CallContext cntx, RoleSet set, QueryExpresion qexpr, int max, string nextId)
		{
			try {
				// No entity is sent, so nothing is copied, and the collection is returned without
				// setting any flag; max and nextId pass through as given.
				return Channel.QuerySetConstraints(
							cntx, set, qexpr, max, nextId);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method RoleSetConstraintsColl QuerySetConstraints(QueryExpresion qexpr, int max, string nextId) from IRoleService
		public async System.Threading.Tasks.Task<AspNetMemberShared.RoleSetConstraintsColl>
					QuerySetConstraintsAsync(CallContext cntx, RoleSet set, QueryExpresion qexpr, int max, string nextId)
		{
			try {
				return await Channel.QuerySetConstraintsAsync(cntx, set, qexpr, max, nextId);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		// Invokes the method AspNetMemberShared.RoleSet MaterializeRoles(Role entity) from IRoleService
		public AspNetMemberShared.RoleSet
					MaterializeRoles(CallContext cntx, Role entity)
		{
			try {
				// The returned RoleSet is passed back without setting StartAutoUpdating; the
				// set-returning materializers do not flag their result.
				return Channel.MaterializeRoles(cntx, entity.ShallowCopy(false, false));
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method AspNetMemberShared.RoleSet MaterializeRoles(Role entity) from IRoleService
		public async System.Threading.Tasks.Task<AspNetMemberShared.RoleSet>
					MaterializeRolesAsync(CallContext cntx, Role entity)
		{
			try {
				return await Channel.MaterializeRolesAsync(cntx, entity.ShallowCopy(false, false));
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.Role> MaterializeAllRoles(Role entity) from IRoleService
		public System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.Role>
					MaterializeAllRoles(CallContext cntx, Role entity)
		{
			try {
				var proxRes = Channel.MaterializeAllRoles(
							cntx, entity.ShallowCopy(false, false));
				// Unlike LoadEntityByNature there is no null check: a null list makes Select
				// throw, which is caught and handled like a service fault. Otherwise flagging
				// happens lazily per item as the caller enumerates.
				return proxRes.Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.Role> MaterializeAllRoles(Role entity) from IRoleService
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GarreLix.RDB.Data.AspNetMember.Role>>
					MaterializeAllRolesAsync(CallContext cntx, Role entity)
		{
			try {
				var proxRes = await Channel.MaterializeAllRolesAsync(cntx, entity.ShallowCopy(false, false));
				return proxRes.Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		// Invokes the method UsersInRoleSet MaterializeUsersInRoles(Role entity) from IRoleService
		public AspNetMemberShared.UsersInRoleSet
					MaterializeUsersInRoles(CallContext cntx, Role entity)
		{
			try {
				// The returned UsersInRoleSet is passed back as is, with no flag set.
				return Channel.MaterializeUsersInRoles(
							cntx, entity.ShallowCopy(false, false));
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method UsersInRoleSet MaterializeUsersInRoles(Role entity) from IRoleService
		public async System.Threading.Tasks.Task<AspNetMemberShared.UsersInRoleSet>
					MaterializeUsersInRolesAsync(CallContext cntx, Role entity)
		{
			try {
				return await Channel.MaterializeUsersInRolesAsync(cntx, entity.ShallowCopy(false, false));
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method System.Collections.Generic.List<AspNetMemberShared.UsersInRole> MaterializeAllUsersInRoles(Role entity) from IRoleService
		public System.Collections.Generic.IEnumerable<AspNetMemberShared.UsersInRole>
					MaterializeAllUsersInRoles(CallContext cntx, Role entity)
		{
			try {
				var proxRes = Channel.MaterializeAllUsersInRoles(
							cntx, entity.ShallowCopy(false, false));
				// Each UsersInRole is flagged lazily as it is enumerated, the same pattern as
				// MaterializeAllRoles.
				return proxRes.Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		// Invokes the method System.Collections.Generic.List<AspNetMemberShared.UsersInRole> MaterializeAllUsersInRoles(Role entity) from IRoleService
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<AspNetMemberShared.UsersInRole>>
					MaterializeAllUsersInRolesAsync(CallContext cntx, Role entity)
		{
			try {
				var proxRes = await Channel.MaterializeAllUsersInRolesAsync(cntx, entity.ShallowCopy(false, false));
				return proxRes.Select(d => {d.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		#endregion Materializers...


		#region CRUD ops...

		public GarreLix.RDB.Data.AspNetMember.Role 
					LoadEntityByKey(
							CallContext cntx, int _ID)
		{
			try {
				// _ID is the only key sent; no entity is involved, so there is no copy step.
				var proxRes = Channel.LoadEntityByKey(cntx, 
							_ID);
				// A null reply is returned as null without flagging.
				if (proxRes != null) proxRes.StartAutoUpdating = true;
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.Role> 
					LoadEntityByKeyAsync(
							CallContext cntx, int _ID)
		{
			try {
				var proxRes = await Channel.LoadEntityByKeyAsync(cntx, 
							_ID);
				if (proxRes != null) proxRes.StartAutoUpdating = true;
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		//Materializes an object graph
		public GarreLix.RDB.Data.AspNetMember.Role LoadEntityGraphRecurs(
					CallContext cntx, int _ID, 
					EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
		{
			try {
				// The returned graph is not walked, so StartAutoUpdating is left unset on all of
				// it, unlike the hierarchy loaders that call setupTreeNode.
				return Channel.LoadEntityGraphRecurs(cntx, 
							_ID, excludedSets, futherDrillSets);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		//Materializes an object graph
		public async System.Threading.Tasks.Task<GarreLix.RDB.Data.AspNetMember.Role> LoadEntityGraphRecursAsync(
					CallContext cntx, int _ID, 
					EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
		{
			try {
				return await Channel.LoadEntityGraphRecursAsync(cntx, 
							_ID, excludedSets, futherDrillSets);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}


		public System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.Role> 
					LoadEntityByNature(
							CallContext cntx, string _RoleName, 
							string _ApplicationID,
							int? _ParentID)
		{
			try {
				var proxRes = Channel.LoadEntityByNature(cntx, 
							_RoleName, _ApplicationID, _ParentID);
				
				// ToList runs the Select here, so every Role is flagged before the method returns
				// and any exception raised during that pass is caught below. A null reply stays
				// null instead of making Select throw.
				return proxRes==null? null: proxRes.Select(d => {d.StartAutoUpdating = true; return d; }).ToList();
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<System.Collections.Generic.List<GarreLix.RDB.Data.AspNetMember.Role>> 
					LoadEntityByNatureAsync(
							CallContext cntx, string _RoleName, 
							string _ApplicationID,
							int? _ParentID)
		{
			try {
				var proxRes = await Channel.LoadEntityByNatureAsync(cntx, 
							_RoleName, _ApplicationID, _ParentID);
				// Same eager ToList and null handling as the blocking LoadEntityByNature.
				return proxRes==null? null: proxRes.Select(d => {d.StartAutoUpdating = true; return d; }).ToList();
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		#endregion CRUD ops...

		#region EntitySet Navigation ops....

		public System.Collections.Generic.IEnumerable<AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role>> 
					LoadEntitySetRoots(CallContext cntx)
		{
			try {
				var proxRes = Channel.LoadEntitySetRoots(
							cntx);
				// The flag goes on DataBehind, the Role held by each EntityAbs node. Children of
				// the roots are not walked, and flagging runs lazily during enumeration.
				return proxRes.Select(d => {d.DataBehind.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role>>> 
					LoadEntitySetRootsAsync(CallContext cntx)
		{
			try {
				var proxRes = await Channel.LoadEntitySetRootsAsync(cntx);
				return proxRes.Select(d => {d.DataBehind.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		public AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role> 
					LoadEntityParent(CallContext cntx, 
							AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role> node)
		{
			try {
				// node goes to the service as given, without a ShallowCopy.
				var proxRes = Channel.LoadEntityParent(cntx, 
							node);
				// Only the returned node's DataBehind is flagged; a null reply is returned without
				// flagging.
				if (proxRes != null) proxRes.DataBehind.StartAutoUpdating = true;
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role>> 
					LoadEntityParentAsync(CallContext cntx, 
							AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role> node)
		{
			try {
				var proxRes = await Channel.LoadEntityParentAsync(cntx, 
							node);
				if (proxRes != null) proxRes.DataBehind.StartAutoUpdating = true;
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		public System.Collections.Generic.IEnumerable<AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role>> 
			LoadEntityChildren(CallContext cntx, 
							AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role> node)
		{
			try {
				var proxRes = Channel.LoadEntityChildren(cntx, 
							node);
				// Children are flagged lazily and only one level deep; their own ChildEntities are
				// not walked.
				return proxRes.Select(d => {d.DataBehind.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role>>> 
			LoadEntityChildrenAsync(CallContext cntx, 
							AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role> node)
		{
			try {
				var proxRes = await Channel.LoadEntityChildrenAsync(cntx, 
							node);
				return proxRes.Select(d => {d.DataBehind.StartAutoUpdating = true; return d; });
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		public AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role> 
							LoadEntityFullHierarchyRecurs(CallContext cntx,Role entity)
		{
			try {
				var proxRes = Channel.LoadEntityFullHierarchyRecurs(cntx, 
							entity.ShallowCopy(false, false));
				// setupTreeNode walks the whole returned tree, so every node's Role is flagged,
				// not only the top one.
				if (proxRes != null) setupTreeNode(proxRes);
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role>> 
							LoadEntityFullHierarchyRecursAsync(CallContext cntx,Role entity)
		{
			try {
				var proxRes = await Channel.LoadEntityFullHierarchyRecursAsync(cntx, 
							entity.ShallowCopy(false, false));
				if (proxRes != null) setupTreeNode(proxRes);
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		public AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role> 
							LoadEntityHierarchyRecurs(CallContext cntx,
							Role entity, int uplev, int lowlev)
		{
			try {
				var proxRes = Channel.LoadEntityHierarchyRecurs(cntx, 
							entity.ShallowCopy(false, false), uplev, lowlev);
				if (proxRes != null) setupTreeNode(proxRes);
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role>> 
							LoadEntityHierarchyRecursAsync(CallContext cntx,
							Role entity, int uplev, int lowlev)
		{
			try {
				var proxRes = await Channel.LoadEntityHierarchyRecursAsync(cntx, 
							entity.ShallowCopy(false, false), uplev, lowlev);
				if (proxRes != null) setupTreeNode(proxRes);
				return proxRes;
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		// auto update for all nodes!
		void setupTreeNode(AspNetMemberShared.EntityAbs<GarreLix.RDB.Data.AspNetMember.Role> node)
		{
			// Depth-first: flags this node's Role, then recurses into each entry of ChildEntities
			// in order. A null or empty ChildEntities ends the branch. Example: a root with two
			// children, the first having one child of its own, gets four flags set in the order
			// root, first child, grandchild, second child. Recursion depth equals tree depth.
			node.DataBehind.StartAutoUpdating = true;
			if (node.ChildEntities != null && node.ChildEntities.Count > 0)
				foreach (var cld in node.ChildEntities)
					setupTreeNode(cld);
		}

		public string LoadEntityDescription(CallContext cntx, int _ID)
		{
			try {
				// The description string is returned as the service sends it; after a handled
				// failure it is null, which looks the same as a null description.
				return Channel.LoadEntityDescription(cntx, _ID);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<string> LoadEntityDescriptionAsync(CallContext cntx, int _ID)
		{
			try {
				return await Channel.LoadEntityDescriptionAsync(cntx, _ID);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		public void UpdateEntityDescription(CallContext cntx, int _ID, string data)
		{
			try {
				// data is forwarded as is. There is no return value, so a handled failure is
				// visible only through DelHandleError.
				Channel.UpdateEntityDescription(cntx, _ID, data);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				}
		}
		public async System.Threading.Tasks.Task UpdateEntityDescriptionAsync(CallContext cntx, int _ID, string data)
		{
			try {
				await Channel.UpdateEntityDescriptionAsync(cntx, _ID, data);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				}
		}

		#endregion  EntitySet Navigation ops....


		#region Token ops...

		public TokenOptions GetNextSorterOps(CallContext cntx, 
							System.Collections.Generic.List<QToken> sorters)
		{
			try {
				// The sorter token list is sent as given; TokenOptions comes back unchanged, or
				// null after a handled failure.
				return Channel.GetNextSorterOps(cntx, sorters);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<TokenOptions> GetNextSorterOpsAsync(CallContext cntx, 
							System.Collections.Generic.List<QToken> sorters)
		{
			try {
				return await Channel.GetNextSorterOpsAsync(cntx, sorters);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}

		public TokenOptions GetNextFilterOps(CallContext cntx, 
							QueryExpresion qexpr, string tkstr)
		{
			try {
				// qexpr and tkstr are sent together in one call; the reply is passed through
				// untouched.
				return Channel.GetNextFilterOps(cntx, qexpr, tkstr);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
		public async System.Threading.Tasks.Task<TokenOptions> GetNextFilterOpsAsync(CallContext cntx, 
							QueryExpresion qexpr, string tkstr)
		{
			try {
				return await Channel.GetNextFilterOpsAsync(cntx, qexpr, tkstr);
				}
			catch (System.Exception ex) {
				HandleError(ex);
				return null;
				}
		}
        #endregion Token ops...
        
		void HandleError(Exception ex)
		{
            // With no delegate, the exception is wrapped in a new Exception with the message
            // "server exception" and the original as InnerException, so catchers must look at
            // InnerException to find the fault type. That throw leaves the calling method, so its
            // fallback return runs only when the delegate returns normally. An exception thrown by
            // the delegate itself propagates out of the proxy method.
            if(DelHandleError != null)
                DelHandleError(ex);
            else
			    throw new Exception("server exception", ex);
		}
	}
	#endregion Class RoleServiceProxy

}
