/*
 * Tests UsersInRoleServiceProxy through the StandInTest helpers under both viaTask values. Its
 * rows link a role to a user under a two-part key of RoleID and UserID. The seeded link is role 2
 * with user u1. It is used to materialize its role and user and for loads by key, by nature and as
 * a graph.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class UsersInRoleServiceProxyTests : StandInTest
{
    static UsersInRole Link(int roleId, string userId)
    {
        return new UsersInRole { RoleID = roleId, UserID = userId };
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_shared_jobs(bool viaTask)
    {
        // A tuple of both key parts tells links apart, and the three links differ in at least one
        // part.
        return CommonJobs(Local(new UsersInRoleServiceProxy()), viaTask, new UsersInRoleSet(), (UsersInRole l) => Tuple.Create(l.RoleID, l.UserID),
            Link(1, "u1"), Link(1, "u2"), Link(2, "u1"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Materializes_its_role_and_user(bool viaTask)
    {
        Seed();
        var links = Local(new UsersInRoleServiceProxy());
        // Key order is role first, then user.
        UsersInRole link = links.LoadEntityByKey(Cntx, 2, "u1");

        Role role = await Call<Role>(links, viaTask, "MaterializeRoleRef", Cntx, link);
        Assert.Equal("Editor", role.RoleName);
        Assert.True(role.StartAutoUpdating);
        User user = await Call<User>(links, viaTask, "MaterializeUserRef", Cntx, link);
        Assert.Equal("alice", user.Username);
        Assert.True(user.StartAutoUpdating);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_by_key_by_nature_and_as_a_graph(bool viaTask)
    {
        Seed();
        var links = Local(new UsersInRoleServiceProxy());

        UsersInRole link = await Call<UsersInRole>(links, viaTask, "LoadEntityByKey", Cntx, 2, "u1");
        Assert.Equal("u1", link.UserID);
        Assert.True(link.StartAutoUpdating);
        // Role 1 with u1 is not a seeded link, so the key load yields null.
        Assert.Null(await Call<UsersInRole>(links, viaTask, "LoadEntityByKey", Cntx, 1, "u1"));
        // The nature lookup takes the same two values as the key and finds the one link.
        var same = await Call<List<UsersInRole>>(links, viaTask, "LoadEntityByNature", Cntx, 2, "u1");
        Assert.Equal(2, Assert.Single(same).RoleID);
        AssertTracked(same);
        Assert.Equal("u1", (await Call<UsersInRole>(links, viaTask, "LoadEntityGraphRecurs", Cntx, 2, "u1", new EntitySetType[0], new EntitySetRelation[0])).UserID);
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_constraint_queries(bool viaTask)
    {
        // The constraint keys 9 and u9 match neither link given.
        return ConstraintJobs(Local(new UsersInRoleServiceProxy()), viaTask, new UsersInRoleSet(), new[] { Link(1, "u1"), Link(2, "u2") },
            new UsersInRoleSetConstraints { RoleIDWrap = new ForeignKeyData<int> { KeyValue = 9 }, UserIDWrap = new ForeignKeyData<string> { KeyValue = "u9" } });
    }
}
