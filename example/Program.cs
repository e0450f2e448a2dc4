/*
 * Runs one pass over the member services. It opens a local host, adds users, an application and
 * memberships, pages and queries the users, reads and changes a membership comment, builds a
 * two-level role chain, stores a typed profile value, and deletes a user. The steps must run in
 * this order, because items returned by earlier adds (app, bob, admin, editor, type) supply the
 * keys for later calls. After the using block disposes the host, one more call with an error
 * handler attached shows how a call to a stopped service ends.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using GarreLix.RDB.Data.AspNetMember.StandIn;

namespace Example
{
    /// <summary>
    /// Starts the stand-in data service on this machine, on the port that App.config names, and
    /// runs the proxies, built with their default constructors (the "HTTP" endpoints), against it.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Blocks Main until the async work ends. GetResult rethrows the task's exception
            // itself rather than an AggregateException.
            MainAsync().GetAwaiter().GetResult();
        }

        static User NewUser(string id, string name)
        {
            // Every test user gets the same fixed password fields, an empty salt and the local
            // creation time, so only ID and name tell users apart.
            return new User { ID = id, Username = name, Password = "secret", PasswordFormat = "Clear", PasswordSalt = "", Status = "OK", IsApproved = true, CreateOn = DateTime.Now };
        }

        static async Task MainAsync()
        {
            var cntx = new CallContext();
            // A missing StandInPort setting yields null, which concatenates as empty, giving a URL
            // with no port.
            var host = new StandInHost("http://127.0.0.1:" + ConfigurationManager.AppSettings["StandInPort"] + "/");
            // The host is opened before the using block, which disposes it at the block's end, so
            // every proxy call inside runs against a live service.
            host.Open();
            using (host)
            {
                var users = new UserServiceProxy();
                var apps = new Application_ServiceProxy();
                var members = new UserAppMemberServiceProxy();

                var added = users.AddOrUpdateEntities(cntx, new UserSet(), new[] { NewUser("u1", "alice"), NewUser("u2", "bob") });
                // ChangedEntities holds one result per user sent, each carrying the stored
                // UpdatedItem and its OpStatus.
                Console.WriteLine("Added users: " + string.Join(", ", added.ChangedEntities.Select(r => r.UpdatedItem.Username + " (status " + r.OpStatus + ")")));
                // Only the first result is read, because a single application is sent. Its stored
                // item supplies the name and the key "a1" for later calls.
                var app = (await apps.AddOrUpdateEntitiesAsync(cntx, new Application_Set(), new[] { new Application_ { ID = "a1", Name = "Shop" } })).ChangedEntities[0].UpdatedItem;
                Console.WriteLine("Added application: " + app.Name);
                // The enqueue call returns nothing, so there are no results to print. The
                // memberships are checked later through MaterializeAllAppUsers and the comment
                // calls.
                members.EnqueueNewOrUpdateEntities(cntx, new UserAppMemberSet(), new[] {
                    new UserAppMember { ApplicationID = "a1", UserID = "u1", Comment = "first" },
                    new UserAppMember { ApplicationID = "a1", UserID = "u2", Comment = "second" } });

                var set = users.GetSetInfo(cntx, null);
                Console.WriteLine("User set: " + set.EntityCount + " users, key " + set.CacheKey);
                // A page size of 1 gives one page per user, so the two users give two pages.
                set.PageSize_ = 1;
                // A null last item means the block starts from the first row.
                var block = users.NextPageBlock(cntx, set, new QueryExpresion(), null);
                Console.WriteLine("Page block: " + block.TotalPages + " pages, first page starts at " + block.Pages[0].FirstItem.Username);
                // Passing the first page's FirstItem asks for the page after that user, which
                // holds at most PageSize_ users.
                var page = users.GetPageItems(cntx, set, new QueryExpresion(), block.Pages[0].FirstItem).ToList();
                Console.WriteLine("Page after it: " + string.Join(", ", page.Select(u => u.Username)));
                Console.WriteLine("Query: " + users.QueryEntityCount(cntx, set, new QueryExpresion()) + " users: "
                    + string.Join(", ", users.QueryDatabase(cntx, set, new QueryExpresion()).Select(u => u.Username)));

                var bob = users.LoadEntityByKey(cntx, "u2");
                Console.WriteLine("By key u2: " + bob.DistinctString);
                // Single throws if no user, or more than one user, is named alice.
                Console.WriteLine("By user name alice: " + (await users.LoadEntityByNatureAsync(cntx, "alice")).Single().ID);
                Console.WriteLine("Users of " + app.Name + ": " + string.Join(", ", apps.MaterializeAllAppUsers(cntx, app).Select(u => u.Username)));

                Console.WriteLine("Comment of bob in Shop: " + members.LoadEntityComment(cntx, "a1", "u2"));
                await members.UpdateEntityCommentAsync(cntx, "a1", "u2", "changed");
                Console.WriteLine("Comment after update: " + members.LoadEntityComment(cntx, "a1", "u2"));

                var roles = new RoleServiceProxy();
                // The role is sent without an ID, so the stored key is read from UpdatedItem.
                // Editor then uses it as its ParentID.
                var admin = roles.AddOrUpdateEntities(cntx, new RoleSet(), new[] { new Role { RoleName = "Admin", ApplicationID = "a1" } }).ChangedEntities[0].UpdatedItem;
                var editor = roles.AddOrUpdateEntities(cntx, new RoleSet(), new[] { new Role { RoleName = "Editor", ApplicationID = "a1", ParentID = admin.ID } }).ChangedEntities[0].UpdatedItem;
                Console.WriteLine("Roles: " + admin.RoleName + " (" + admin.ID + "), " + editor.RoleName + " (" + editor.ID + ") below it");
                // Bob is placed only in Editor. The next lines show the roles reached through that
                // one row and the hierarchy loaded from Editor.
                new UsersInRoleServiceProxy().AddOrUpdateEntities(cntx, new UsersInRoleSet(), new[] { new UsersInRole { RoleID = editor.ID, UserID = "u2" } });
                Console.WriteLine("Roles of bob: " + string.Join(", ", users.MaterializeAllRoles(cntx, bob).Select(r => r.RoleName)));
                var tree = await roles.LoadEntityFullHierarchyRecursAsync(cntx, editor);
                Console.WriteLine("Role tree: " + tree.DataBehind.RoleName + " > " + string.Join(", ", tree.ChildEntities.Select(n => n.DataBehind.RoleName)));
                // The type is sent with no ID. Its stored ID from UpdatedItem becomes the
                // profile's TypeID, which MaterializeUserProfileTypeRef follows below.
                var type = new UserProfileTypeServiceProxy().AddOrUpdateEntities(cntx, new UserProfileTypeSet(), new[] { new UserProfileType { ClrType = "System.String", SerializeType = "String" } }).ChangedEntities[0].UpdatedItem;
                var profiles = new UserProfileServiceProxy();
                var profile = profiles.AddOrUpdateEntities(cntx, new UserProfileSet(), new[] { new UserProfile { PropName = "Theme", UserID = "u2", ApplicationID = "a1", TypeID = type.ID, StringValue = "dark" } }).ChangedEntities[0].UpdatedItem;
                Console.WriteLine("Profile value " + profile.PropName + " of bob: " + profiles.LoadEntityStringValue(cntx, profile.ID) + ", of type " + profiles.MaterializeUserProfileTypeRef(cntx, profile).ClrType);

                // The set read earlier is reused. OpStatuses holds one status per entity sent, so
                // index 0 is bob's.
                var deleted = users.DeleteEntities(cntx, set, new[] { bob });
                Console.WriteLine("Deleted bob: status " + deleted.OpStatuses[0] + ", " + users.QueryEntityCount(cntx, set, new QueryExpresion()) + " user(s) left");
            }

            var unreachable = new UserServiceProxy();
            // The handler is set before the call so that the failure against the disposed host is
            // printed through it. The next line then shows whether the call gave null.
            unreachable.DelHandleError = ex => Console.WriteLine("Handler got: " + ex.GetType().Name + ": " + ex.Message);
            Console.WriteLine("Call to a stopped service returned: " + (unreachable.LoadEntityByKey(cntx, "u1") == null ? "null" : "a user"));
        }
    }
}
