/*
 * Runs UserProfileServiceProxy through the StandInTest helpers, each theory once with viaTask
 * false and once with true. Profiles use a numeric ID key, so the seeded Theme profile is fetched
 * with 1L, while LoadEntityByNature takes a property name and a user ID. Besides the shared and
 * constraint jobs, the tests check the three references a profile resolves. They also check the
 * separate load and update calls for its string and binary values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class UserProfileServiceProxyTests : StandInTest
{
    /// <summary>
    /// Application and type default to a1 and 1, so callers vary only the name and the user.
    /// </summary>
    static UserProfile NewProfile(string name, string userId, string applicationId = "a1", int typeId = 1)
    {
        return new UserProfile { PropName = name, UserID = userId, ApplicationID = applicationId, TypeID = typeId };
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_shared_jobs(bool viaTask)
    {
        // Profiles are told apart by ID. The three share user u1 and differ only in name.
        return CommonJobs(Local(new UserProfileServiceProxy()), viaTask, new UserProfileSet(), (UserProfile p) => p.ID,
            NewProfile("A", "u1"), NewProfile("B", "u1"), NewProfile("C", "u1"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Materializes_its_application_user_and_type(bool viaTask)
    {
        Seed();
        var profiles = Local(new UserProfileServiceProxy());
        // Loaded synchronously, since it is only the input for the three materialize calls.
        UserProfile theme = profiles.LoadEntityByKey(Cntx, 1L);

        Application_ app = await Call<Application_>(profiles, viaTask, "MaterializeApplication_Ref", Cntx, theme);
        Assert.Equal("Shop", app.Name);
        Assert.True(app.StartAutoUpdating);
        User user = await Call<User>(profiles, viaTask, "MaterializeUserRef", Cntx, theme);
        Assert.Equal("alice", user.Username);
        Assert.True(user.StartAutoUpdating);
        // The type reference resolves to the seeded type whose ClrType is System.String.
        UserProfileType type = await Call<UserProfileType>(profiles, viaTask, "MaterializeUserProfileTypeRef", Cntx, theme);
        Assert.Equal("System.String", type.ClrType);
        Assert.True(type.StartAutoUpdating);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_by_key_by_nature_and_as_a_graph(bool viaTask)
    {
        Seed();
        var profiles = Local(new UserProfileServiceProxy());

        UserProfile theme = await Call<UserProfile>(profiles, viaTask, "LoadEntityByKey", Cntx, 1L);
        Assert.Equal("Theme", theme.PropName);
        Assert.True(theme.StartAutoUpdating);
        // Name Theme with user u1 finds exactly the seeded profile 1.
        var named = await Call<List<UserProfile>>(profiles, viaTask, "LoadEntityByNature", Cntx, "Theme", "u1");
        Assert.Equal(1L, Assert.Single(named).ID);
        AssertTracked(named);
        // The same name for user u2 gives an empty list rather than null.
        Assert.Empty(await Call<List<UserProfile>>(profiles, viaTask, "LoadEntityByNature", Cntx, "Theme", "u2"));
        Assert.Equal("Theme", (await Call<UserProfile>(profiles, viaTask, "LoadEntityGraphRecurs", Cntx, 1L, new EntitySetType[0], new EntitySetRelation[0])).PropName);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_and_updates_the_string_and_binary_values(bool viaTask)
    {
        Seed();
        var profiles = Local(new UserProfileServiceProxy());

        // String and binary values have their own load and update calls. After
        // UpdateEntityStringValue, a fresh load returns the new text.
        Assert.Equal("dark", await Call<string>(profiles, viaTask, "LoadEntityStringValue", Cntx, 1L));
        await Call<object>(profiles, viaTask, "UpdateEntityStringValue", Cntx, 1L, "light");
        Assert.Equal("light", await Call<string>(profiles, viaTask, "LoadEntityStringValue", Cntx, 1L));
        // The seeded profile has no binary value, so the first load returns null. After the
        // update, the same three bytes come back.
        Assert.Null(await Call<byte[]>(profiles, viaTask, "LoadEntityBinaryValue", Cntx, 1L));
        await Call<object>(profiles, viaTask, "UpdateEntityBinaryValue", Cntx, 1L, new byte[] { 1, 2, 3 });
        Assert.Equal(new byte[] { 1, 2, 3 }, await Call<byte[]>(profiles, viaTask, "LoadEntityBinaryValue", Cntx, 1L));
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_constraint_queries(bool viaTask)
    {
        // Two profiles share name A under different users, and two share user u1. Constraint keys
        // a9, 9 and u9 are given for all three foreign keys.
        return ConstraintJobs(Local(new UserProfileServiceProxy()), viaTask, new UserProfileSet(), new[] { NewProfile("A", "u1"), NewProfile("B", "u1"), NewProfile("A", "u2") },
            new UserProfileSetConstraints
            {
                ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = "a9" },
                TypeIDWrap = new ForeignKeyData<int> { KeyValue = 9 },
                UserIDWrap = new ForeignKeyData<string> { KeyValue = "u9" }
            });
    }
}
