/*
 * Checks User's change tracking directly on the entity, with no proxy. Setters flag a field only
 * under StartAutoUpdating and only for a real change. MergeChanges has two cases, chosen by the
 * target's IsPersisted. The tests also cover UpdateChanges, NormalizeValues, ShallowCopy, the text
 * properties and the serialization round trip.
 */
using System;
using System.Runtime.Serialization;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class UserTests
{
    static User NewUser()
    {
        // Username has spaces on both sides. SignatureString keeps them and DistinctString drops
        // them, as the text test shows.
        return new User { ID = "u1", Username = " jdoe ", Password = "pw", PasswordFormat = "Clear", PasswordSalt = "salt", Status = "OK", CreateOn = new DateTime(2020, 1, 2) };
    }

    [Fact]
    public void Setters_flag_a_real_change_only_while_auto_updating()
    {
        var user = NewUser();
        Assert.False(user.IsPasswordModified);
        user.StartAutoUpdating = true;
        // Setting the same password while auto updating sets no flag.
        user.Password = "pw";
        Assert.False(user.IsPasswordModified);
        user.Password = "new";
        user.TimeZone = 2;
        user.LastLoginDate = DateTime.Today;
        Assert.True(user.IsPasswordModified && user.IsTimeZoneModified && user.IsLastLoginDateModified);
        Assert.False(user.IsEmailModified);
    }

    [Fact]
    public void MergeChanges_into_a_persisted_target_takes_only_fields_modified_in_the_source_alone()
    {
        var from = NewUser();
        from.Username = "other";
        // Password and Username change in the source without flags, so the persisted target must
        // keep pw and jdoe.
        from.Password = "unflagged";
        from.Email = "from@x";
        from.IsEmailModified = true;
        from.FirstName = "From";
        from.IsFirstNameModified = true;
        var to = NewUser();
        to.IsPersisted = true;
        to.FirstName = "To";
        to.IsFirstNameModified = true;

        // Email is flagged only in from and is taken. FirstName is flagged in both, and to keeps
        // To.
        User.MergeChanges(from, to);

        Assert.Equal("from@x", to.Email);
        Assert.True(to.IsEmailModified);
        Assert.Equal("To", to.FirstName);
        Assert.Equal("pw", to.Password);
        Assert.Equal(" jdoe ", to.Username);
    }

    [Fact]
    public void MergeChanges_into_a_new_target_overwrites_it_with_the_flags()
    {
        var from = NewUser();
        from.IsPersisted = true;
        from.Email = "e";
        from.IsEmailModified = true;
        // A fresh target is not persisted, so it receives every field from from, key, CreateOn and
        // flags included.
        var to = new User();

        User.MergeChanges(from, to);

        Assert.True(to.IsPersisted);
        Assert.Equal("u1", to.ID);
        Assert.Equal(" jdoe ", to.Username);
        Assert.Equal(new DateTime(2020, 1, 2), to.CreateOn);
        Assert.Equal("e", to.Email);
        Assert.True(to.IsEmailModified);
        Assert.False(to.IsPasswordModified);
    }

    [Fact]
    public void UpdateChanges_takes_and_flags_differing_fields_and_clears_IsEntityChanged_when_none_differ()
    {
        var user = NewUser();
        var newdata = NewUser();
        newdata.Email = "new";
        // Two fields differ, so both get flags. Password is equal on both sides and does not.
        newdata.Status = "LockedOut";

        user.UpdateChanges(newdata);
        Assert.Equal("new", user.Email);
        Assert.True(user.IsEmailModified && user.IsStatusModified);
        Assert.False(user.IsPasswordModified);
        Assert.True(user.IsEntityChanged);

        // Now nothing differs, so IsEntityChanged resets to false.
        user.UpdateChanges(newdata);
        Assert.False(user.IsEntityChanged);
    }

    [Fact]
    public void NormalizeValues_fills_required_strings_unflagged_and_derives_IsEntityChanged_from_the_flags()
    {
        var user = new User { IsEntityChanged = false };
        // Required strings Username and Status become empty strings without setting their flags,
        // while optional Email stays null.
        user.NormalizeValues();
        Assert.Equal("", user.Username);
        Assert.Equal("", user.Status);
        Assert.Null(user.Email);
        Assert.False(user.IsStatusModified);
        Assert.False(user.IsEntityChanged);
        Assert.True(user.StartAutoUpdating);

        // Any set flag makes the next NormalizeValues report the entity as changed.
        user.IsEmailModified = true;
        user.NormalizeValues();
        Assert.True(user.IsEntityChanged);
    }

    [Fact]
    public void ShallowCopy_clears_the_change_state_unless_asked_to_preserve_it()
    {
        var user = NewUser();
        user.IsPersisted = true;
        user.StartAutoUpdating = true;
        user.Email = "e";

        // The plain copy keeps values, IsPersisted and StartAutoUpdating but clears the modified
        // flags and IsEntityChanged.
        var plain = user.ShallowCopy();
        Assert.Equal("e", plain.Email);
        Assert.False(plain.IsEmailModified);
        Assert.False(plain.IsEntityChanged);
        Assert.True(plain.IsPersisted);
        Assert.True(plain.StartAutoUpdating);
        Assert.Equal("jdoe (OK)", plain.DistinctString);

        // Passing true to the IDbEntity overload keeps the change state.
        var kept = (User)((IDbEntity)user).ShallowCopy(true);
        Assert.True(kept.IsEmailModified);
        Assert.True(kept.IsEntityChanged);
    }

    [Fact]
    public void Texts_show_the_key_and_what_is_modified()
    {
        var user = NewUser();
        user.StartAutoUpdating = true;
        user.Email = "e@x";

        // SignatureString puts the key field first with its spaces intact, then each modified
        // field after a CRLF.
        Assert.Equal("Username =  jdoe \r\nModified [Email] = e@x", user.SignatureString);
        Assert.Equal("jdoe (OK)", user.DistinctString);
        string text = user.ToString();
        Assert.Contains("Email = 'e@x' (modified)", text);
        Assert.Contains("Password = 'pw' (unchanged)", text);
        // A null string prints as 'null' in quotes.
        Assert.Contains("FirstName = 'null'", text);
    }

    [Fact]
    public void Serialization_round_trip_carries_the_data_and_the_change_state()
    {
        var user = NewUser();
        user.IsPersisted = true;
        user.StartAutoUpdating = true;
        user.Email = "e";
        var info = new SerializationInfo(typeof(User), new FormatterConverter());

        user.GetObjectData(info, new StreamingContext());
        var back = new User(info, new StreamingContext());

        Assert.Equal("u1", back.ID);
        Assert.Equal("e", back.Email);
        Assert.Equal(user.CreateOn, back.CreateOn);
        Assert.True(back.IsEmailModified);
        // Only Email was changed under auto updating, so only its flag comes back.
        Assert.False(back.IsPasswordModified);
        Assert.True(back.IsPersisted);
        Assert.True(back.StartAutoUpdating);
    }
}
