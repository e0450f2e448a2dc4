/*
 * Exercises UserAppMemberServiceProxy through the StandInTest helpers. Each theory runs twice,
 * with viaTask false and then true, and passes that flag to the helpers that invoke proxy methods
 * by name. Tests that read seeded data call Seed first. They then wrap a new proxy with Local and
 * look members up by the two-part key of application and user.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class UserAppMemberServiceProxyTests : StandInTest
{
    static UserAppMember Member(string applicationId, string userId)
    {
        return new UserAppMember { ApplicationID = applicationId, UserID = userId };
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_shared_jobs(bool viaTask)
    {
        // The CacheKey selector gives the shared jobs a way to tell members apart. The three
        // members differ in at least one key part, so no two share a key.
        return CommonJobs(Local(new UserAppMemberServiceProxy()), viaTask, new UserAppMemberSet(), (UserAppMember m) => m.CacheKey,
            Member("a1", "u1"), Member("a1", "u2"), Member("a2", "u1"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Materializes_its_application_and_user(bool viaTask)
    {
        Seed();
        var members = Local(new UserAppMemberServiceProxy());
        // Loaded directly rather than through Call, since it only supplies the member whose
        // references the two materialize calls below resolve.
        UserAppMember member = members.LoadEntityByKey(Cntx, "a1", "u1");

        // Besides the seeded name, the test expects each materialized reference to come back with
        // StartAutoUpdating on.
        Application_ app = await Call<Application_>(members, viaTask, "MaterializeApplication_Ref", Cntx, member);
        Assert.Equal("Shop", app.Name);
        Assert.True(app.StartAutoUpdating);
        User user = await Call<User>(members, viaTask, "MaterializeUserRef", Cntx, member);
        Assert.Equal("alice", user.Username);
        Assert.True(user.StartAutoUpdating);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_by_key_by_nature_and_as_a_graph(bool viaTask)
    {
        Seed();
        var members = Local(new UserAppMemberServiceProxy());

        UserAppMember member = await Call<UserAppMember>(members, viaTask, "LoadEntityByKey", Cntx, "a1", "u2");
        // CacheKey joins the two key parts with a colon: application a1 and user u2 give a1:u2.
        Assert.Equal("a1:u2", member.CacheKey);
        Assert.True(member.StartAutoUpdating);
        var same = await Call<List<UserAppMember>>(members, viaTask, "LoadEntityByNature", Cntx, "a1", "u2");
        Assert.Equal("a1:u2", Assert.Single(same).CacheKey);
        AssertTracked(same);
        // With empty type and relation arrays, the test checks only that the graph load returns
        // the member for key a1, u1.
        Assert.Equal("a1:u1", (await Call<UserAppMember>(members, viaTask, "LoadEntityGraphRecurs", Cntx, "a1", "u1", new EntitySetType[0], new EntitySetRelation[0])).CacheKey);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_and_updates_the_comment(bool viaTask)
    {
        Seed();
        var members = Local(new UserAppMemberServiceProxy());

        Assert.Equal("first", await Call<string>(members, viaTask, "LoadEntityComment", Cntx, "a1", "u1"));
        await Call<object>(members, viaTask, "UpdateEntityComment", Cntx, "a1", "u1", "changed");
        Assert.Equal("changed", await Call<string>(members, viaTask, "LoadEntityComment", Cntx, "a1", "u1"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_constraint_queries(bool viaTask)
    {
        // The constraint keys a9 and u9 belong to neither of the two members passed in.
        // ConstraintJobs receives both the members and these constraints.
        return ConstraintJobs(Local(new UserAppMemberServiceProxy()), viaTask, new UserAppMemberSet(), new[] { Member("a1", "u1"), Member("a2", "u2") },
            new UserAppMemberSetConstraints { ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = "a9" }, UserIDWrap = new ForeignKeyData<string> { KeyValue = "u9" } });
    }
}
