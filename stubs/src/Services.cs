// Stand-in: the services of the stand-in data service, one for each service contract, on one
// shared MemoryStore. Each adds to the shared operations only those of its own contract.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GarreLix.RDB.Data.AspNetMember.StandIn
{
    public class UserService : EntityService<User, UserSet, UserPageBlock, UserPage, UserUpdateResult>, IUserService2
    {
        public UserService(MemoryStore store) : base(store) { }

        protected override object KeyOf(User entity) { return entity.ID; }

        public IEnumerable<UserAppMember> MaterializeAllUserAppMembers(CallContext cntx, User entity) { return RowsOf<UserAppMember>(m => m.UserID == entity.ID); }
        public UserAppMemberSet MaterializeUserAppMembers(CallContext cntx, User entity) { return SetWith<UserAppMemberSet>(MaterializeAllUserAppMembers(cntx, entity).Count()); }
        public IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, User entity) { return RowsOf<UserProfile>(p => p.UserID == entity.ID); }
        public UserProfileSet MaterializeUserProfiles(CallContext cntx, User entity) { return SetWith<UserProfileSet>(MaterializeAllUserProfiles(cntx, entity).Count()); }
        public IEnumerable<UsersInRole> MaterializeAllUsersInRoles(CallContext cntx, User entity) { return RowsOf<UsersInRole>(l => l.UserID == entity.ID); }
        public UsersInRoleSet MaterializeUsersInRoles(CallContext cntx, User entity) { return SetWith<UsersInRoleSet>(MaterializeAllUsersInRoles(cntx, entity).Count()); }

        public IEnumerable<Role> MaterializeAllRoles(CallContext cntx, User entity)
        {
            var roleIds = MaterializeAllUsersInRoles(cntx, entity).Select(l => l.RoleID).ToList();
            return RowsOf<Role>(r => roleIds.Contains(r.ID));
        }

        public RoleSet MaterializeRoles(CallContext cntx, User entity) { return SetWith<RoleSet>(MaterializeAllRoles(cntx, entity).Count()); }

        public User LoadEntityByKey(CallContext cntx, string _ID) { return Find(_ID); }
        public List<User> LoadEntityByNature(CallContext cntx, string _Username) { return RowsOf<User>(u => u.Username == _Username); }

        public User LoadEntityGraphRecurs(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets)
        {
            User row = Find(_ID);
            if (row == null) return null;
            User graph = row.ShallowCopy(true, true);
            var excluded = excludedSets ?? new EntitySetType[0];
            if (!excluded.Contains(EntitySetType.UserAppMember)) graph.UserAppMembers = MaterializeUserAppMembers(cntx, row);
            if (!excluded.Contains(EntitySetType.UserProfile)) graph.UserProfiles = MaterializeUserProfiles(cntx, row);
            if (!excluded.Contains(EntitySetType.UsersInRole)) graph.UsersInRoles = MaterializeUsersInRoles(cntx, row);
            return graph;
        }

        public Task<UserAppMemberSet> MaterializeUserAppMembersAsync(CallContext cntx, User entity) { return Task.FromResult(MaterializeUserAppMembers(cntx, entity)); }
        public Task<IEnumerable<UserAppMember>> MaterializeAllUserAppMembersAsync(CallContext cntx, User entity) { return Task.FromResult(MaterializeAllUserAppMembers(cntx, entity)); }
        public Task<UserProfileSet> MaterializeUserProfilesAsync(CallContext cntx, User entity) { return Task.FromResult(MaterializeUserProfiles(cntx, entity)); }
        public Task<IEnumerable<UserProfile>> MaterializeAllUserProfilesAsync(CallContext cntx, User entity) { return Task.FromResult(MaterializeAllUserProfiles(cntx, entity)); }
        public Task<UsersInRoleSet> MaterializeUsersInRolesAsync(CallContext cntx, User entity) { return Task.FromResult(MaterializeUsersInRoles(cntx, entity)); }
        public Task<IEnumerable<UsersInRole>> MaterializeAllUsersInRolesAsync(CallContext cntx, User entity) { return Task.FromResult(MaterializeAllUsersInRoles(cntx, entity)); }
        public Task<RoleSet> MaterializeRolesAsync(CallContext cntx, User entity) { return Task.FromResult(MaterializeRoles(cntx, entity)); }
        public Task<IEnumerable<Role>> MaterializeAllRolesAsync(CallContext cntx, User entity) { return Task.FromResult(MaterializeAllRoles(cntx, entity)); }
        public Task<User> LoadEntityByKeyAsync(CallContext cntx, string _ID) { return Task.FromResult(LoadEntityByKey(cntx, _ID)); }
        public Task<User> LoadEntityGraphRecursAsync(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Task.FromResult(LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets)); }
        public Task<List<User>> LoadEntityByNatureAsync(CallContext cntx, string _Username) { return Task.FromResult(LoadEntityByNature(cntx, _Username)); }
    }

    public class Application_Service : EntityService<Application_, Application_Set, Application_PageBlock, Application_Page, Application_UpdateResult>, IApplication_Service2
    {
        public Application_Service(MemoryStore store) : base(store) { }

        protected override object KeyOf(Application_ entity) { return entity.ID; }

        public IEnumerable<Role> MaterializeAllRoles(CallContext cntx, Application_ entity) { return RowsOf<Role>(r => r.ApplicationID == entity.ID); }
        public RoleSet MaterializeRoles(CallContext cntx, Application_ entity) { return SetWith<RoleSet>(MaterializeAllRoles(cntx, entity).Count()); }
        public IEnumerable<UserAppMember> MaterializeAllUserAppMembers(CallContext cntx, Application_ entity) { return RowsOf<UserAppMember>(m => m.ApplicationID == entity.ID); }
        public UserAppMemberSet MaterializeUserAppMembers(CallContext cntx, Application_ entity) { return SetWith<UserAppMemberSet>(MaterializeAllUserAppMembers(cntx, entity).Count()); }
        public IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, Application_ entity) { return RowsOf<UserProfile>(p => p.ApplicationID == entity.ID); }
        public UserProfileSet MaterializeUserProfiles(CallContext cntx, Application_ entity) { return SetWith<UserProfileSet>(MaterializeAllUserProfiles(cntx, entity).Count()); }

        public IEnumerable<User> MaterializeAllAppUsers(CallContext cntx, Application_ entity)
        {
            var userIds = MaterializeAllUserAppMembers(cntx, entity).Select(m => m.UserID).ToList();
            return RowsOf<User>(u => userIds.Contains(u.ID));
        }

        public UserSet MaterializeAppUsers(CallContext cntx, Application_ entity) { return SetWith<UserSet>(MaterializeAllAppUsers(cntx, entity).Count()); }

        public Application_ LoadEntityByKey(CallContext cntx, string _ID) { return Find(_ID); }
        public Application_ LoadEntityGraphRecurs(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Find(_ID); }
        public List<Application_> LoadEntityByNature(CallContext cntx, string _Name) { return RowsOf<Application_>(a => a.Name == _Name); }

        public Task<RoleSet> MaterializeRolesAsync(CallContext cntx, Application_ entity) { return Task.FromResult(MaterializeRoles(cntx, entity)); }
        public Task<IEnumerable<Role>> MaterializeAllRolesAsync(CallContext cntx, Application_ entity) { return Task.FromResult(MaterializeAllRoles(cntx, entity)); }
        public Task<UserAppMemberSet> MaterializeUserAppMembersAsync(CallContext cntx, Application_ entity) { return Task.FromResult(MaterializeUserAppMembers(cntx, entity)); }
        public Task<IEnumerable<UserAppMember>> MaterializeAllUserAppMembersAsync(CallContext cntx, Application_ entity) { return Task.FromResult(MaterializeAllUserAppMembers(cntx, entity)); }
        public Task<UserSet> MaterializeAppUsersAsync(CallContext cntx, Application_ entity) { return Task.FromResult(MaterializeAppUsers(cntx, entity)); }
        public Task<IEnumerable<User>> MaterializeAllAppUsersAsync(CallContext cntx, Application_ entity) { return Task.FromResult(MaterializeAllAppUsers(cntx, entity)); }
        public Task<UserProfileSet> MaterializeUserProfilesAsync(CallContext cntx, Application_ entity) { return Task.FromResult(MaterializeUserProfiles(cntx, entity)); }
        public Task<IEnumerable<UserProfile>> MaterializeAllUserProfilesAsync(CallContext cntx, Application_ entity) { return Task.FromResult(MaterializeAllUserProfiles(cntx, entity)); }
        public Task<Application_> LoadEntityByKeyAsync(CallContext cntx, string _ID) { return Task.FromResult(LoadEntityByKey(cntx, _ID)); }
        public Task<Application_> LoadEntityGraphRecursAsync(CallContext cntx, string _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Task.FromResult(LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets)); }
        public Task<List<Application_>> LoadEntityByNatureAsync(CallContext cntx, string _Name) { return Task.FromResult(LoadEntityByNature(cntx, _Name)); }
    }

    public class UserAppMemberService : ConstrainedEntityService<UserAppMember, UserAppMemberSet, UserAppMemberPageBlock, UserAppMemberPage, UserAppMemberUpdateResult, UserAppMemberSetConstraints, UserAppMemberSetConstraintsColl>, IUserAppMemberService2
    {
        public UserAppMemberService(MemoryStore store) : base(store) { }

        protected override object KeyOf(UserAppMember entity) { return Tuple.Create(entity.ApplicationID, entity.UserID); }

        protected override UserAppMemberSetConstraints ConstraintsOf(UserAppMember entity)
        {
            return new UserAppMemberSetConstraints
            {
                ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = entity.ApplicationID },
                UserIDWrap = new ForeignKeyData<string> { KeyValue = entity.UserID }
            };
        }

        public Application_ MaterializeApplication_Ref(CallContext cntx, UserAppMember entity) { return RowsOf<Application_>(a => a.ID == entity.ApplicationID).FirstOrDefault(); }
        public User MaterializeUserRef(CallContext cntx, UserAppMember entity) { return RowsOf<User>(u => u.ID == entity.UserID).FirstOrDefault(); }

        public UserAppMember LoadEntityByKey(CallContext cntx, string _ApplicationID, string _UserID) { return Find(Tuple.Create(_ApplicationID, _UserID)); }
        public UserAppMember LoadEntityGraphRecurs(CallContext cntx, string _ApplicationID, string _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return LoadEntityByKey(cntx, _ApplicationID, _UserID); }
        public List<UserAppMember> LoadEntityByNature(CallContext cntx, string _ApplicationID, string _UserID) { return RowsOf<UserAppMember>(m => m.ApplicationID == _ApplicationID && m.UserID == _UserID); }
        public string LoadEntityComment(CallContext cntx, string _ApplicationID, string _UserID) { return LoadEntityByKey(cntx, _ApplicationID, _UserID).Comment; }
        public void UpdateEntityComment(CallContext cntx, string _ApplicationID, string _UserID, string data) { LoadEntityByKey(cntx, _ApplicationID, _UserID).Comment = data; }

        public Task<Application_> MaterializeApplication_RefAsync(CallContext cntx, UserAppMember entity) { return Task.FromResult(MaterializeApplication_Ref(cntx, entity)); }
        public Task<User> MaterializeUserRefAsync(CallContext cntx, UserAppMember entity) { return Task.FromResult(MaterializeUserRef(cntx, entity)); }
        public Task<UserAppMember> LoadEntityByKeyAsync(CallContext cntx, string _ApplicationID, string _UserID) { return Task.FromResult(LoadEntityByKey(cntx, _ApplicationID, _UserID)); }
        public Task<UserAppMember> LoadEntityGraphRecursAsync(CallContext cntx, string _ApplicationID, string _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Task.FromResult(LoadEntityGraphRecurs(cntx, _ApplicationID, _UserID, excludedSets, futherDrillSets)); }
        public Task<List<UserAppMember>> LoadEntityByNatureAsync(CallContext cntx, string _ApplicationID, string _UserID) { return Task.FromResult(LoadEntityByNature(cntx, _ApplicationID, _UserID)); }
        public Task<string> LoadEntityCommentAsync(CallContext cntx, string _ApplicationID, string _UserID) { return Task.FromResult(LoadEntityComment(cntx, _ApplicationID, _UserID)); }
        public Task UpdateEntityCommentAsync(CallContext cntx, string _ApplicationID, string _UserID, string data) { UpdateEntityComment(cntx, _ApplicationID, _UserID, data); return Task.FromResult(0); }
    }

    public class RoleService : ConstrainedEntityService<Role, RoleSet, RolePageBlock, RolePage, RoleUpdateResult, RoleSetConstraints, RoleSetConstraintsColl>, IRoleService2
    {
        public RoleService(MemoryStore store) : base(store) { }

        protected override object KeyOf(Role entity) { return entity.ID; }

        protected override void AssignKey(Role entity) { if (entity.ID == 0) entity.ID = (int)NextId(); }

        protected override RoleSetConstraints ConstraintsOf(Role entity)
        {
            return new RoleSetConstraints
            {
                ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = entity.ApplicationID },
                ParentIDWrap = new ForeignKeyData<int?> { KeyValue = entity.ParentID }
            };
        }

        public Application_ MaterializeApplication_Ref(CallContext cntx, Role entity) { return RowsOf<Application_>(a => a.ID == entity.ApplicationID).FirstOrDefault(); }
        public Role MaterializeUpperRef(CallContext cntx, Role entity) { return entity.ParentID == null ? null : Find(entity.ParentID.Value); }
        public IEnumerable<Role> MaterializeAllRoles(CallContext cntx, Role entity) { return RowsOf<Role>(r => r.ParentID == entity.ID); }
        public RoleSet MaterializeRoles(CallContext cntx, Role entity) { return SetWith<RoleSet>(MaterializeAllRoles(cntx, entity).Count()); }
        public IEnumerable<UsersInRole> MaterializeAllUsersInRoles(CallContext cntx, Role entity) { return RowsOf<UsersInRole>(l => l.RoleID == entity.ID); }
        public UsersInRoleSet MaterializeUsersInRoles(CallContext cntx, Role entity) { return SetWith<UsersInRoleSet>(MaterializeAllUsersInRoles(cntx, entity).Count()); }

        public Role LoadEntityByKey(CallContext cntx, int _ID) { return Find(_ID); }
        public Role LoadEntityGraphRecurs(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Find(_ID); }
        public List<Role> LoadEntityByNature(CallContext cntx, string _RoleName, string _ApplicationID, int? _ParentID) { return RowsOf<Role>(r => r.RoleName == _RoleName && r.ApplicationID == _ApplicationID && r.ParentID == _ParentID); }
        public string LoadEntityDescription(CallContext cntx, int _ID) { return Find(_ID).Description; }
        public void UpdateEntityDescription(CallContext cntx, int _ID, string data) { Find(_ID).Description = data; }

        /// <summary>
        /// The node of role with its children, down to lowlev levels below it.
        /// </summary>
        EntityAbs<Role> Node(Role role, int lowlev)
        {
            return new EntityAbs<Role>
            {
                DataBehind = role,
                ChildEntities = lowlev > 0 ? MaterializeAllRoles(null, role).Select(c => Node(c, lowlev - 1)).ToList() : null
            };
        }

        public IEnumerable<EntityAbs<Role>> LoadEntitySetRoots(CallContext cntx) { return RowsOf<Role>(r => r.ParentID == null).Select(r => Node(r, 0)).ToList(); }
        public IEnumerable<EntityAbs<Role>> LoadEntityChildren(CallContext cntx, EntityAbs<Role> node) { return Node(node.DataBehind, 1).ChildEntities; }

        public EntityAbs<Role> LoadEntityParent(CallContext cntx, EntityAbs<Role> node)
        {
            Role parent = MaterializeUpperRef(cntx, node.DataBehind);
            return parent == null ? null : Node(parent, 0);
        }

        public EntityAbs<Role> LoadEntityFullHierarchyRecurs(CallContext cntx, Role entity) { return LoadEntityHierarchyRecurs(cntx, entity, int.MaxValue, int.MaxValue); }

        /// <summary>
        /// The tree from the role uplev levels above entity (or its root, if nearer) down to lowlev
        /// levels below entity.
        /// </summary>
        public EntityAbs<Role> LoadEntityHierarchyRecurs(CallContext cntx, Role entity, int uplev, int lowlev)
        {
            Role top = Find(entity.ID);
            int up = 0;
            for (Role parent; up < uplev && (parent = MaterializeUpperRef(cntx, top)) != null; up++)
                top = parent;
            return Node(top, (int)Math.Min((long)up + lowlev, int.MaxValue));
        }

        public Task<Application_> MaterializeApplication_RefAsync(CallContext cntx, Role entity) { return Task.FromResult(MaterializeApplication_Ref(cntx, entity)); }
        public Task<Role> MaterializeUpperRefAsync(CallContext cntx, Role entity) { return Task.FromResult(MaterializeUpperRef(cntx, entity)); }
        public Task<RoleSet> MaterializeRolesAsync(CallContext cntx, Role entity) { return Task.FromResult(MaterializeRoles(cntx, entity)); }
        public Task<IEnumerable<Role>> MaterializeAllRolesAsync(CallContext cntx, Role entity) { return Task.FromResult(MaterializeAllRoles(cntx, entity)); }
        public Task<UsersInRoleSet> MaterializeUsersInRolesAsync(CallContext cntx, Role entity) { return Task.FromResult(MaterializeUsersInRoles(cntx, entity)); }
        public Task<IEnumerable<UsersInRole>> MaterializeAllUsersInRolesAsync(CallContext cntx, Role entity) { return Task.FromResult(MaterializeAllUsersInRoles(cntx, entity)); }
        public Task<Role> LoadEntityByKeyAsync(CallContext cntx, int _ID) { return Task.FromResult(LoadEntityByKey(cntx, _ID)); }
        public Task<Role> LoadEntityGraphRecursAsync(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Task.FromResult(LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets)); }
        public Task<List<Role>> LoadEntityByNatureAsync(CallContext cntx, string _RoleName, string _ApplicationID, int? _ParentID) { return Task.FromResult(LoadEntityByNature(cntx, _RoleName, _ApplicationID, _ParentID)); }
        public Task<string> LoadEntityDescriptionAsync(CallContext cntx, int _ID) { return Task.FromResult(LoadEntityDescription(cntx, _ID)); }
        public Task UpdateEntityDescriptionAsync(CallContext cntx, int _ID, string data) { UpdateEntityDescription(cntx, _ID, data); return Task.FromResult(0); }
        public Task<IEnumerable<EntityAbs<Role>>> LoadEntitySetRootsAsync(CallContext cntx) { return Task.FromResult(LoadEntitySetRoots(cntx)); }
        public Task<EntityAbs<Role>> LoadEntityParentAsync(CallContext cntx, EntityAbs<Role> node) { return Task.FromResult(LoadEntityParent(cntx, node)); }
        public Task<IEnumerable<EntityAbs<Role>>> LoadEntityChildrenAsync(CallContext cntx, EntityAbs<Role> node) { return Task.FromResult(LoadEntityChildren(cntx, node)); }
        public Task<EntityAbs<Role>> LoadEntityFullHierarchyRecursAsync(CallContext cntx, Role entity) { return Task.FromResult(LoadEntityFullHierarchyRecurs(cntx, entity)); }
        public Task<EntityAbs<Role>> LoadEntityHierarchyRecursAsync(CallContext cntx, Role entity, int uplev, int lowlev) { return Task.FromResult(LoadEntityHierarchyRecurs(cntx, entity, uplev, lowlev)); }
    }

    public class UserProfileService : ConstrainedEntityService<UserProfile, UserProfileSet, UserProfilePageBlock, UserProfilePage, UserProfileUpdateResult, UserProfileSetConstraints, UserProfileSetConstraintsColl>, IUserProfileService2
    {
        public UserProfileService(MemoryStore store) : base(store) { }

        protected override object KeyOf(UserProfile entity) { return entity.ID; }

        protected override void AssignKey(UserProfile entity) { if (entity.ID == 0) entity.ID = NextId(); }

        protected override UserProfileSetConstraints ConstraintsOf(UserProfile entity)
        {
            return new UserProfileSetConstraints
            {
                ApplicationIDWrap = new ForeignKeyData<string> { KeyValue = entity.ApplicationID },
                TypeIDWrap = new ForeignKeyData<int> { KeyValue = entity.TypeID },
                UserIDWrap = new ForeignKeyData<string> { KeyValue = entity.UserID }
            };
        }

        public Application_ MaterializeApplication_Ref(CallContext cntx, UserProfile entity) { return RowsOf<Application_>(a => a.ID == entity.ApplicationID).FirstOrDefault(); }
        public User MaterializeUserRef(CallContext cntx, UserProfile entity) { return RowsOf<User>(u => u.ID == entity.UserID).FirstOrDefault(); }
        public UserProfileType MaterializeUserProfileTypeRef(CallContext cntx, UserProfile entity) { return RowsOf<UserProfileType>(t => t.ID == entity.TypeID).FirstOrDefault(); }

        public UserProfile LoadEntityByKey(CallContext cntx, long _ID) { return Find(_ID); }
        public UserProfile LoadEntityGraphRecurs(CallContext cntx, long _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Find(_ID); }
        public List<UserProfile> LoadEntityByNature(CallContext cntx, string _PropName, string _UserID) { return RowsOf<UserProfile>(p => p.PropName == _PropName && p.UserID == _UserID); }
        public string LoadEntityStringValue(CallContext cntx, long _ID) { return Find(_ID).StringValue; }
        public void UpdateEntityStringValue(CallContext cntx, long _ID, string data) { Find(_ID).StringValue = data; }
        public byte[] LoadEntityBinaryValue(CallContext cntx, long _ID) { return Find(_ID).BinaryValue; }
        public void UpdateEntityBinaryValue(CallContext cntx, long _ID, byte[] data) { Find(_ID).BinaryValue = data; }

        public Task<Application_> MaterializeApplication_RefAsync(CallContext cntx, UserProfile entity) { return Task.FromResult(MaterializeApplication_Ref(cntx, entity)); }
        public Task<User> MaterializeUserRefAsync(CallContext cntx, UserProfile entity) { return Task.FromResult(MaterializeUserRef(cntx, entity)); }
        public Task<UserProfileType> MaterializeUserProfileTypeRefAsync(CallContext cntx, UserProfile entity) { return Task.FromResult(MaterializeUserProfileTypeRef(cntx, entity)); }
        public Task<UserProfile> LoadEntityByKeyAsync(CallContext cntx, long _ID) { return Task.FromResult(LoadEntityByKey(cntx, _ID)); }
        public Task<UserProfile> LoadEntityGraphRecursAsync(CallContext cntx, long _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Task.FromResult(LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets)); }
        public Task<List<UserProfile>> LoadEntityByNatureAsync(CallContext cntx, string _PropName, string _UserID) { return Task.FromResult(LoadEntityByNature(cntx, _PropName, _UserID)); }
        public Task<string> LoadEntityStringValueAsync(CallContext cntx, long _ID) { return Task.FromResult(LoadEntityStringValue(cntx, _ID)); }
        public Task UpdateEntityStringValueAsync(CallContext cntx, long _ID, string data) { UpdateEntityStringValue(cntx, _ID, data); return Task.FromResult(0); }
        public Task<byte[]> LoadEntityBinaryValueAsync(CallContext cntx, long _ID) { return Task.FromResult(LoadEntityBinaryValue(cntx, _ID)); }
        public Task UpdateEntityBinaryValueAsync(CallContext cntx, long _ID, byte[] data) { UpdateEntityBinaryValue(cntx, _ID, data); return Task.FromResult(0); }
    }

    public class UserProfileTypeService : EntityService<UserProfileType, UserProfileTypeSet, UserProfileTypePageBlock, UserProfileTypePage, UserProfileTypeUpdateResult>, IUserProfileTypeService2
    {
        public UserProfileTypeService(MemoryStore store) : base(store) { }

        protected override object KeyOf(UserProfileType entity) { return entity.ID; }

        protected override void AssignKey(UserProfileType entity) { if (entity.ID == 0) entity.ID = (int)NextId(); }

        public IEnumerable<UserProfile> MaterializeAllUserProfiles(CallContext cntx, UserProfileType entity) { return RowsOf<UserProfile>(p => p.TypeID == entity.ID); }
        public UserProfileSet MaterializeUserProfiles(CallContext cntx, UserProfileType entity) { return SetWith<UserProfileSet>(MaterializeAllUserProfiles(cntx, entity).Count()); }

        public UserProfileType LoadEntityByKey(CallContext cntx, int _ID) { return Find(_ID); }
        public UserProfileType LoadEntityGraphRecurs(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Find(_ID); }
        public List<UserProfileType> LoadEntityByNature(CallContext cntx, string _ClrType, string _SerializationProvider, string _SerializeType) { return RowsOf<UserProfileType>(t => t.ClrType == _ClrType && t.SerializationProvider == _SerializationProvider && t.SerializeType == _SerializeType); }

        public Task<UserProfileSet> MaterializeUserProfilesAsync(CallContext cntx, UserProfileType entity) { return Task.FromResult(MaterializeUserProfiles(cntx, entity)); }
        public Task<IEnumerable<UserProfile>> MaterializeAllUserProfilesAsync(CallContext cntx, UserProfileType entity) { return Task.FromResult(MaterializeAllUserProfiles(cntx, entity)); }
        public Task<UserProfileType> LoadEntityByKeyAsync(CallContext cntx, int _ID) { return Task.FromResult(LoadEntityByKey(cntx, _ID)); }
        public Task<UserProfileType> LoadEntityGraphRecursAsync(CallContext cntx, int _ID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Task.FromResult(LoadEntityGraphRecurs(cntx, _ID, excludedSets, futherDrillSets)); }
        public Task<List<UserProfileType>> LoadEntityByNatureAsync(CallContext cntx, string _ClrType, string _SerializationProvider, string _SerializeType) { return Task.FromResult(LoadEntityByNature(cntx, _ClrType, _SerializationProvider, _SerializeType)); }
    }

    public class UsersInRoleService : ConstrainedEntityService<UsersInRole, UsersInRoleSet, UsersInRolePageBlock, UsersInRolePage, UsersInRoleUpdateResult, UsersInRoleSetConstraints, UsersInRoleSetConstraintsColl>, IUsersInRoleService2
    {
        public UsersInRoleService(MemoryStore store) : base(store) { }

        protected override object KeyOf(UsersInRole entity) { return Tuple.Create(entity.RoleID, entity.UserID); }

        protected override UsersInRoleSetConstraints ConstraintsOf(UsersInRole entity)
        {
            return new UsersInRoleSetConstraints
            {
                RoleIDWrap = new ForeignKeyData<int> { KeyValue = entity.RoleID },
                UserIDWrap = new ForeignKeyData<string> { KeyValue = entity.UserID }
            };
        }

        public Role MaterializeRoleRef(CallContext cntx, UsersInRole entity) { return RowsOf<Role>(r => r.ID == entity.RoleID).FirstOrDefault(); }
        public User MaterializeUserRef(CallContext cntx, UsersInRole entity) { return RowsOf<User>(u => u.ID == entity.UserID).FirstOrDefault(); }

        public UsersInRole LoadEntityByKey(CallContext cntx, int _RoleID, string _UserID) { return Find(Tuple.Create(_RoleID, _UserID)); }
        public UsersInRole LoadEntityGraphRecurs(CallContext cntx, int _RoleID, string _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return LoadEntityByKey(cntx, _RoleID, _UserID); }
        public List<UsersInRole> LoadEntityByNature(CallContext cntx, int _RoleID, string _UserID) { return RowsOf<UsersInRole>(l => l.RoleID == _RoleID && l.UserID == _UserID); }

        public Task<Role> MaterializeRoleRefAsync(CallContext cntx, UsersInRole entity) { return Task.FromResult(MaterializeRoleRef(cntx, entity)); }
        public Task<User> MaterializeUserRefAsync(CallContext cntx, UsersInRole entity) { return Task.FromResult(MaterializeUserRef(cntx, entity)); }
        public Task<UsersInRole> LoadEntityByKeyAsync(CallContext cntx, int _RoleID, string _UserID) { return Task.FromResult(LoadEntityByKey(cntx, _RoleID, _UserID)); }
        public Task<UsersInRole> LoadEntityGraphRecursAsync(CallContext cntx, int _RoleID, string _UserID, EntitySetType[] excludedSets, EntitySetRelation[] futherDrillSets) { return Task.FromResult(LoadEntityGraphRecurs(cntx, _RoleID, _UserID, excludedSets, futherDrillSets)); }
        public Task<List<UsersInRole>> LoadEntityByNatureAsync(CallContext cntx, int _RoleID, string _UserID) { return Task.FromResult(LoadEntityByNature(cntx, _RoleID, _UserID)); }
    }
}
