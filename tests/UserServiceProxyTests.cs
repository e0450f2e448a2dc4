/*
 * Tests UserServiceProxy with the StandInTest helpers, each theory under both viaTask values.
 * After seeding, user u1 (alice) links to one member row, one profile, one role link and one role.
 * The tests materialize each of these both as a set and as a list. They also check loads by key,
 * by user name and as a graph.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class UserServiceProxyTests : StandInTest
{
    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_shared_jobs(bool viaTask)
    {
        // Users are told apart by their string ID.
        return CommonJobs(Local(new UserServiceProxy()), viaTask, new UserSet(), (User u) => u.ID, NewUser("u1", "a"), NewUser("u2", "b"), NewUser("u3", "c"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Materializes_members_profiles_role_links_and_roles(bool viaTask)
    {
        Seed();
        var users = Local(new UserServiceProxy());
        User alice = users.LoadEntityByKey(Cntx, "u1");

        Assert.Equal(1L, (await Call<UserAppMemberSet>(users, viaTask, "MaterializeUserAppMembers", Cntx, alice)).EntityCount);
        var members = await CallList<UserAppMember>(users, viaTask, "MaterializeAllUserAppMembers", Cntx, alice);
        Assert.Equal("a1", Assert.Single(members).ApplicationID);
        AssertTracked(members);
        Assert.Equal(1L, (await Call<UserProfileSet>(users, viaTask, "MaterializeUserProfiles", Cntx, alice)).EntityCount);
        Assert.Equal("Theme", Assert.Single(await CallList<UserProfile>(users, viaTask, "MaterializeAllUserProfiles", Cntx, alice)).PropName);
        Assert.Equal(1L, (await Call<UsersInRoleSet>(users, viaTask, "MaterializeUsersInRoles", Cntx, alice)).EntityCount);
        // alice's one role link points at role 2, the Editor role checked next.
        Assert.Equal(2, Assert.Single(await CallList<UsersInRole>(users, viaTask, "MaterializeAllUsersInRoles", Cntx, alice)).RoleID);
        Assert.Equal(1L, (await Call<RoleSet>(users, viaTask, "MaterializeRoles", Cntx, alice)).EntityCount);
        Assert.Equal("Editor", Assert.Single(await CallList<Role>(users, viaTask, "MaterializeAllRoles", Cntx, alice)).RoleName);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_by_key_by_user_name_and_as_a_graph(bool viaTask)
    {
        Seed();
        var users = Local(new UserServiceProxy());

        User alice = await Call<User>(users, viaTask, "LoadEntityByKey", Cntx, "u1");
        Assert.Equal("alice", alice.Username);
        Assert.True(alice.StartAutoUpdating);
        // An unknown key gives null.
        Assert.Null(await Call<User>(users, viaTask, "LoadEntityByKey", Cntx, "none"));
        // LoadEntityByNature looks users up by user name, and bob is u2.
        var bobs = await Call<List<User>>(users, viaTask, "LoadEntityByNature", Cntx, "bob");
        Assert.Equal("u2", Assert.Single(bobs).ID);
        AssertTracked(bobs);
        // With EntitySetType.UserProfile in the type array, UserProfiles stays empty while members
        // and role links load, as the counts below show.
        User graph = await Call<User>(users, viaTask, "LoadEntityGraphRecurs", Cntx, "u1", new[] { EntitySetType.UserProfile }, new EntitySetRelation[0]);
        Assert.Equal("alice", graph.Username);
        Assert.Equal(1L, graph.UserAppMembers.EntityCount);
        Assert.Equal(1L, graph.UsersInRoles.EntityCount);
        Assert.Equal(0L, graph.UserProfiles.EntityCount);
    }
}
