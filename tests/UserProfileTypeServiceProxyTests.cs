/*
 * Tests UserProfileTypeServiceProxy through the StandInTest helpers under both viaTask settings.
 * It covers the shared jobs, the profiles of a type, and loads by key, by nature and as a graph.
 * Types have an int key, so the seeded type is 1 rather than 1L.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class UserProfileTypeServiceProxyTests : StandInTest
{
    static UserProfileType NewType(string clrType)
    {
        return new UserProfileType { ClrType = clrType, SerializeType = "String" };
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_shared_jobs(bool viaTask)
    {
        // Types are told apart by ID, and the three differ only in ClrType.
        return CommonJobs(Local(new UserProfileTypeServiceProxy()), viaTask, new UserProfileTypeSet(), (UserProfileType t) => t.ID,
            NewType("System.String"), NewType("System.Int32"), NewType("System.DateTime"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Materializes_its_profiles(bool viaTask)
    {
        Seed();
        var types = Local(new UserProfileTypeServiceProxy());
        UserProfileType type = types.LoadEntityByKey(Cntx, 1);

        // MaterializeUserProfiles returns a set whose EntityCount is checked.
        // MaterializeAllUserProfiles, read through CallList, gives the profiles themselves.
        Assert.Equal(1L, (await Call<UserProfileSet>(types, viaTask, "MaterializeUserProfiles", Cntx, type)).EntityCount);
        var profiles = await CallList<UserProfile>(types, viaTask, "MaterializeAllUserProfiles", Cntx, type);
        Assert.Equal("Theme", Assert.Single(profiles).PropName);
        AssertTracked(profiles);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_by_key_by_nature_and_as_a_graph(bool viaTask)
    {
        Seed();
        var types = Local(new UserProfileTypeServiceProxy());

        UserProfileType type = await Call<UserProfileType>(types, viaTask, "LoadEntityByKey", Cntx, 1);
        Assert.Equal("System.String", type.ClrType);
        Assert.True(type.StartAutoUpdating);
        // The nature lookup takes ClrType, a null middle argument and SerializeType. With String
        // it finds type 1.
        var same = await Call<List<UserProfileType>>(types, viaTask, "LoadEntityByNature", Cntx, "System.String", null, "String");
        Assert.Equal(1, Assert.Single(same).ID);
        AssertTracked(same);
        // Changing only SerializeType to Xml finds nothing.
        Assert.Empty(await Call<List<UserProfileType>>(types, viaTask, "LoadEntityByNature", Cntx, "System.String", null, "Xml"));
        Assert.Equal("System.String", (await Call<UserProfileType>(types, viaTask, "LoadEntityGraphRecurs", Cntx, 1, new EntitySetType[0], new EntitySetRelation[0])).ClrType);
    }
}
