using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

public class RoleServiceProxyTests : StandInTest
{
    static Role NewRole(string name, string applicationId, int? parentId = null)
    {
        return new Role { RoleName = name, ApplicationID = applicationId, ParentID = parentId };
    }

    /// <summary>
    /// Prints the role name, then its children in parentheses separated by commas. A null
    /// ChildEntities adds nothing, while an empty list adds "()".
    /// </summary>
    static string Names(EntityAbs<Role> node)
    {
        return node.DataBehind.RoleName + (node.ChildEntities == null ? "" : "(" + string.Join(",", node.ChildEntities.Select(Names)) + ")");
    }

    /// <summary>
    /// Treats a null ChildEntities as having no children, so the recursion stops at leaves.
    /// </summary>
    static void AssertTrackedTree(EntityAbs<Role> node)
    {
        Assert.True(node.DataBehind.StartAutoUpdating);
        foreach (var child in node.ChildEntities ?? new List<EntityAbs<Role>>())
            AssertTrackedTree(child);
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_shared_jobs(bool viaTask)
    {
        return CommonJobs(Local(new RoleServiceProxy()), viaTask, new RoleSet(), (Role r) => r.ID, NewRole("A", "a1"), NewRole("B", "a1"), NewRole("C", "a1"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Materializes_application_parent_children_and_user_links(bool viaTask)
    {
        Seed();
        var roles = Local(new RoleServiceProxy());
        Role admin = roles.LoadEntityByKey(Cntx, 1);
        Role editor = roles.LoadEntityByKey(Cntx, 2);

        Application_ app = await Call<Application_>(roles, viaTask, "MaterializeApplication_Ref", Cntx, editor);
        Assert.Equal("Shop", app.Name);
        Assert.True(app.StartAutoUpdating);
        Role upper = await Call<Role>(roles, viaTask, "MaterializeUpperRef", Cntx, editor);
        Assert.Equal("Admin", upper.RoleName);
        Assert.True(upper.StartAutoUpdating);
        // Admin has no ParentID, so there is no upper role.
        Assert.Null(await Call<Role>(roles, viaTask, "MaterializeUpperRef", Cntx, admin));
        Assert.Equal(1L, (await Call<RoleSet>(roles, viaTask, "MaterializeRoles", Cntx, admin)).EntityCount);
        var children = await CallList<Role>(roles, viaTask, "MaterializeAllRoles", Cntx, admin);
        Assert.Equal("Editor", Assert.Single(children).RoleName);
        AssertTracked(children);
        Assert.Equal(1L, (await Call<UsersInRoleSet>(roles, viaTask, "MaterializeUsersInRoles", Cntx, editor)).EntityCount);
        Assert.Equal("u1", Assert.Single(await CallList<UsersInRole>(roles, viaTask, "MaterializeAllUsersInRoles", Cntx, editor)).UserID);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_by_key_by_nature_and_as_a_graph(bool viaTask)
    {
        Seed();
        var roles = Local(new RoleServiceProxy());

        Role editor = await Call<Role>(roles, viaTask, "LoadEntityByKey", Cntx, 2);
        Assert.Equal("Editor", editor.RoleName);
        Assert.True(editor.StartAutoUpdating);
        // The name alone is not enough to match. Application a1 with parent 1 finds Editor, but a
        // null parent finds nothing, so the null parent is compared rather than ignored.
        var named = await Call<List<Role>>(roles, viaTask, "LoadEntityByNature", Cntx, "Editor", "a1", (int?)1);
        Assert.Equal(2, Assert.Single(named).ID);
        AssertTracked(named);
        Assert.Empty(await Call<List<Role>>(roles, viaTask, "LoadEntityByNature", Cntx, "Editor", "a1", null));
        Assert.Equal("Admin", (await Call<Role>(roles, viaTask, "LoadEntityGraphRecurs", Cntx, 1, new EntitySetType[0], new EntitySetRelation[0])).RoleName);
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Loads_and_updates_the_description(bool viaTask)
    {
        Seed();
        var roles = Local(new RoleServiceProxy());

        Assert.Equal("all rights", await Call<string>(roles, viaTask, "LoadEntityDescription", Cntx, 1));
        await Call<object>(roles, viaTask, "UpdateEntityDescription", Cntx, 1, "changed");
        Assert.Equal("changed", await Call<string>(roles, viaTask, "LoadEntityDescription", Cntx, 1));
    }

    [Theory, InlineData(false), InlineData(true)]
    public Task Does_the_constraint_queries(bool viaTask)
    {
        // A and B share application a1 and C has a2, which gives the two foreign key combinations
        // that ConstraintJobs expects. Application a9 with parent 9 matches no row.
        return ConstraintJobs(Local(new RoleServiceProxy()), viaTask, new RoleSet(), new[] { NewRole("A", "a1"), NewRole("B", "a1"), NewRole("C", "a2") },
            new RoleSetConstraints { ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = "a9" }, ParentIDWrap = new ForeignKeyData<int?> { KeyValue = 9 } });
    }

    [Theory, InlineData(false), InlineData(true)]
    public async Task Walks_the_role_tree(bool viaTask)
    {
        Seed();
        var roles = Local(new RoleServiceProxy());
        // Viewer goes under Editor (ID 2) and becomes role 3, the third role added, which makes a
        // three-level chain.
        roles.AddOrUpdateEntities(Cntx, new RoleSet(), new[] { NewRole("Viewer", "a1", 2) });
        Role viewer = roles.LoadEntityByKey(Cntx, 3);

        var roots = await CallList<EntityAbs<Role>>(roles, viaTask, "LoadEntitySetRoots", Cntx);
        EntityAbs<Role> root = Assert.Single(roots);
        // Names prints no parentheses, which shows the root comes back with ChildEntities null.
        Assert.Equal("Admin", Names(root));
        AssertTrackedTree(root);
        var children = await CallList<EntityAbs<Role>>(roles, viaTask, "LoadEntityChildren", Cntx, root);
        // Viewer is below Editor but is not listed, so each call loads only one level.
        Assert.Equal("Editor", Names(Assert.Single(children)));
        AssertTrackedTree(children[0]);
        EntityAbs<Role> parent = await Call<EntityAbs<Role>>(roles, viaTask, "LoadEntityParent", Cntx, children[0]);
        Assert.Equal("Admin", Names(parent));
        Assert.True(parent.DataBehind.StartAutoUpdating);
        Assert.Null(await Call<EntityAbs<Role>>(roles, viaTask, "LoadEntityParent", Cntx, root));

        EntityAbs<Role> full = await Call<EntityAbs<Role>>(roles, viaTask, "LoadEntityFullHierarchyRecurs", Cntx, viewer);
        // Starting from the leaf, the whole chain comes back, up to the root and down again.
        // Viewer ends with "()", an empty child list.
        Assert.Equal("Admin(Editor(Viewer()))", Names(full));
        AssertTrackedTree(full);
        EntityAbs<Role> near = await Call<EntityAbs<Role>>(roles, viaTask, "LoadEntityHierarchyRecurs", Cntx, viewer, 1, 0);
        // With 1 and 0, the tree starts one level above Viewer, at Editor, and Viewer's children
        // stay null.
        Assert.Equal("Editor(Viewer)", Names(near));
        AssertTrackedTree(near);
    }
}
