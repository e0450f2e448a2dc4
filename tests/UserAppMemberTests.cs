/*
 * Checks UserAppMember's change tracking directly on the entity, with no proxy. Setters set the
 * modified flags only while StartAutoUpdating is on and only when the value differs. MergeChanges,
 * UpdateChanges, NormalizeValues, ShallowCopy, the text properties and the serialization round
 * trip each read or carry those flags. Comment is handled apart from the other fields: it has its
 * own loaded flag, is left out of ToString and of a plain ShallowCopy, and yet survives
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class UserAppMemberTests
{
    static UserAppMember NewMember()
    {
        return new UserAppMember { ApplicationID = "a1", UserID = "u1", Comment = "c", MemberStatus = "OK" };
    }

    [Fact]
    public void Setters_flag_a_real_change_only_while_auto_updating()
    {
        var member = NewMember();
        Assert.False(member.IsCommentModified);
        member.StartAutoUpdating = true;
        // Setting the same value while auto updating leaves the flag clear, so only a differing
        // value counts as a change.
        member.Comment = "c";
        Assert.False(member.IsCommentModified);
        member.Comment = "d";
        // LastActivityDate goes from null to a value here. MemberStatus is untouched and must stay
        // unflagged.
        member.LastActivityDate = DateTime.Today;
        Assert.True(member.IsCommentModified && member.IsLastActivityDateModified);
        Assert.False(member.IsMemberStatusModified);
    }

    [Fact]
    public void MergeChanges_into_a_persisted_target_takes_only_fields_modified_in_the_source_alone()
    {
        var from = NewMember();
        // UserID differs but carries no flag, so a merge into a persisted target must ignore it,
        // as the u1 check below shows.
        from.UserID = "other";
        from.Comment = "from";
        from.IsCommentModified = true;
        from.MemberStatus = "from";
        from.IsMemberStatusModified = true;
        var to = NewMember();
        to.IsPersisted = true;
        to.MemberStatus = "to";
        to.IsMemberStatusModified = true;

        // Comment is flagged only in the source and is taken. MemberStatus is flagged in both, and
        // the target's value wins.
        UserAppMember.MergeChanges(from, to);

        Assert.Equal("from", to.Comment);
        Assert.True(to.IsCommentModified);
        Assert.Equal("to", to.MemberStatus);
        Assert.Equal("u1", to.UserID);
    }

    [Fact]
    public void MergeChanges_into_a_new_target_overwrites_it_with_the_flags()
    {
        var from = NewMember();
        from.IsPersisted = true;
        from.IsCommentModified = true;
        // A target that is not persisted is overwritten whole, including key fields, IsPersisted
        // and the modified flags. So the flags copy as they were: Comment on, MemberStatus off.
        var to = new UserAppMember();

        UserAppMember.MergeChanges(from, to);

        Assert.True(to.IsPersisted);
        Assert.Equal("a1:u1", to.CacheKey);
        Assert.Equal("c", to.Comment);
        Assert.True(to.IsCommentModified);
        Assert.False(to.IsMemberStatusModified);
    }

    [Fact]
    public void UpdateChanges_takes_and_flags_differing_fields_and_clears_IsEntityChanged_when_none_differ()
    {
        var member = NewMember();
        var newdata = NewMember();
        newdata.Comment = "new";

        // Only Comment differs between the two members, so only its flag is set.
        member.UpdateChanges(newdata);
        Assert.Equal("new", member.Comment);
        Assert.True(member.IsCommentModified);
        Assert.False(member.IsMemberStatusModified);
        Assert.True(member.IsEntityChanged);

        // The second call finds nothing different, since member already holds "new", and
        // IsEntityChanged drops back to false.
        member.UpdateChanges(newdata);
        Assert.False(member.IsEntityChanged);
    }

    [Fact]
    public void NormalizeValues_derives_IsEntityChanged_and_marks_a_modified_comment_loaded()
    {
        var member = new UserAppMember { IsEntityChanged = false };
        // With no flags set, NormalizeValues leaves IsEntityChanged false and turns
        // StartAutoUpdating on.
        member.NormalizeValues();
        Assert.False(member.IsEntityChanged);
        Assert.False(member.IsCommentLoaded);
        Assert.True(member.StartAutoUpdating);

        // A set comment flag makes NormalizeValues report a change and also mark the comment as
        // loaded.
        member.IsCommentModified = true;
        member.NormalizeValues();
        Assert.True(member.IsEntityChanged);
        Assert.True(member.IsCommentLoaded);
    }

    [Fact]
    public void ShallowCopy_copies_the_comment_only_with_allData_and_keeps_the_change_state_only_when_asked()
    {
        var member = NewMember();
        member.StartAutoUpdating = true;
        member.MemberStatus = "LockedOut";

        // The default copy drops Comment and all change state but keeps field values and
        // StartAutoUpdating.
        var plain = member.ShallowCopy();
        Assert.Null(plain.Comment);
        Assert.Equal("LockedOut", plain.MemberStatus);
        Assert.False(plain.IsMemberStatusModified);
        Assert.False(plain.IsEntityChanged);
        Assert.True(plain.StartAutoUpdating);

        // allData brings Comment along, and preserveState keeps the MemberStatus flag and
        // IsEntityChanged.
        var full = member.ShallowCopy(allData: true, preserveState: true);
        Assert.Equal("c", full.Comment);
        Assert.True(full.IsMemberStatusModified);
        Assert.True(full.IsEntityChanged);
    }

    [Fact]
    public void Texts_show_the_key_what_is_modified_and_the_loaded_references()
    {
        var member = NewMember();
        member.StartAutoUpdating = true;
        member.MemberStatus = "LockedOut";
        // DistinctString reads the user and the application through these two delegates rather
        // than through a proxy.
        member.DelLoadUserRef = () => new User { Username = "jdoe", Status = "OK" };
        member.DelLoadApplication_Ref = () => new Application_ { ID = "a1", Name = "Shop" };

        // SignatureString lists the key fields, then each modified field, joined by CRLF.
        // DistinctString joins user name, status and application name, as in jdoe (OK) in Shop.
        Assert.Equal("ApplicationID = a1\r\nUserID = u1\r\nModified [MemberStatus] = LockedOut", member.SignatureString);
        Assert.Equal("jdoe (OK) in Shop", member.DistinctString);
        string text = member.ToString();
        Assert.Contains("MemberStatus = 'LockedOut' (modified)", text);
        Assert.Contains("LastActivityDate = null (unchanged)", text);
        // ToString tags each field as modified or unchanged and leaves Comment out altogether.
        Assert.DoesNotContain("Comment", text);
    }

    [Fact]
    public void Serialization_round_trip_carries_the_data_the_comment_and_the_change_state()
    {
        var member = NewMember();
        member.IsPersisted = true;
        member.StartAutoUpdating = true;
        member.MemberStatus = "LockedOut";
        // GetObjectData fills info, and the serialization constructor rebuilds a member from it.
        var info = new SerializationInfo(typeof(UserAppMember), new FormatterConverter());

        member.GetObjectData(info, new StreamingContext());
        var back = new UserAppMember(info, new StreamingContext());

        Assert.Equal("a1:u1", back.CacheKey);
        Assert.Equal("LockedOut", back.MemberStatus);
        Assert.Equal("c", back.Comment);
        Assert.True(back.IsMemberStatusModified);
        // Comment comes back even though only MemberStatus was flagged, and IsPersisted and
        // StartAutoUpdating survive too.
        Assert.False(back.IsCommentModified);
        Assert.True(back.IsPersisted);
        Assert.True(back.StartAutoUpdating);
    }
}
