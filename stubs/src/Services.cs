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
}
