/*
 * Base class for the proxy tests. xUnit builds a new instance for each test, so each test gets its
 * own free loopback port, its own StandInHost started in the constructor, and its own store, and
 * Dispose closes the host afterwards. Local redirects App.config proxies to that port, and Call
 * and CallList invoke an operation by name in its sync or Task form. CommonJobs and ConstraintJobs
 * run operation sequences shared by several proxy classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using GarreLix.RDB.Data.AspNetMember.StandIn;
using Xunit;

/// <summary>
/// Each test gets its own stand-in data service on a free port of this machine, and the proxies
/// it builds from the "HTTP" client endpoints of App.config are pointed at it.
/// </summary>
public abstract class StandInTest : IDisposable
{
    protected readonly CallContext Cntx = new CallContext();
    protected readonly QueryExpresion Query = new QueryExpresion();
    /// <summary>
    /// Field initializers run before the constructor body, so Port is already set when the host
    /// address is built from it.
    /// </summary>
    protected readonly int Port = FreePort();
    readonly StandInHost _host;

    protected StandInTest()
    {
        _host = new StandInHost("http://127.0.0.1:" + Port + "/");
        _host.Open();
    }

    public void Dispose()
    {
        _host.Dispose();
    }

    /// <summary>
    /// Binding to port 0 lets the system pick an unused port. The listener is stopped to release
    /// that port for the host.
    /// </summary>
    protected static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    protected T Local<T>(T proxy)
    {
        ServiceEndpoint endpoint = ((dynamic)proxy).Endpoint;
        // Only the port is replaced; scheme, host and path stay as configured. The configured path
        // therefore must already end in the contract name that StandInHost serves.
        endpoint.Address = new EndpointAddress(new UriBuilder(endpoint.Address.Uri) { Port = Port }.Uri);
        return proxy;
    }

    protected static User NewUser(string id, string name)
    {
        return new User { ID = id, Username = name, Password = "pw", PasswordFormat = "Clear", PasswordSalt = "", Status = "OK", CreateOn = new DateTime(2020, 1, 2) };
    }

    /// <summary>
    /// Calls operation op of the proxy in its sync form, or in its Task form awaited.
    /// </summary>
    protected static async Task<T> Call<T>(object proxy, bool viaTask, string op, params object[] args)
    {
        // The Task form is found by appending "Async". GetMethod by name alone throws
        // AmbiguousMatchException if the proxy overloads that name.
        MethodInfo method = proxy.GetType().GetMethod(viaTask ? op + "Async" : op);
        object result = method.Invoke(proxy, args);
        if (viaTask)
        {
            await (Task)result;
            // A plain Task has no Result, so the value is null. For Task<T>, Result is read by
            // reflection because T is only known at run time.
            result = method.ReturnType.IsGenericType ? method.ReturnType.GetProperty("Result").GetValue(result) : null;
        }
        // Unboxing a null result to a value type such as long throws, so T must match what the
        // operation returns.
        return (T)result;
    }

    protected static async Task<List<T>> CallList<T>(object proxy, bool viaTask, string op, params object[] args)
    {
        return (await Call<IEnumerable<T>>(proxy, viaTask, op, args)).ToList();
    }

    protected static void AssertTracked(IEnumerable entities)
    {
        // StartAutoUpdating is read through dynamic, so any entity type with that property can be
        // checked. An empty sequence passes.
        Assert.All(entities.Cast<dynamic>(), e => Assert.True(e.StartAutoUpdating));
    }

    /// <summary>
    /// The operations that all proxies share, on three rows that are not stored yet: add,
    /// enqueue, set info, paging, queries, sorter and filter options, delete.
    /// </summary>
    protected async Task CommonJobs<TEntity>(object proxy, bool viaTask, object set, Func<TEntity, object> key, params TEntity[] rows)
    {
        // Only two rows are added here; the third row goes through the enqueue operation. The
        // count of 3 after that shows the enqueued row is stored by the time GetSetInfo runs.
        dynamic added = await Call<object>(proxy, viaTask, "AddOrUpdateEntities", Cntx, set, new[] { rows[0], rows[1] });
        Assert.Equal(2, added.ChangedEntities.Count);
        Assert.Equal(0, added.ChangedEntities[1].OpStatus);
        Assert.True(added.ChangedEntities[1].UpdatedItem.IsPersisted);
        await Call<object>(proxy, viaTask, "EnqueueNewOrUpdateEntities", Cntx, set, new[] { rows[2] });

        // The second argument comes back as the set's SetFilter.
        dynamic info = await Call<object>(proxy, viaTask, "GetSetInfo", Cntx, "f");
        Assert.Equal(3L, info.EntityCount);
        Assert.Equal("f", info.SetFilter);

        List<TEntity> all = await CallList<TEntity>(proxy, viaTask, "QueryDatabase", Cntx, set, Query);
        AssertTracked(all);
        Assert.Equal(3L, await Call<long>(proxy, viaTask, "QueryEntityCount", Cntx, set, Query));
        Assert.Equal(2, (await CallList<TEntity>(proxy, viaTask, "QueryDatabaseLimited", Cntx, set, Query, 2)).Count);

        ((dynamic)set).PageSize_ = 2;
        dynamic block = await Call<object>(proxy, viaTask, "NextPageBlock", Cntx, set, Query, null);
        Assert.Equal(3L, block.TotalEntities);
        Assert.Equal(2L, block.TotalPages);
        Assert.Equal(2, block.BlockCount);
        Assert.True(block.IsLastBlock);
        // Page one starts with the row the plain query returned first, so paging keeps the same
        // order.
        Assert.Equal(key(all[0]), key((TEntity)block.Pages[0].FirstItem));
        Assert.True(block.Pages[1].IsLastPage);
        TEntity firstPageLast = block.Pages[0].LastItem;
        // Passing the last item of page one asks for the rows after it, which is only the third
        // row, all[2].
        List<TEntity> page = await CallList<TEntity>(proxy, viaTask, "GetPageItems", Cntx, set, Query, firstPageLast);
        Assert.Equal(key(all[2]), key(Assert.Single(page)));
        AssertTracked(page);
        // A block started from that item begins with page Index_ 1, the second page counting from
        // 0.
        dynamic next = await Call<object>(proxy, viaTask, "NextPageBlock", Cntx, set, Query, firstPageLast);
        Assert.Equal(1, next.Pages[0].Index_);

        // With nothing chosen, the options list every sortable field. Once the first field is
        // chosen, the others come back in the same order without it.
        var fields = (await Call<TokenOptions>(proxy, viaTask, "GetNextSorterOps", Cntx, new List<QToken>())).Options.Select(t => t.TkName).ToList();
        var rest = (await Call<TokenOptions>(proxy, viaTask, "GetNextSorterOps", Cntx, new List<QToken> { new QToken { TkName = fields[0] } })).Options.Select(t => t.TkName);
        Assert.Equal(fields.Skip(1), rest);
        // The first two characters of the first field act as a typed prefix. Every filter option
        // must start with that prefix, and the field itself must be among the options.
        string prefix = fields[0].Substring(0, 2);
        var filters = (await Call<TokenOptions>(proxy, viaTask, "GetNextFilterOps", Cntx, Query, prefix)).Options.Select(t => t.TkName).ToList();
        Assert.Contains(fields[0], filters);
        Assert.All(filters, f => Assert.StartsWith(prefix, f));

        // The same row is deleted twice in one call. The status is 0 the first time and 1 the
        // second, leaving 2 rows.
        OperationResults deleted = await Call<OperationResults>(proxy, viaTask, "DeleteEntities", Cntx, set, new[] { all[0], all[0] });
        Assert.Equal(new[] { 0, 1 }, deleted.OpStatuses);
        Assert.Equal(2L, await Call<long>(proxy, viaTask, "QueryEntityCount", Cntx, set, Query));
    }

    /// <summary>
    /// The constraint operations, on rows whose foreign keys form two combinations; unmatched
    /// has foreign keys that no row has.
    /// </summary>
    protected async Task ConstraintJobs<TEntity, TConstraints>(object proxy, bool viaTask, object set, TEntity[] rows, TConstraints unmatched)
    {
        await Call<object>(proxy, viaTask, "AddOrUpdateEntities", Cntx, set, rows);

        // At page size 1, one combination comes back with a NextPageId. Asking for 5 from that id
        // returns the other one and no further id, and AllCounts 2 counts combinations.
        dynamic first = await Call<object>(proxy, viaTask, "QuerySetConstraints", Cntx, set, Query, 1, null);
        Assert.Equal(2L, first.AllCounts);
        dynamic one = Assert.Single((TConstraints[])first.AvailableOnes);
        Assert.NotNull(first.NextPageId);
        dynamic second = await Call<object>(proxy, viaTask, "QuerySetConstraints", Cntx, set, Query, 5, first.NextPageId);
        dynamic other = Assert.Single((TConstraints[])second.AvailableOnes);
        Assert.Null(second.NextPageId);
        Assert.NotEqual(one.CacheKey, other.CacheKey);
        // The two combinations together cover every row exactly once.
        Assert.Equal(rows.Length, one.ItemCount + other.ItemCount);

        // A combination's ItemCount must agree with the count query, the full query, and the query
        // limited to 1.
        Assert.Equal((long)one.ItemCount, await Call<long>(proxy, viaTask, "ConstraintQueryEntityCount", Cntx, set, one, Query));
        List<TEntity> matching = await CallList<TEntity>(proxy, viaTask, "ConstraintQuery", Cntx, set, one, Query);
        Assert.Equal(one.ItemCount, matching.Count);
        AssertTracked(matching);
        Assert.Single(await CallList<TEntity>(proxy, viaTask, "ConstraintQueryLimited", Cntx, set, one, Query, 1));

        // Of the two candidates, only one has rows, so it alone is returned and is matched by
        // CacheKey.
        var found = await Call<ConstraintsPtr[]>(proxy, viaTask, "ConstraintsFindMatches", Cntx, set, new TConstraints[] { unmatched, one }, Query);
        Assert.Equal(one.CacheKey, Assert.Single(found).CacheKey);
    }

    /// <summary>
    /// Application a1 "Shop" with users u1 alice and u2 bob as members; role 1 Admin with
    /// role 2 Editor below it, alice in Editor; profile type 1 and alice's profile 1 "Theme".
    /// </summary>
    protected void Seed()
    {
        // Roles and the profile type are numbered in the order they are added, which is why Editor
        // can name ParentID 1, why UsersInRole can name RoleID 2, and why the profile can name
        // TypeID 1.
        Local(new Application_ServiceProxy()).AddOrUpdateEntities(Cntx, new Application_Set(), new[] { new Application_ { ID = "a1", Name = "Shop" } });
        Local(new UserServiceProxy()).AddOrUpdateEntities(Cntx, new UserSet(), new[] { NewUser("u1", "alice"), NewUser("u2", "bob") });
        Local(new UserAppMemberServiceProxy()).AddOrUpdateEntities(Cntx, new UserAppMemberSet(), new[] {
            new UserAppMember { ApplicationID = "a1", UserID = "u1", Comment = "first" },
            new UserAppMember { ApplicationID = "a1", UserID = "u2" } });
        Local(new RoleServiceProxy()).AddOrUpdateEntities(Cntx, new RoleSet(), new[] {
            new Role { RoleName = "Admin", ApplicationID = "a1", Description = "all rights" },
            new Role { RoleName = "Editor", ApplicationID = "a1", ParentID = 1 } });
        Local(new UsersInRoleServiceProxy()).AddOrUpdateEntities(Cntx, new UsersInRoleSet(), new[] { new UsersInRole { RoleID = 2, UserID = "u1" } });
        Local(new UserProfileTypeServiceProxy()).AddOrUpdateEntities(Cntx, new UserProfileTypeSet(), new[] { new UserProfileType { ClrType = "System.String", SerializeType = "String" } });
        Local(new UserProfileServiceProxy()).AddOrUpdateEntities(Cntx, new UserProfileSet(), new[] {
            new UserProfile { PropName = "Theme", UserID = "u1", ApplicationID = "a1", TypeID = 1, StringValue = "dark" } });
    }
}
