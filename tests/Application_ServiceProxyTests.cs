using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class Application_ServiceProxyTests : StandInTest
{
    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_shared_jobs(bool viaTask)
    {
        // The key selector lets CommonJobs match rows by ID across query and paging results. The
        // rows must be new, because CommonJobs expects exactly three rows after adding them.
        return CommonJobs(Local(new Application_ServiceProxy()), viaTask, new Application_Set(), (Application_ a) => a.ID,
            new Application_ { ID = "a1", Name = "A" }, new Application_ { ID = "a2", Name = "B" }, new Application_ { ID = "a3", Name = "C" });
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Materializes_roles_members_users_and_profiles(bool viaTask)
    {
        Seed();
        var apps = Local(new Application_ServiceProxy());
        // This load uses the sync method even when viaTask is true, so only the materialize calls
        // below differ between the two runs.
        Application_ shop = apps.LoadEntityByKey(Cntx, "a1");

        // Seed links a1 to roles Admin and Editor, members alice and bob, and one profile. Those
        // links give the counts 2, 2, 2 and 1 checked here.
        Assert.Equal(2L, (await Call<RoleSet>(apps, viaTask, "MaterializeRoles", Cntx, shop)).EntityCount);
        Assert.Equal(new[] { "Admin", "Editor" }, (await CallList<Role>(apps, viaTask, "MaterializeAllRoles", Cntx, shop)).Select(r => r.RoleName));
        Assert.Equal(2L, (await Call<UserAppMemberSet>(apps, viaTask, "MaterializeUserAppMembers", Cntx, shop)).EntityCount);
        Assert.Equal(2, (await CallList<UserAppMember>(apps, viaTask, "MaterializeAllUserAppMembers", Cntx, shop)).Count);
        Assert.Equal(2L, (await Call<UserSet>(apps, viaTask, "MaterializeAppUsers", Cntx, shop)).EntityCount);
        var users = await CallList<User>(apps, viaTask, "MaterializeAllAppUsers", Cntx, shop);
        Assert.Equal(new[] { "alice", "bob" }, users.Select(u => u.Username));
        AssertTracked(users);
        Assert.Equal(1L, (await Call<UserProfileSet>(apps, viaTask, "MaterializeUserProfiles", Cntx, shop)).EntityCount);
        Assert.Equal("Theme", Assert.Single(await CallList<UserProfile>(apps, viaTask, "MaterializeAllUserProfiles", Cntx, shop)).PropName);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_by_key_by_name_and_as_a_graph(bool viaTask)
    {
        Seed();
        var apps = Local(new Application_ServiceProxy());

        // DistinctString reads "Shop", the name Seed gives a1, and LoadEntityByNature then finds
        // a1 by that same name.
        Application_ shop = await Call<Application_>(apps, viaTask, "LoadEntityByKey", Cntx, "a1");
        Assert.Equal("Shop", shop.DistinctString);
        Assert.True(shop.StartAutoUpdating);
        var named = await Call<List<Application_>>(apps, viaTask, "LoadEntityByNature", Cntx, "Shop");
        Assert.Equal("a1", Assert.Single(named).ID);
        AssertTracked(named);
        Assert.Equal("Shop", (await Call<Application_>(apps, viaTask, "LoadEntityGraphRecurs", Cntx, "a1", new EntitySetType[0], new EntitySetRelation[0])).Name);
    }
}
