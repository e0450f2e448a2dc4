// Stand-in: the operations that all services of the stand-in data service share, done on the
// rows of the shared MemoryStore. Sets, pages and results are the contract's own classes, filled
// through their common member names. Task forms wrap the sync ones: clients send sync actions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace GarreLix.RDB.Data.AspNetMember.StandIn
{
    public abstract class EntityService<TEntity, TSet, TPageBlock, TPage, TResult>
        where TEntity : class
        where TSet : new()
        where TPageBlock : new()
        where TResult : IUpdateResult, new()
    {
        protected readonly MemoryStore Store;

        protected EntityService(MemoryStore store)
        {
            Store = store;
        }

        protected SortedDictionary<object, TEntity> Rows
        {
            get { return Store.Table<TEntity>(); }
        }

        protected abstract object KeyOf(TEntity entity);

        /// <summary>
        /// Gives a new key to a row whose numeric key is still 0; string keys are the caller's.
        /// </summary>
        protected virtual void AssignKey(TEntity entity)
        {
        }

        protected long NextId()
        {
            return Store.NextId<TEntity>(Rows.Count == 0 ? 0 : Convert.ToInt64(Rows.Keys.Last()));
        }

        protected TEntity Find(object key)
        {
            TEntity row;
            Rows.TryGetValue(key, out row);
            return row;
        }

        protected List<T> RowsOf<T>(Func<T, bool> match)
        {
            return Store.Table<T>().Values.Where(match).ToList();
        }

        protected static TS SetWith<TS>(long entityCount) where TS : new()
        {
            dynamic set = new TS();
            set.DoesSetExist = true;
            set.EntityCount = entityCount;
            return set;
        }

        public TSet GetSetInfo(CallContext cntx, string filter)
        {
            TSet set = SetWith<TSet>(Rows.Count);
            ((dynamic)set).SetFilter = filter;
            return set;
        }

        public ChangeOpResults<TResult> AddOrUpdateEntities(CallContext cntx, TSet set, TEntity[] entities)
        {
            var results = new List<TResult>();
            foreach (TEntity entity in entities)
            {
                dynamic result = new TResult();
                result.UpdatedItem = Save(entity);
                results.Add((TResult)result);
            }
            return new ChangeOpResults<TResult> { ChangedEntities = results };
        }

        public void EnqueueNewOrUpdateEntities(CallContext cntx, TSet set, TEntity[] entities)
        {
            foreach (TEntity entity in entities)
                Save(entity);
        }

        TEntity Save(TEntity entity)
        {
            AssignKey(entity);
            ((dynamic)entity).IsPersisted = true;
            Rows[KeyOf(entity)] = entity;
            return entity;
        }

        public OperationResults DeleteEntities(CallContext cntx, TSet set, TEntity[] entities)
        {
            return new OperationResults { OpStatuses = entities.Select(e => Rows.Remove(KeyOf(e)) ? 0 : 1).ToList() };
        }

        List<TEntity> After(TEntity prevlast)
        {
            if (prevlast == null)
                return Rows.Values.ToList();
            object last = KeyOf(prevlast);
            return Rows.Where(r => Rows.Comparer.Compare(r.Key, last) > 0).Select(r => r.Value).ToList();
        }

        public TPageBlock NextPageBlock(CallContext cntx, TSet set, QueryExpresion qexpr, TEntity prevlast)
        {
            dynamic s = set;
            int pageSize = s.PageSize_;
            int blockSize = s.PageBlockSize;
            List<TEntity> rest = After(prevlast);
            int firstIndex = (Rows.Count - rest.Count) / pageSize;
            var pages = new List<TPage>();
            for (int i = 0; i < blockSize && i * pageSize < rest.Count; i++)
            {
                List<TEntity> items = rest.Skip(i * pageSize).Take(pageSize).ToList();
                dynamic page = Activator.CreateInstance(typeof(TPage), firstIndex + i);
                page.FirstItem = items.First();
                page.LastItem = items.Last();
                page.IsLastPage = (i + 1) * pageSize >= rest.Count;
                pages.Add((TPage)page);
            }
            dynamic block = new TPageBlock();
            block.TotalEntities = (long)Rows.Count;
            block.TotalPages = (long)((Rows.Count + pageSize - 1) / pageSize);
            block.BlockCount = pages.Count;
            block.IsLastBlock = blockSize * pageSize >= rest.Count;
            block.Pages = pages.ToArray();
            return block;
        }

        public IEnumerable<TEntity> GetPageItems(CallContext cntx, TSet set, QueryExpresion qexpr, TEntity prevlast)
        {
            return After(prevlast).Take((int)((dynamic)set).PageSize_).ToList();
        }

        public long QueryEntityCount(CallContext cntx, TSet set, QueryExpresion qexpr)
        {
            return Rows.Count;
        }

        public IEnumerable<TEntity> QueryDatabase(CallContext cntx, TSet set, QueryExpresion qexpr)
        {
            return Rows.Values.ToList();
        }

        public IEnumerable<TEntity> QueryDatabaseLimited(CallContext cntx, TSet set, QueryExpresion qexpr, int maxRecords)
        {
            return Rows.Values.Take(maxRecords).ToList();
        }

        static IEnumerable<string> FieldNames()
        {
            return typeof(TEntity).GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute), true)).Select(p => p.Name);
        }

        static TokenOptions OptionsOf(IEnumerable<string> names)
        {
            return new TokenOptions { Options = names.Select(n => new QToken { TkName = n }).ToList() };
        }

        public TokenOptions GetNextSorterOps(CallContext cntx, List<QToken> sorters)
        {
            return OptionsOf(FieldNames().Except((sorters ?? new List<QToken>()).Select(t => t.TkName)));
        }

        public TokenOptions GetNextFilterOps(CallContext cntx, QueryExpresion qexpr, string tkstr)
        {
            return OptionsOf(FieldNames().Where(n => n.StartsWith(tkstr ?? "")));
        }

        public Task<TSet> GetSetInfoAsync(CallContext cntx, string filter) { return Task.FromResult(GetSetInfo(cntx, filter)); }
        public Task<ChangeOpResults<TResult>> AddOrUpdateEntitiesAsync(CallContext cntx, TSet set, TEntity[] entities) { return Task.FromResult(AddOrUpdateEntities(cntx, set, entities)); }
        public Task EnqueueNewOrUpdateEntitiesAsync(CallContext cntx, TSet set, TEntity[] entities) { EnqueueNewOrUpdateEntities(cntx, set, entities); return Task.FromResult(0); }
        public Task<OperationResults> DeleteEntitiesAsync(CallContext cntx, TSet set, TEntity[] entities) { return Task.FromResult(DeleteEntities(cntx, set, entities)); }
        public Task<TPageBlock> NextPageBlockAsync(CallContext cntx, TSet set, QueryExpresion qexpr, TEntity prevlast) { return Task.FromResult(NextPageBlock(cntx, set, qexpr, prevlast)); }
        public Task<IEnumerable<TEntity>> GetPageItemsAsync(CallContext cntx, TSet set, QueryExpresion qexpr, TEntity prevlast) { return Task.FromResult(GetPageItems(cntx, set, qexpr, prevlast)); }
        public Task<long> QueryEntityCountAsync(CallContext cntx, TSet set, QueryExpresion qexpr) { return Task.FromResult(QueryEntityCount(cntx, set, qexpr)); }
        public Task<IEnumerable<TEntity>> QueryDatabaseAsync(CallContext cntx, TSet set, QueryExpresion qexpr) { return Task.FromResult(QueryDatabase(cntx, set, qexpr)); }
        public Task<IEnumerable<TEntity>> QueryDatabaseLimitedAsync(CallContext cntx, TSet set, QueryExpresion qexpr, int maxRecords) { return Task.FromResult(QueryDatabaseLimited(cntx, set, qexpr, maxRecords)); }
        public Task<TokenOptions> GetNextSorterOpsAsync(CallContext cntx, List<QToken> sorters) { return Task.FromResult(GetNextSorterOps(cntx, sorters)); }
        public Task<TokenOptions> GetNextFilterOpsAsync(CallContext cntx, QueryExpresion qexpr, string tkstr) { return Task.FromResult(GetNextFilterOps(cntx, qexpr, tkstr)); }
    }

    /// <summary>
    /// Adds the constraint operations: a row matches a constraint set when the constraint set
    /// built from its foreign keys IsTheSameAs it.
    /// </summary>
    public abstract class ConstrainedEntityService<TEntity, TSet, TPageBlock, TPage, TResult, TConstraints, TColl>
        : EntityService<TEntity, TSet, TPageBlock, TPage, TResult>
        where TEntity : class
        where TSet : new()
        where TPageBlock : new()
        where TResult : IUpdateResult, new()
        where TColl : new()
    {
        protected ConstrainedEntityService(MemoryStore store) : base(store)
        {
        }

        protected abstract TConstraints ConstraintsOf(TEntity entity);

        List<TEntity> Matching(TConstraints constraints)
        {
            return Rows.Values.Where(r => (bool)((dynamic)ConstraintsOf(r)).IsTheSameAs((dynamic)constraints)).ToList();
        }

        static string CacheKeyOf(TConstraints constraints)
        {
            return ((dynamic)constraints).CacheKey;
        }

        /// <summary>
        /// The distinct foreign-key combinations in CacheKey order, from nextId on; NextPageId is
        /// the key of the first one left out by max.
        /// </summary>
        public TColl QuerySetConstraints(CallContext cntx, TSet set, QueryExpresion qexpr, int max, string nextId)
        {
            var groups = Rows.Values.Select(ConstraintsOf).GroupBy(CacheKeyOf).OrderBy(g => g.Key, StringComparer.Ordinal).ToList();
            var rest = groups.Where(g => nextId == null || string.CompareOrdinal(g.Key, nextId) >= 0).ToList();
            dynamic coll = new TColl();
            coll.AllCounts = (long)groups.Count;
            coll.NextPageId = rest.Count > max ? rest[max].Key : null;
            coll.AvailableOnes = rest.Take(max).Select(g => { dynamic c = g.First(); c.ItemCount = g.Count(); return (TConstraints)c; }).ToArray();
            return coll;
        }

        public long ConstraintQueryEntityCount(CallContext cntx, TSet set, TConstraints constraints, QueryExpresion qexpr)
        {
            return Matching(constraints).Count;
        }

        public IEnumerable<TEntity> ConstraintQuery(CallContext cntx, TSet set, TConstraints constraints, QueryExpresion qexpr)
        {
            return Matching(constraints);
        }

        public IEnumerable<TEntity> ConstraintQueryLimited(CallContext cntx, TSet set, TConstraints constraints, QueryExpresion qexpr, int maxRecords)
        {
            return Matching(constraints).Take(maxRecords).ToList();
        }

        public ConstraintsPtr[] ConstraintsFindMatches(CallContext cntx, TSet set, TConstraints[] cnstSets, QueryExpresion qexpr)
        {
            return cnstSets.Where(c => Matching(c).Count > 0).Select(c => new ConstraintsPtr { CacheKey = CacheKeyOf(c) }).ToArray();
        }

        public Task<TColl> QuerySetConstraintsAsync(CallContext cntx, TSet set, QueryExpresion qexpr, int max, string nextId) { return Task.FromResult(QuerySetConstraints(cntx, set, qexpr, max, nextId)); }
        public Task<long> ConstraintQueryEntityCountAsync(CallContext cntx, TSet set, TConstraints constraints, QueryExpresion qexpr) { return Task.FromResult(ConstraintQueryEntityCount(cntx, set, constraints, qexpr)); }
        public Task<IEnumerable<TEntity>> ConstraintQueryAsync(CallContext cntx, TSet set, TConstraints constraints, QueryExpresion qexpr) { return Task.FromResult(ConstraintQuery(cntx, set, constraints, qexpr)); }
        public Task<IEnumerable<TEntity>> ConstraintQueryLimitedAsync(CallContext cntx, TSet set, TConstraints constraints, QueryExpresion qexpr, int maxRecords) { return Task.FromResult(ConstraintQueryLimited(cntx, set, constraints, qexpr, maxRecords)); }
        public Task<ConstraintsPtr[]> ConstraintsFindMatchesAsync(CallContext cntx, TSet set, TConstraints[] cnstSets, QueryExpresion qexpr) { return Task.FromResult(ConstraintsFindMatches(cntx, set, cnstSets, qexpr)); }
    }
}
