/*
 * Gives client code access to the IUserProfileTypeService2 contract through a WCF ClientBase
 * channel: reading, paging, counting, querying, changing and deleting UserProfileType entities,
 * and loading their related UserProfile data. Each public method forwards its arguments to the
 * matching Channel operation inside a single try/catch, and every caught exception goes to
 * HandleError. If the DelHandleError callback is set, HandleError reports the exception to it and
 * the method then returns null, 0 or nothing. If no callback is set, the exception is rethrown
 * wrapped in a new Exception. Returned entities get StartAutoUpdating set, and entities sent as
 * paging anchors or materialization sources are first passed through ShallowCopy(false, false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using AspNetMemberShared = GarreLix.RDB.Data.AspNetMember;

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// 客户端代理类
    /// </summary>
    public class UserProfileTypeServiceProxy : ClientBase<IUserProfileTypeService2>, IUserProfileTypeService2
    {
        /// <summary>
        /// 客户端异常代理
        /// </summary>
        public Action<Exception> DelHandleError;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserProfileTypeServiceProxy() : base("HTTP")
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserProfileTypeServiceProxy(string svcConfig) : base(svcConfig)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserProfileTypeServiceProxy(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {

        }

        /// <summary>
        /// 获取实体集合信息
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="filter">筛选主语名</param>
        /// <returns>UserProfileTypeSet</returns>
        public UserProfileTypeSet GetSetInfo(CallContext cntx, string filter)
        {
            // Every channel call sits inside a try like this one, so transport and service faults
            // reach HandleError; the same shape repeats in each method of the class.
            try
            {
                // cntx and filter are passed through unchanged; the proxy adds no checks of its
                // own, so a null filter is forwarded as it is.
                return this.Channel.GetSetInfo(cntx, filter);
            }
            catch (Exception ex)
            {
                // If DelHandleError is set, it is called here and execution continues to the
                // return below; otherwise HandleError throws and that return is never reached.
                this.HandleError(ex);
                // Null is what the caller sees after a handled failure, so code that sets
                // DelHandleError must check for null instead of expecting an exception.
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="filter">筛选主语名</param>
        /// <returns>UserProfileTypeSet</returns>
        public async Task < UserProfileTypeSet > GetSetInfoAsync(CallContext cntx, string filter)
        {
            try
            {
                // The await is inside the try, so a faulted task from the async channel operation
                // is caught here just like a synchronous throw; returning the task without
                // awaiting it would let the fault bypass this catch.
                return await this.Channel.GetSetInfoAsync(cntx, filter);
            }
            catch (Exception ex)
            {
                // HandleError runs in the continuation after the await, so DelHandleError may be
                // invoked on a different thread than the one that started the call.
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 实体插入或更新
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="entities">实体数组</param>
        /// <returns>ChangeOpResults包含了是否被接受及被接受时候的最新字段值</returns>
        public ChangeOpResults<UserProfileTypeUpdateResult> AddOrUpdateEntities(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities)
        {
            try
            {
                // The service result is returned untouched; unlike the query methods, nothing here
                // sets StartAutoUpdating on returned data.
                return this.Channel.AddOrUpdateEntities(cntx, set, entities);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                // A null return means the change call failed and was reported to DelHandleError.
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="entities">实体数组</param>
        /// <returns>ChangeOpResults包含了是否被接受及被接受时候的最新字段值</returns>
        public async Task < ChangeOpResults<UserProfileTypeUpdateResult> > AddOrUpdateEntitiesAsync(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities)
        {
            try
            {
                // The async form behaves the same way: the result is passed through as is, and a
                // faulted task is caught because it is awaited here.
                return await this.Channel.AddOrUpdateEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 在服务器队列中新增或更新实体
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="entities">实体数组</param>
        public void EnqueueNewOrUpdateEntities(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities)
        {
            try
            {
                // The operation returns nothing, so success shows only as the absence of an
                // exception; when a callback is set, a failure is visible only through
                // DelHandleError.
                this.Channel.EnqueueNewOrUpdateEntities(cntx, set, entities);
            }
            catch (Exception ex)
            {
                // There is no value to fall back on here: with a handler set, the method simply
                // ends after the callback has run.
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="entities">实体数组</param>
        public async Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities)
        {
            try
            {
                // The call is awaited inside the try, so a faulted enqueue task is routed to
                // HandleError; with a handler set, the returned Task then completes normally
                // rather than faulting.
                await this.Channel.EnqueueNewOrUpdateEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="entities">实体数组</param>
        /// <returns>工作是否成功</returns>
        public OperationResults DeleteEntities(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities)
        {
            try
            {
                // The OperationResults value comes straight from the service; a handled failure
                // also gives null here, so null must not be read as a result of the delete itself.
                return this.Channel.DeleteEntities(cntx, set, entities);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="entities">实体数组</param>
        /// <returns>工作是否成功</returns>
        public async Task < OperationResults > DeleteEntitiesAsync(CallContext cntx, UserProfileTypeSet set, UserProfileType[] entities)
        {
            try
            {
                // This uses the same pass-through and null-on-handled-failure rule as
                // DeleteEntities.
                return await this.Channel.DeleteEntitiesAsync(cntx, set, entities);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得下一个实体块
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <param name="prevlast">上一个引用值，用来获取下一个引用值</param>
        /// <returns>引理值包括实体块组以及引用值</returns>
        public UserProfileTypePageBlock NextPageBlock(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, UserProfileType prevlast)
        {
            try
            {
                // prevlast is optional: a null anchor is forwarded unchanged, and only a non-null
                // one is replaced.
                if (prevlast!=null)
                {
                    // This reassigns the local parameter to the result of ShallowCopy(false,
                    // false), and that result, not the caller's object, is what goes into the
                    // request; reassigning a parameter does not change the caller's variable.
                    prevlast = prevlast.ShallowCopy(false, false);
                }
                // The page block is returned directly; nothing here sets StartAutoUpdating on the
                // entities it carries, unlike GetPageItems.
                return this.Channel.NextPageBlock(cntx, set, qexpr, prevlast);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <param name="prevlast">上一个引用值，用来获取下一个引用值</param>
        /// <returns>引理值包括实体块组以及引用值</returns>
        public async Task < UserProfileTypePageBlock > NextPageBlockAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, UserProfileType prevlast)
        {
            try
            {
                // Anchor handling is the same as in NextPageBlock, and it is done before the await
                // so that the request carries the ShallowCopy result.
                if (prevlast != null)
                {
                    prevlast = prevlast.ShallowCopy(false, false);
                }
                // A faulted paging task is caught here because it is awaited inside the try.
                return await this.Channel.NextPageBlockAsync(cntx, set, qexpr, prevlast);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得符合查询表达式的实体集合
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <param name="prevlast">上一个引用值，用来获取下一个引用值</param>
        /// <returns>使用IEnumerable(yield return)返回实体集合，同时实体订阅更新</returns>
        public IEnumerable<UserProfileType> GetPageItems(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, UserProfileType prevlast)
        {
            try
            {
                // Only a non-null anchor is replaced; null is sent as it is.
                if (prevlast != null)
                {
                    prevlast = prevlast.ShallowCopy(false, false);
                }
                // The service call itself completes here, inside the try; only the flagging on the
                // next line is deferred.
                var result = this.Channel.GetPageItems(cntx, set, qexpr, prevlast);
                // Select is lazy, so StartAutoUpdating is set on each entity only as the caller
                // enumerates the sequence. That happens after this method has returned and outside
                // the try, and the flag is set again on every new enumeration. A null channel
                // result makes Select throw ArgumentNullException inside the try, and that
                // exception goes to HandleError.
                return result.Select(d => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <param name="prevlast">上一个引用值，用来获取下一个引用值</param>
        /// <returns>使用IEnumerable(yield return)返回实体集合，同时实体订阅更新</returns>
        public async Task < IEnumerable<UserProfileType> > GetPageItemsAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, UserProfileType prevlast)
        {
            try
            {
                if (prevlast != null)
                {
                    prevlast = prevlast.ShallowCopy(false, false);
                }
                // The anchor, if any, has already been replaced before this awaited request is
                // sent.
                var result = await this.Channel.GetPageItemsAsync(cntx, set, qexpr, prevlast);
                // Flagging is deferred just as in GetPageItems: the Task completes with an
                // unenumerated wrapper, so no entity is flagged until the caller iterates it.
                return result.Select(d => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 符合表达式的实体计数
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <returns>long型的实体计数值</returns>
        public long QueryEntityCount(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr)
        {
            try
            {
                // The count from the service is returned as it is.
                return this.Channel.QueryEntityCount(cntx, set, qexpr);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                // Zero doubles as the handled-failure value, so with a DelHandleError callback a
                // failed count cannot be told apart from a query that matched nothing.
                return 0;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <returns>long型的实体计数值</returns>
        public async Task < long > QueryEntityCountAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr)
        {
            try
            {
                // The awaited count is passed through; a faulted task goes to the catch below.
                return await this.Channel.QueryEntityCountAsync(cntx, set, qexpr);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                // As in QueryEntityCount, 0 is returned after a handled error.
                return 0;
            }
        }

        /// <summary>
        /// 获取查询的服务器测实体
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <returns>使用IEnumerable(yield return)返回实体集合,同时实体订阅更新</returns>
        public IEnumerable<UserProfileType> QueryDatabase(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr)
        {
            try
            {
                // The query result is fetched here, inside the try.
                var result = this.Channel.QueryDatabase(cntx, set, qexpr);
                // Entities are flagged lazily as the caller enumerates; calling ToList on the
                // result flags them all at once and avoids setting the flag again on each later
                // pass.
                return result.Select(d => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <returns>使用IEnumerable(yield return)返回实体集合,同时实体订阅更新</returns>
        public async Task < IEnumerable<UserProfileType> > QueryDatabaseAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr)
        {
            try
            {
                var result = await this.Channel.QueryDatabaseAsync(cntx, set, qexpr);
                // This uses the same lazy flagging as QueryDatabase, applied to the awaited
                // result.
                return result.Select(d => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取查询的服务器测实体，但是做数量限制
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <param name="maxRecords">最大记录数</param>
        /// <returns>使用IEnumerable(yield return)返回实体集合,同时实体订阅更新</returns>
        public IEnumerable<UserProfileType> QueryDatabaseLimited(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, int maxRecords)
        {
            try
            {
                // maxRecords is forwarded without any range check, so a zero or negative value is
                // left to the service to interpret.
                var result = this.Channel.QueryDatabaseLimited(cntx, set, qexpr, maxRecords);
                // Flagging is deferred until enumeration, as in QueryDatabase.
                return result.Select(d => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="set">实体集合参考</param>
        /// <param name="qexpr">经过处理的查询表达式</param>
        /// <param name="maxRecords">最大记录数</param>
        /// <returns>使用IEnumerable(yield return)返回实体集合,同时实体订阅更新</returns>
        public async Task < IEnumerable<UserProfileType> > QueryDatabaseLimitedAsync(CallContext cntx, UserProfileTypeSet set, QueryExpresion qexpr, int maxRecords)
        {
            try
            {
                var result = await this.Channel.QueryDatabaseLimitedAsync(cntx, set, qexpr, maxRecords);
                // The async form uses the same lazy wrapper, so the Task completes before any
                // entity is flagged.
                return result.Select(d => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// UserProfiles
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="entity">当前需要处理的实体</param>
        /// <returns>实体引理取实体</returns>
        public UserProfileSet MaterializeUserProfiles(CallContext cntx, UserProfileType entity)
        {
            try
            {
                // entity is dereferenced without a null check, so a null entity raises
                // NullReferenceException inside the try and is routed to HandleError just like a
                // service fault. The service receives the ShallowCopy(false, false) result rather
                // than the caller's object, and the returned set is not flagged.
                return this.Channel.MaterializeUserProfiles(cntx, entity.ShallowCopy(false,false));
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="entity">当前需要处理的实体</param>
        /// <returns>实体引理取实体</returns>
        public async Task < UserProfileSet > MaterializeUserProfilesAsync(CallContext cntx, UserProfileType entity)
        {
            try
            {
                // This uses the same ShallowCopy and null-entity behaviour as
                // MaterializeUserProfiles, evaluated before the await.
                return await this.Channel.MaterializeUserProfilesAsync(cntx, entity.ShallowCopy(false,false));
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 带客户端引理值构造，需要额外的来回
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="entity">当前需要处理的实体</param>
        /// <returns>返回所有实体</returns>
        public IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, UserProfileType entity)
        {
            try
            {
                // entity is handled the same way as in MaterializeUserProfiles; the returned
                // UserProfile objects are then flagged lazily as the caller enumerates them.
                var result = this.Channel.MaterializeAllUserProfiles(cntx, entity.ShallowCopy(false,false));
                return result.Select(d => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="entity">当前需要处理的实体</param>
        /// <returns>返回所有实体</returns>
        public async Task < IEnumerable<UserProfile> > MaterializeAllUserProfilesAsync(CallContext cntx, UserProfileType entity)
        {
            try
            {
                var result = await this.Channel.MaterializeAllUserProfilesAsync(cntx, entity.ShallowCopy(false,false));
                // This uses the same deferred flagging of UserProfile objects, applied to the
                // awaited result.
                return result.Select(d => { d.StartAutoUpdating = true; return d; });
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过实体键获取实体
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="_ID">实体主键值,errid</param>
        /// <returns>单实体本身</returns>
        public UserProfileType LoadEntityByKey(CallContext cntx, int _ID)
        {
            try
            {
                // The key is sent as a plain int with no range check.
                var result = this.Channel.LoadEntityByKey(cntx, _ID);
                // Only a non-null result is flagged, so a null from the service passes back
                // without error, and it looks the same as a handled failure.
                if (result!=null)
                {
                    // A single entity is flagged eagerly before return, unlike the lazy sequences
                    // from the query methods.
                    result.StartAutoUpdating = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="_ID">实体主键值,errid</param>
        /// <returns>单实体本身</returns>
        public async Task < UserProfileType > LoadEntityByKeyAsync(CallContext cntx, int _ID)
        {
            try
            {
                var result = await this.Channel.LoadEntityByKeyAsync(cntx, _ID);
                if (result != null)
                {
                    // This flags eagerly in the same way as LoadEntityByKey, once the awaited
                    // result is available.
                    result.StartAutoUpdating = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 在某个主体中根据特定的子主语排除和钻取递归加载全图
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="_ID">主键</param>
        /// <param name="excludedSets">要排除的主体</param>
        /// <param name="futherDrillSets">替换的主体</param>
        /// <returns>递归全图</returns>
        public UserProfileType LoadEntityGraphRecurs(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
        {
            try
            {
                // The graph is returned untouched; StartAutoUpdating is not set here on the root
                // or on any related entities it carries.
                return this.Channel.LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="_ID">主键</param>
        /// <param name="excludedSets">要排除的主体</param>
        /// <param name="futherDrillSets">替换的主体</param>
        /// <returns>递归全图</returns>
        public async Task < UserProfileType > LoadEntityGraphRecursAsync(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
        {
            try
            {
                // The async form passes the graph through in the same way, with faults caught
                // through the await.
                return await this.Channel.LoadEntityGraphRecursAsync(cntx, _ID, excludedSets, futherDrillSets);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过性质加载实体
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="_ClrType">当前需要处理的实体的clr类型名</param>
        /// <param name="_SerializationProvider">系列化提供者名</param>
        /// <param name="_SerializeType">系列化性质标识值</param>
        /// <returns>实体基本对象</returns>
        public List<UserProfileType> LoadEntityByNature(CallContext cntx, string _ClrType, string _SerializationProvider, string _SerializeType)
        {
            try
            {
                // The three string arguments are forwarded unchanged.
                var result = this.Channel.LoadEntityByNature(cntx, _ClrType, _SerializationProvider, _SerializeType);
                // The null-conditional operator skips Select when the service returns null, so
                // null is passed back without reaching HandleError. ToList enumerates at once, so
                // every entity is flagged before the list is returned: if 3 entities come back,
                // all 3 already have StartAutoUpdating set in the returned list.
                return result?.Select(d => { d.StartAutoUpdating = true; return d; }).ToList();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="_ClrType">当前需要处理的实体的clr类型名</param>
        /// <param name="_SerializationProvider">系列化提供者名</param>
        /// <param name="_SerializeType">系列化性质标识值</param>
        /// <returns>实体基本对象</returns>
        public async Task < List<UserProfileType> > LoadEntityByNatureAsync(CallContext cntx, string _ClrType, string _SerializationProvider, string _SerializeType)
        {
            try
            {
                var result = await this.Channel.LoadEntityByNatureAsync(cntx, _ClrType, _SerializationProvider, _SerializeType);
                // This uses the same eager flagging and null pass-through as LoadEntityByNature,
                // applied after the awaited result arrives.
                return result?.Select(d => { d.StartAutoUpdating = true; return d; }).ToList();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得下一个排序标识口令
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="sorters">排序表达式集合</param>
        /// <returns>下一排序标识口令</returns>
        public TokenOptions GetNextSorterOps(CallContext cntx, List<QToken> sorters)
        {
            try
            {
                // The sorters list is sent as it is, and the returned TokenOptions is not altered.
                return this.Channel.GetNextSorterOps(cntx, sorters);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="sorters">排序表达式集合</param>
        /// <returns>下一排序标识口令</returns>
        public async Task < TokenOptions > GetNextSorterOpsAsync(CallContext cntx, List<QToken> sorters)
        {
            try
            {
                // The async form is the same pass-through, with faults caught through the await.
                return await this.Channel.GetNextSorterOpsAsync(cntx, sorters);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得下一个筛选标识口令
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="qexpr">查询表达式</param>
        /// <param name="tkstr">标识口令</param>
        /// <returns>下一筛选标识口令</returns>
        public TokenOptions GetNextFilterOps(CallContext cntx, QueryExpresion qexpr, string tkstr)
        {
            try
            {
                // qexpr and the token text tkstr go to the service unchanged, and the returned
                // TokenOptions is passed straight back.
                return this.Channel.GetNextFilterOps(cntx, qexpr, tkstr);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="cntx">调用上下文环境参考</param>
        /// <param name="qexpr">查询表达式</param>
        /// <param name="tkstr">标识口令</param>
        /// <returns>下一筛选标识口令</returns>
        public async Task < TokenOptions > GetNextFilterOpsAsync(CallContext cntx, QueryExpresion qexpr, string tkstr)
        {
            try
            {
                // The async form is the same pass-through, with faults caught through the await.
                return await this.Channel.GetNextFilterOpsAsync(cntx, qexpr, tkstr);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// 异常处理
        /// </summary>
        private void HandleError(Exception ex)
        {
            // This is the shared failure path for every proxy method. With a callback, the
            // exception is only reported and the calling method falls through to its default
            // return; a callback that itself throws lets that exception propagate out of the proxy
            // method.
            if (DelHandleError!=null)
            {
                // The callback is invoked synchronously with the original exception, not a
                // wrapper.
                DelHandleError(ex);
            }
            else
            {
                // Without a callback, the original exception becomes the InnerException of a plain
                // Exception with the message "server exception". This also applies to faults
                // raised on the client side, such as a null entity in MaterializeUserProfiles, so
                // callers must inspect InnerException to tell fault types apart.
                throw new Exception("server exception" , ex);
            }
        }
    }
}
