/*
 * Checks the plain data classes directly, with no service involved: set defaults and cache keys,
 * fixed value lists, page numbering, constraint keys and equality, update result text, and the
 * authentication failure argument.
 */
using System;
using Galrilix.Web.Security;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class DescriptorTests
{
    /// <summary>
    /// The set is typed dynamic so one helper can check three unrelated set types by property name.
    /// The helper leaves each set with page size 5 and a filter.
    /// </summary>
    static void AssertSetDefaults(dynamic set, string name, string entityName)
    {
        Assert.Equal(15, set.PageSize_);
        Assert.Equal(10, set.PageBlockSize);
        Assert.Equal("dbo", set.NameSpace);
        Assert.Equal(name, set.Name);
        Assert.Equal(entityName, set.EntityName);
        Assert.Empty(set.Pages);
        Assert.Null(set.PagesWindow);
        // The key is built as page size, dot, block size, dot, filter. Defaults 15 and 10 with no
        // filter give "15.10.", and 5 with "Status=OK" gives "5.10.Status=OK".
        Assert.Equal("15.10.", set.CacheKey);
        set.PageSize_ = 5;
        set.SetFilter = "Status=OK";
        Assert.Equal("5.10.Status=OK", set.CacheKey);
    }

    [Fact]
    public void Sets_start_with_their_defaults_and_key_on_page_size_block_size_and_filter()
    {
        AssertSetDefaults(new UserSet(), "Users Table", "User");
        AssertSetDefaults(new UserProfileSet(), "UserProfiles Table", "UserProfile");
        AssertSetDefaults(new UserProfileTypeSet(), "UserProfileTypes Table", "UserProfileType");
    }

    [Fact]
    public void Fixed_value_lists_ignore_what_is_assigned()
    {
        var users = new UserSet { PasswordFormatValues = new[] { "x" }, StatusValues = new[] { "y" } };
        Assert.Equal(new[] { "Clear", "Encrypted", "Hashed" }, users.PasswordFormatValues);
        Assert.Equal(new[] { "OK", "LockedOut", "Expired" }, users.StatusValues);
        var types = new UserProfileTypeSet { SerializeTypeValues = new[] { "x" } };
        Assert.Equal(new[] { "String", "Xml", "Binary", "ProviderSpecific" }, types.SerializeTypeValues);
    }

    [Fact]
    public void PageNumber_is_the_one_based_index_and_ignores_what_is_assigned()
    {
        // Each page number is its index plus one, so indexes 4, 0 and 2 read "5", "1" and "3". The
        // assigned "x" is dropped each time.
        Assert.Equal("5", new UserPage(4) { PageNumber = "x" }.PageNumber);
        Assert.Equal("1", new UserProfilePage(0) { PageNumber = "x" }.PageNumber);
        Assert.Equal("3", new UserProfileTypePage(2) { PageNumber = "x" }.PageNumber);
    }

    [Fact]
    public void Constraints_key_is_built_once_and_IsTheSameAs_compares_the_key_values()
    {
        var constraints = new UserProfileSetConstraints
        {
            ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = "A" },
            TypeIDWrap = new ForeignKeyData<int> { KeyValue = 3 },
            UserIDWrap = new ForeignKeyData<string> { KeyValue = "U" }
        };
        // Each key value is followed by an underscore, in the order ApplicationID, TypeID, UserID.
        // So "A", 3 and "U" give "A_3_U_".
        Assert.Equal("A_3_U_", constraints.CacheKey);
        constraints.UserIDWrap = new ForeignKeyData<string>();
        // After the first read the key stays the same, even once UserIDWrap is emptied. A set with
        // only ApplicationID gives "A___".
        Assert.Equal("A_3_U_", constraints.CacheKey);
        Assert.Equal("A___", new UserProfileSetConstraints { ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = "A" } }.CacheKey);

        var same = new UserProfileSetConstraints
        {
            ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = "A" },
            TypeIDWrap = new ForeignKeyData<int> { KeyValue = 3 },
            UserIDWrap = new ForeignKeyData<string>()
        };
        // Both objects now hold an empty UserIDWrap, yet the cached key of constraints still reads
        // "A_3_U_". They still match, so IsTheSameAs compares the key values rather than the cache
        // keys.
        Assert.True(constraints.IsTheSameAs(same));
        same.TypeIDWrap.KeyValue = 4;
        Assert.False(constraints.IsTheSameAs(same));
        same.TypeIDWrap = null;
        // Once a wrap is null, the comparison throws instead of returning false.
        Assert.Throws<NullReferenceException>(() => constraints.IsTheSameAs(same));
    }

    [Fact]
    public void Update_results_describe_their_updated_item_or_say_NULL()
    {
        Assert.Equal("NULL", new UserProfileUpdateResult().EntityInfo);
        Assert.Equal("NULL", new UserProfileTypeUpdateResult().EntityInfo);
        var member = new UserAppMember { ApplicationID = "a1", UserID = "u1" };
        // With an item, EntityInfo is the item's ToString. Without one, it reads "NULL".
        Assert.Equal(member.ToString(), new UserAppMemberUpdateResult { UpdatedItem = member }.EntityInfo);
    }

    [Fact]
    public void AuthFailedEventArg_holds_a_failure_type_and_message()
    {
        var failure = new AuthFailedEventArg();
        Assert.Equal(AuthFailedTypes.Unknown, failure.FailType);
        Assert.Null(failure.FailMessage);
        failure.FailType = AuthFailedTypes.LockedOut;
        failure.FailMessage = "locked";
        Assert.Equal(AuthFailedTypes.LockedOut, failure.FailType);
        Assert.Equal("locked", failure.FailMessage);
    }
}
